/*
 * Sends the player from a level back to its stage scene. Bonus and boss scenes map by name, and
 * numbered scenes map to Stage1 through Stage4 in blocks of 20.
 */
using UnityEngine;


public class ReturnToLevelSelect : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}


	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		if(Application.loadedLevelName.Contains("Bonus") || Application.loadedLevelName.Contains("Boss")){
			// A Bonus or Boss scene name not listed here loads nothing.
			switch(Application.loadedLevelName){
			case "Bonus1":
				Application.LoadLevel("Stage1");
				break;
			case "Bonus2":
				Application.LoadLevel("Stage2");
				break;
			case "Bonus3":
				Application.LoadLevel("Stage3");
				break;
			case "Boss1":
				Application.LoadLevel("Stage4");
				break;
			}
		}else{
			Application.LoadLevel("Stage" + GetStage());
		}
		
	}


	string GetStage() {
		Debug.Log("Stage " + int.Parse(Application.loadedLevelName));
		// For example, scene 35 is above 20 and at most 40, giving Stage2; a non-numeric name
		// makes int.Parse throw.
		if(int.Parse(Application.loadedLevelName) <= 20){
			return "1";
		}else if(int.Parse(Application.loadedLevelName) > 20 && int.Parse(Application.loadedLevelName) <= 40){
			return "2";
		}else if(int.Parse(Application.loadedLevelName) > 40 && int.Parse(Application.loadedLevelName) <= 60){
			return "3";
		}else {
			return "4";
		}
	}


}
