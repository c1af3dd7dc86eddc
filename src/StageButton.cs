/*
 * On click, loads the scene whose name equals this button's GameObject name, captured in Start.
 */
using UnityEngine;


public class StageButton : MonoBehaviour {

	private string stageNumber;
	// Use this for initialization
	void Start () {
		stageNumber = gameObject.name;
	
	}


	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		Application.LoadLevel(stageNumber);
		
	}



}
