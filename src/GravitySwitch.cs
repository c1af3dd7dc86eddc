/*
 * Toggles the player's gravity on each collision, using the current sprite as the state: red sets
 * gravityScale to -1 and shows orange, and orange restores 1 and shows red.
 */
using UnityEngine;

public class GravitySwitch : MonoBehaviour {

	public string type;

	public Sprite redSprite;
	public Sprite orangeSprite;
	public SpriteRenderer gravSpriteRenderer;

	// Use this for initialization
	void Start () {
		gravSpriteRenderer = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnCollisionEnter2D(Collision2D other){
		if(other.gameObject.tag =="Player"){
			if(gravSpriteRenderer.sprite == redSprite){
				gravSpriteRenderer.sprite = orangeSprite;
					other.gameObject.rigidbody2D.gravityScale = -1;
			}else if(gravSpriteRenderer.sprite == orangeSprite){
				
				gravSpriteRenderer.sprite = redSprite;
				other.gameObject.rigidbody2D.gravityScale = 1;

			}
		}
	}
}
