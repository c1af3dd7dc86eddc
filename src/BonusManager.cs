/*
 * Shows either the bonus entry or its lock on Awake. The bonus unlocks only when every level from
 * startingLevel to maxLevel inclusive has a saved "level"+n value of at least 3.
 */
using UnityEngine;

public class BonusManager : MonoBehaviour {

	public GameObject bonusLock;
	public GameObject bonus;

	public int maxLevel;
	public int startingLevel;
	// Use this for initialization
	void Awake()
	{
		
		if(UnlockBonus() == true){
			bonusLock.SetActive(false);
			bonus.SetActive(true);
		}

		else
		{
			bonusLock.SetActive(true);
			bonus.SetActive(false);
		} 
	}
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
	
	bool UnlockBonus() {
		// Unset keys read as 0, so an unplayed level keeps the bonus locked; if startingLevel
		// exceeds maxLevel the loop never runs and the bonus unlocks.
		for (int level = startingLevel; level <= maxLevel; level++) {
			if (PlayerPrefs.GetInt ("level" + level) < 3) {
				Debug.Log(PlayerPrefs.GetInt ("level" + level));
				return false;
			}
		}
		return true;
	}
}
