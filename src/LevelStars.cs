/*
 * Marks a level button with its saved results. It shows the coin child named for the count stored
 * under "level" plus the button's name, and the medal when that level's achievement flag is 1.
 * When the current stage's coin total is exactly 60, it swaps the locked bonus for the unlocked
 * one.
 */
using UnityEngine;

public class LevelStars : MonoBehaviour {
	
	private float stageNumber = 1f;

	public GameObject lockedBonus, unlockedBonus;

	GameObject medal;
	// Use this for initialization
	void Start () {
		Debug.Log(PlayerPrefs.GetFloat("level1acheivement") + " = if achivement is unlocked");
		// The medal must be the fourth child (index 3); with fewer children GetChild throws.
		medal = transform.GetChild(3).gameObject;
		for (int i = 0; i < gameObject.transform.childCount; i++) {
			GameObject theStar = gameObject.transform.GetChild(i).gameObject;
			if (PlayerPrefs.GetInt("level"+gameObject.name) == 1) {
				if (theStar.name == "1Coin")
				theStar.SetActive(true);
			}else if (PlayerPrefs.GetInt("level"+gameObject.name) == 2) {
				if (theStar.name == "2Coin")
				theStar.SetActive(true);
			}else if (PlayerPrefs.GetInt("level"+gameObject.name) == 3) {
				if (theStar.name == "3Coin")
					theStar.SetActive(true);
			}
			if(PlayerPrefs.GetFloat("level" +  gameObject.name + "acheivement") ==1){
				medal.SetActive(true);
			}
		}
		int coinCount = PlayerPrefs.GetInt("stage" + GetStage() + "coinNum");
		if(coinCount == 60){
			lockedBonus.SetActive(false);
			unlockedBonus.SetActive(true);
		}
	}
	string GetStage() {
		if(Application.loadedLevelName == "Stage1"){
			return "1";
		}else if(Application.loadedLevelName == "Stage2"){
			return "2";
		}else if(Application.loadedLevelName == "Stage3"){
			return "3";
		}else {
			// Any scene name other than Stage1 to Stage3 counts as stage 4.
			return "4";
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	
	
	}
}
