/*
 * Loads a scene named after the clicked button's object. Numbered levels 1 to 80 and Boss1 need at
 * least one saved life; any other name loads regardless.
 */
using UnityEngine;

public class LevelSelector : MonoBehaviour {

	// Use this for initialization
	private string levelName;
	private int levelNumber;

	void Start () {
		levelName = gameObject.name;
	}
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {

		// A name that doesn't parse leaves levelNumber at 0, which fails the 1 to 80 range check.
		int.TryParse (gameObject.name, out levelNumber);
		Debug.Log (levelNumber);
		if (levelNumber >= 1 && levelNumber <= 80)  {
			if (PlayerPrefs.GetInt ("Lives") > 0) {
				Application.LoadLevel (levelNumber.ToString());
			} 
		} else if (levelName == "Boss1") {
			if (PlayerPrefs.GetInt ("Lives") > 0) {
				Application.LoadLevel (levelName);
			} 

		}
		else
		{
			// For example, a button named StageSelect loads that scene without checking lives.
			Application.LoadLevel (levelName);
		}




	
	}
	
}
