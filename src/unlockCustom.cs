using UnityEngine;


public class unlockCustom : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		if(PlayerPrefs.GetInt(gameObject.name) == 1){
			gameObject.SetActive(false);
		}
		Debug.Log(PlayerPrefs.GetInt(gameObject.name));
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
