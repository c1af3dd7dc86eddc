/*
 * On click, loads the next numbered level scene. Scenes 20, 40, 60 and 80 instead return to Stage1
 * through Stage4.
 */
using UnityEngine;


public class NextLevel : MonoBehaviour {

	private int crntLvlName;
	// Use this for initialization
	void Start () {
		// A non-numeric scene name leaves this at 0, so a click loads scene "1".
		int.TryParse(Application.loadedLevelName,out crntLvlName);
	}


	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		crntLvlName++;
		if(Application.loadedLevelName == "20"){
			Application.LoadLevel("Stage1");
		}else if(Application.loadedLevelName == "40"){
			Application.LoadLevel("Stage2");
		}else if(Application.loadedLevelName == "60"){
			Application.LoadLevel("Stage3");
		}else if(Application.loadedLevelName == "80"){
			Application.LoadLevel("Stage4");
		}else{
			Application.LoadLevel(crntLvlName.ToString());
		}
	}



}
