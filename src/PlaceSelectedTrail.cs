/*
 * Moves the trail selector to the saved custTPosX/custTPosY position. It falls back to (25, -893)
 * when the saved x is below 10, which includes when nothing is saved.
 */
using UnityEngine;

public class PlaceSelectedTrail : MonoBehaviour {
	
	public dfSprite selector;
	
	
	// Use this for initialization
	void Start () {
		float x = PlayerPrefs.GetFloat("custTPosX");
		float y = PlayerPrefs.GetFloat("custTPosY");
		if(x<10){
			x=25;y=-893;
		}
		Vector3 pos = new Vector3(x,y,1);
		selector.Position = pos;
	}
	void Update () {
		
		
	}
}
