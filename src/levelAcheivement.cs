using UnityEngine;

/// <summary>
/// This has no behaviour, because Start and Update are both empty.
/// </summary>
public class levelAcheivement : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
