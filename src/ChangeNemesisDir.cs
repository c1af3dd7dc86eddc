/*
 * Trigger zones on a child of the nemesis turn it around. Entering the Left or Right zone flips
 * the animator's facing and sets NemesisController.direction, which its FixedUpdate applies as a
 * walking force.
 */
using UnityEngine;

public class ChangeNemesisDir : MonoBehaviour {

	public NemesisController nemesisController;
	public Collider2D player;
	public Transform animTransform;
	
	// Use this for initialization
	void Awake () {
		nemesisController = transform.parent.GetComponent<NemesisController>();
		player = GameObject.Find("Player").collider2D;
		// The player passes through these zones, and objects on layer 13 ignore each other.
		Physics2D.IgnoreCollision(gameObject.collider2D, player, true);
		Physics2D.IgnoreLayerCollision(13, 13);
	}
	
	// Update is called once per frame
	void Update () {

	
	}
	
	void OnTriggerEnter2D(Collider2D other){
		if(gameObject.name == "Left"){
			nemesisController.anim.gameObject.transform.eulerAngles = new Vector2(0,180);
			nemesisController.anim.SetBool("TurnLeft", true);
			nemesisController.direction = 2;
		}
		if(gameObject.name == "Right"){
			nemesisController.anim.gameObject.transform.eulerAngles = new Vector2(0,0);
			nemesisController.anim.SetBool("TurnLeft", true);
			nemesisController.direction = -2;
		}
	}
}
