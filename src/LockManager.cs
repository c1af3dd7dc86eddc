/*
 * Hides lock icons from saved progress. The stage locks stay shown while any level from
 * startingLevel to maxLevel has a saved value below 2. Other locks, named "lock" plus a level
 * number, hide when that number's key is 1.
 */
using UnityEngine;
using System.Collections.Generic;

public class LockManager : MonoBehaviour {
	private static List<GameObject> lockList;
	public int level2, maxLevel, startingLevel;
	void Start(){
		Debug.Log(PlayerPrefs.GetInt("level1"));
		// Each Start replaces the shared list with one holding only this object, so the loop below
		// checks this lock alone.
		lockList = new List<GameObject>();
		lockList.Add(gameObject);
		level2 = PlayerPrefs.GetInt("level2");
		if(gameObject.name == "lock21" || gameObject.name == "lock41" || gameObject.name == "lock41" || gameObject.name == "lock61"){
			gameObject.SetActive(UnlockStage());
		}else{
			for(int i = 1;i<81;i++){
				if(PlayerPrefs.GetInt(i.ToString())==1){
					foreach(GameObject a in lockList){
						// Removing the first four characters strips "lock", so lock17 yields "17".
						string lockLevel = a.name.Remove(0,4);
						if(lockLevel==i.ToString()){
							a.SetActive(false);
						}
					}
				}
			}
		}
	}

	public bool UnlockStage(){
		for(var i =startingLevel;i<=maxLevel;i++){
			if(PlayerPrefs.GetInt("level"+(i)) < 2){
				Debug.Log(PlayerPrefs.GetInt("level"+(i)));
				return true;
			}
		}
		return false;
	}

	void Update(){
		
	}

}
