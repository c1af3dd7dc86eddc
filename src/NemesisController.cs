/*
 * Each physics step pushes the nemesis along x using the direction that ChangeNemesisDir sets,
 * then clamps its velocity. Update clears TurnLeft whenever the animator is not in NemWalkCycle.
 */
using UnityEngine;

public class NemesisController : MonoBehaviour {

	public float direction;

	public Animator anim;

	int bounceTimer;

	float bounceForce=1, tempBounceForce=8;

	public float groundX, groundW, groundY, groundH;

	Bouncer bouncerScript;

	Ground groundScript;

	string bounceType, type2;

	Vector2 playerVel, playerPos;

	public float maxY;

	
	// Use this for initialization
	void Awake () {
		anim = transform.FindChild("Nemesis").GetComponent<Animator>();

	
	}
	
	void Update () {
		if(!anim.GetCurrentAnimatorStateInfo(0).IsName("NemWalkCycle")){
			anim.SetBool("TurnLeft", false);
		}
	}
	void FixedUpdate () {
		MoveNemesis();
	}
	
	void MoveNemesis(){
		Vector2 clampedVel = rigidbody2D.velocity;
		Vector2 walkForce = rigidbody2D.velocity;
		clampedVel.x = Mathf.Clamp(clampedVel.x, -5,5);
		clampedVel.y = Mathf.Clamp(clampedVel.y, -10,maxY);
		walkForce.x = direction;
		rigidbody2D.AddForce (walkForce);
		// The velocity is reset to the clamped copy taken before the force was queued.
		rigidbody2D.velocity = clampedVel;

	}

}
