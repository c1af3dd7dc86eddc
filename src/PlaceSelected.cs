/*
 * Moves the head selector to the saved custHPosX/custHPosY position. It falls back to (4, -40)
 * when the saved x is below 10, which includes when nothing is saved.
 */
using UnityEngine;

public class PlaceSelected : MonoBehaviour {

	public dfSprite selector;


	// Use this for initialization
	void Start () {
		float x = PlayerPrefs.GetFloat("custHPosX");
		float y = PlayerPrefs.GetFloat("custHPosY");
		if(x<10){
			x=4;y=-40;
		}
		Vector3 pos = new Vector3(x,y,1);
		selector.Position = pos;
	}
	void Update () {
	
	
	}
}
