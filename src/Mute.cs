/*
 * A sound toggle that keeps its state in the PlayerPrefs key Mute (0 or 1) and shows the matching
 * sprite. Start reads the key, and OnClick flips both the key and the sprite.
 */
using UnityEngine;


public class Mute : MonoBehaviour {

	private dfSprite sprite;
	
	private dfSprite _dfsprite;
	// Use this for initialization
	void Awake(){
		
		_dfsprite = GetComponent<dfSprite>();
		
	}
	void Start () {
		sprite = GetComponent<dfSprite>();
		if(PlayerPrefs.GetInt("Mute") == 0){
			sprite.SpriteName = "ingame_btn0002";
		}else if(PlayerPrefs.GetInt("Mute") == 1){
			sprite.SpriteName = "ingame_btn0003";
		}
	
	}


	// Update is called once per frame
	void Update(){
		
		
		// Resets the sprite's z-order to 0 on every frame.
		_dfsprite.zindex=0;
		
	}
	
	
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		// The sprite name is the state, so any other name makes clicks do nothing.
		if(sprite.SpriteName == "ingame_btn0002"){
			PlayerPrefs.SetInt("Mute",1);
			sprite.SpriteName = "ingame_btn0003";
		}else if(sprite.SpriteName == "ingame_btn0003"){
			PlayerPrefs.SetInt("Mute",0);
			sprite.SpriteName = "ingame_btn0002";
		}
	}



}
