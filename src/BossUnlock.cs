/*
 * Shows the boss stage or its lock on Awake. It unlocks only when each of levels 1 through 80 has
 * a saved "level"+n value of 3 or more. The first level below that ends the check and logs its
 * value.
 */
using UnityEngine;

public class BossUnlock : MonoBehaviour {

	public GameObject bossStage;

	public GameObject bossStageLock;
	// Use this for initialization
	void Awake () {

	
		if(this.UnlockBonus() == false)
		{
			bossStageLock.SetActive(true);
			bossStage.SetActive(false);
		}
		else if(UnlockBonus() == true)
		{
			bossStageLock.SetActive(false);
			bossStage.SetActive(true);

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	bool UnlockBonus() {
		// The bound < 81 covers levels 1 to 80 inclusive, the same range LevelSelector loads as
		// numbered levels.
		for (int level = 1; level < 81 ; level++) {
			if (PlayerPrefs.GetInt ("level" + level) < 3) {
				Debug.Log(PlayerPrefs.GetInt ("level" + level));
				return false;
			}
		}
		return true;
	}


}
