/*
 * Picks a custom head on click. It moves the shared selector onto this sprite, saves the sprite's
 * name and position for PlaceSelected to read on the next start, and reports the choice to
 * analytics.
 */
using UnityEngine;


public class SelectCustom : MonoBehaviour {

	private dfSprite touched;
	public dfSprite selector;
	// Use this for initialization
	void Start () {
		touched = GetComponent<dfSprite>();
	}
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		selector.Position = touched.Position;
		PlayerPrefs.SetString("custHead", touched.name);
		PlayerPrefs.SetFloat("custHPosX", touched.Position.x);
		PlayerPrefs.SetFloat("custHPosY", touched.Position.y);
		AndroidGoogleAnalytics.instance.SendEvent("Custom Head: ", touched.name, "selected");
				Debug.Log("Custom Head: " + touched.name + " selected");
	}


}
