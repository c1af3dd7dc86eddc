using UnityEngine;

public class DailyRewardsManager : MonoBehaviour {

	// Use this for initialization
	void Awake () {

	}
	
	// Update is called once per frame
	void Update () {

		System.DateTime date = System.DateTime.Now;
		// Timer must hold a parseable date; more than 24 hours since then shows the prize message.
		System.TimeSpan diff = date - System.Convert.ToDateTime(PlayerPrefs.GetString("Timer"));
		
		if(diff.TotalHours > 24)
		{
			Debug.Log("Welcome back, here's a prize for you!");
		}
	}
}
