/*
 * Fills in the level-end screen. Start shows the finish time from timerScript, updates the saved
 * best time, and sets the level's achievement flag when the best beats targetTime. DisplayStars
 * then reveals one to three coin icons one second apart, matching the coins counted on the
 * NoodleBowl object.
 */
using UnityEngine;
using System.Collections;

public class ShowFinalCoins : MonoBehaviour {

	public GameObject levelEndMenu;

	public Noodle coinCounter;

	public dfTextbox inGameTime, gameOverTime, gameOverBestTime;

	public float targetTime;

	int coinsCollected;

	float bestTime;

	public GameObject HighscoreBadge;

	void Awake(){
		
	}
	
	// Use this for initialization
	void Start () {
		// The coin count comes from the scene object named NoodleBowl, not from the coinCounter
		// field.
		coinsCollected = GameObject.Find("NoodleBowl").GetComponent<Noodle>().collectedCoins;
		gameOverTime.Text = inGameTime.GetComponent<timerScript>().timer.ToString("F0") + " Sec";
		
		bestTime = PlayerPrefs.GetFloat("Level " + Application.loadedLevelName + "Best Time");
		// A saved best of 0 means none is stored yet, so the first finish always becomes the best;
		// for example, a saved 42 and a timer of 37 stores 37.
		if (bestTime > inGameTime.GetComponent<timerScript>().timer || bestTime == 0) {
			bestTime = inGameTime.GetComponent<timerScript>().timer;
			gameOverBestTime.Text = bestTime.ToString("F0") + " Sec";
			PlayerPrefs.SetFloat("Level " + Application.loadedLevelName + "Best Time", bestTime);
			PlayerPrefs.Save();
		} else {
			gameOverBestTime.Text = PlayerPrefs.GetFloat("Level " + Application.loadedLevelName + "Best Time").ToString("F0") + " Sec";
		}
		// This compares the updated best, so an earlier record under targetTime also sets the
		// flag, using the same key format LevelStars reads.
		if(bestTime < targetTime){
			Debug.Log("wahoooo this is working");
			HighscoreBadge.SetActive(true);
			PlayerPrefs.SetFloat("level" + Application.loadedLevelName + "acheivement", 1);
			Debug.Log(PlayerPrefs.GetFloat("level" + Application.loadedLevelName + "acheivement"));
			PlayerPrefs.Save();
		}
	}
	// Update is called once per frame
	void Update () {
		
		StartCoroutine(DisplayStars());
		
	}
	
	IEnumerator DisplayStars() {
		GameObject coin1 = levelEndMenu.transform.FindChild("1Coin").gameObject;
		GameObject coin2 = levelEndMenu.transform.FindChild("2Coin").gameObject;
		GameObject coin3 = levelEndMenu.transform.FindChild("3Coin").gameObject;
		for (int i = 0; i < levelEndMenu.transform.childCount; i++) {
			
			if (coinsCollected == 1) {
				yield return new WaitForSeconds(1f);
				coin1.SetActive(true);
				
			}
			if (coinsCollected == 2) {
				yield return new WaitForSeconds(1f);
				coin1.SetActive(true);
				yield return new WaitForSeconds(1f);
				coin2.SetActive(true);
				
			}
			if (coinsCollected == 3) {
				yield return new WaitForSeconds(1f);
				coin1.SetActive(true);
				yield return new WaitForSeconds(1f);
				coin2.SetActive(true);
				yield return new WaitForSeconds(1f);
				coin3.SetActive(true);
				
				
			}
		}
	}
	
	
	
	
}
