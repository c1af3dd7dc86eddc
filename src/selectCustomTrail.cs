using UnityEngine;


/// <summary>
/// Picks a custom trail on click. It moves the shared selector onto this sprite, saves the sprite's
/// name and position for PlaceSelectedTrail to read on the next start, and reports the choice to
/// analytics.
/// </summary>
public class selectCustomTrail : MonoBehaviour {

	private dfSprite touched;
	public dfSprite selector;
	// Use this for initialization
	void Start () {
		touched = GetComponent<dfSprite>();
	}


	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		selector.Position = touched.Position;
		PlayerPrefs.SetString("custTrail", touched.name);
		PlayerPrefs.SetFloat("custTPosX", touched.Position.x);
		PlayerPrefs.SetFloat("custTPosY", touched.Position.y);
				AndroidGoogleAnalytics.instance.SendEvent("Custom Trail: ", touched.name, "selected");
				Debug.Log("Custom Trail: " + touched.name + " selected");
		
	}



}
