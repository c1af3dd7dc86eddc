using UnityEngine;

public class ShowPopUp : MonoBehaviour {

	private dfSprite _dfsprite;
	public LockManager lockManager;

	void Awake()
	{
		_dfsprite = GetComponent<dfSprite>();


		// The sprite shows only when the lock manager returns true for the stage.
		_dfsprite.enabled = lockManager.UnlockStage();

	}


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
