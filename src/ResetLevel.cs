/*
 * On click, restarts the current scene by reloading its build index.
 */
using UnityEngine;


public class ResetLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}


	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		Debug.Log("restart is being called");
		Application.LoadLevel(Application.loadedLevel);
	}



}
