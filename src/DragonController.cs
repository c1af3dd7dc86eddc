/*
 * A dragon that swallows the player and sends them elsewhere. On trigger contact while the
 * player's canTeleport is true, TelePort hides the player and plays sounds. After one second it
 * clears canTeleport and moves the player to exit; two seconds later it sets canTeleport again.
 * SpitPlayer reactivates the player, plays the spit sound and applies an impulse of fireDirection
 * sideways and 5 upward.
 */
using UnityEngine;
using System.Collections;

public class DragonController : MonoBehaviour {

	public Transform exit;

	public Transform childExit;
	public Animator anim;
	public GameObject player;
	public PlayerMovement playerMovement;
	public bool canTeleport;

	public float fireDirection;

	private SoundManager _soundManager;
	void Awake () {
		anim = GetComponent<Animator> ();

		player = GameObject.Find ("Player");
		playerMovement = player.GetComponent<PlayerMovement> ();
		// Looks for a child of this dragon named TeleportPos.
		childExit = this.gameObject.transform.FindChild("TeleportPos");

		_soundManager = GameObject.Find ("SoundManager(Clone)").GetComponent<SoundManager> ();
	}
	
	void Update () {


		// Whenever the base layer is not in the breathing state, the animation parameter is set
		// back to 0.
		if(!anim.GetCurrentAnimatorStateInfo(0).IsName("breathing dragon"))
		{
			anim.SetInteger("DragonAnim", 0);
			Debug.Log("Running");
		}

		// Unity's Vector3 equality allows a tiny tolerance, so the player has to sit almost
		// exactly on TeleportPos.
		if(player.transform.position == childExit.position)
		{
			//run animation
			anim.SetInteger("DragonAnim", 2);
		}


	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.name == "Player" && playerMovement.canTeleport == true)
		{
			StartCoroutine(TelePort());
		}
	}

	void SpitPlayer()
	{
		player.SetActive(true);
		_soundManager.DragonSpitOut();
		// Impulse mode applies the whole push at once, changing velocity by the force divided by
		// the body's mass.
		player.rigidbody2D.AddForce( new Vector2(fireDirection, 5f), ForceMode2D.Impulse);
	}

	IEnumerator TelePort()
	{
		//run animation mouth open
		anim.SetInteger("DragonAnim", 1);
		_soundManager.DragonSwallow();
		player.SetActive(false);

		_soundManager.DragonTeeth();

		yield return new WaitForSeconds(1f);
		// canTeleport stays false for the two seconds after the move, and during that time
		// OnTriggerEnter2D ignores the player.
		playerMovement.canTeleport = false;
		player.transform.position = exit.position;

		yield return new WaitForSeconds(2f);
		playerMovement.canTeleport = true;

	}
}
