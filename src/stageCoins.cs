/*
 * Shows one stage's collected coin total out of 60 in a textbox, picking the stage from this
 * object's name. Start walks level numbers 1 to 80, adds the stored value for each of the 20
 * levels in that stage, and rewrites the text after each one, so the final text holds the full
 * sum.
 */
using UnityEngine;

public class stageCoins : MonoBehaviour {

	/// <summary>
	/// The totals start at zero as field defaults, and only the one matching the object name ever
	/// changes.
	/// </summary>
	int Stage1Total;
	int Stage2Total;
	int Stage3Total;
	int Stage4Total;

	
	// Use this for initialization
	void Start () {



		Debug.Log ("this is the stage 1 coins");
		// Stage1Coins covers levels 1–20, Stage2Coins 21–40, Stage3Coins 41–60 and Stage4Coins
		// 61–80. Any other name leaves the text untouched.
		for (int i = 1; i < 81; i++) {
				if (i <= 20 && gameObject.name == "Stage1Coins") {
						PlayerPrefs.GetInt ("level" + i.ToString ());
						// A missing key reads as 0, so unplayed levels add nothing. For example,
						// if levels 1 and 2 store 3 and 2, the text ends as "5/60".
						Stage1Total = Stage1Total + PlayerPrefs.GetInt ("level" + i.ToString ());
						Debug.Log (Stage1Total + "total coins");
						// The denominator is fixed at 60 and does not depend on the stored values.
						gameObject.GetComponent<dfTextbox> ().Text = Stage1Total.ToString () + "/60";
				}
				if (i > 20 && i <= 40 && gameObject.name == "Stage2Coins") {
						PlayerPrefs.GetInt ("level" + i.ToString ());
						Stage2Total = Stage2Total + PlayerPrefs.GetInt ("level" + i.ToString ());
						Debug.Log (Stage2Total + "total coins");
						gameObject.GetComponent<dfTextbox> ().Text = Stage2Total.ToString () + "/60";
				}
				if (i > 40 && i <= 60 && gameObject.name == "Stage3Coins") {
						PlayerPrefs.GetInt ("level" + i.ToString ());
						Stage3Total = Stage3Total + PlayerPrefs.GetInt ("level" + i.ToString ());
						Debug.Log (Stage3Total + "total coins");
						gameObject.GetComponent<dfTextbox> ().Text = Stage3Total.ToString () + "/60";
				}
				if (i > 60 && i < 81 && gameObject.name == "Stage4Coins") {
						PlayerPrefs.GetInt ("level" + i.ToString ());
						Stage4Total = Stage4Total + PlayerPrefs.GetInt ("level" + i.ToString ());
						Debug.Log ("Stage 4 " + i);
						Debug.Log (Stage4Total + "total coins");
						gameObject.GetComponent<dfTextbox> ().Text = Stage4Total.ToString () + "/60";
				}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
