/*
 * Loads the StageSelect scene whenever the button receives a click.
 */
using UnityEngine;


public class MenuBtn : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}


	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		Application.LoadLevel("StageSelect");
		
	}



}
