using UnityEngine;

public class DailyRewardsManager : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		// The first run keeps the time that the 24 hours are counted from.
		if(PlayerPrefs.GetString("Timer") == "")
		{
			PlayerPrefs.SetString("Timer", System.DateTime.Now.ToString());
		}
	}
	
	// Update is called once per frame
	void Update () {

		System.DateTime date = System.DateTime.Now;
		// More than 24 hours since the time kept in Timer shows the prize message.
		System.TimeSpan diff = date - System.Convert.ToDateTime(PlayerPrefs.GetString("Timer"));
		
		if(diff.TotalHours > 24)
		{
			Debug.Log("Welcome back, here's a prize for you!");
		}
	}
}
