/*
 * Controls one boss fist. When the player enters its trigger, the fist detaches from the boss and
 * runs Attack: it rises briefly, slams down for two seconds, then flies back to target, where it
 * reattaches and can attack again. A collision with Ground ends the slam, resets the head
 * animation and plays the slam effect below the fist. When life reaches 0 it plays an explosion
 * and deactivates.
 */
using UnityEngine;
using System.Collections;

public class PlayerDetect : MonoBehaviour {

	public Vector2 originalPosition;
	public GameObject boss;
	public GameObject target;
	public bool moveBack;
	public Collider2D handCollider;

	public ParticleSystem groundSlamPart;
	public ParticleSystem handExplosition;
	public CircleCollider2D playerCircleCollider;
	public PlayerMovement playerMovement;
	public GameObject deathScreen;
	public bool slamInEffect;

	public bool cantAttack;
	public Animator anim;
	public int life;

	// Use this for initialization
	void Awake () {
		boss = GameObject.Find ("Boss");
		handCollider = GetComponent<Collider2D> ();
		playerCircleCollider = GameObject.Find ("Player").GetComponent<CircleCollider2D> ();
		playerMovement = GameObject.Find ("Player").GetComponent<PlayerMovement> ();
		anim = GameObject.Find ("Head").GetComponent<Animator> ();
		handExplosition = GameObject.Find ("HandExploding").GetComponent<ParticleSystem> ();
		// Objects on layer 13 do not collide with each other.
		Physics2D.IgnoreLayerCollision (13, 13, true);
		life = 3;
	}
	
	void FixedUpdate () {

	}
	// Update is called once per frame
	void Update () {

		// Checked before any movement, and deactivating the object also stops its Update and its
		// coroutines.
		if (life <= 0) {
			handExplosition.transform.position = this.transform.position;
			handExplosition.Play();
			gameObject.SetActive(false);
		}

	
		if (moveBack == true) {

			// The fist returns at 14 units per second with its collider off, so it can't trigger
			// again on the way back.
			transform.position = Vector2.MoveTowards(transform.position, target.transform.position, 14f * Time.deltaTime);
			handCollider.enabled = false;

			// MoveTowards lands exactly on the target once it is within one step, so this test
			// does pass on arrival.
			if(transform.position == target.transform.position)
			{
				this.cantAttack = false;
				handCollider.enabled = true;
				moveBack = false;
				transform.parent = boss.transform;

			}
		}

	}


	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name == "Player")
		{
			Debug.Log (this.name + " is about to attack!");

			// Together, moveBack and cantAttack block a second attack until the fist is back and
			// reattached.
			if(moveBack == false && cantAttack == false)
			{
				  cantAttack = true;
					// Detached so the boss's following movement doesn't drag the fist during the
					// slam.
					transform.parent = null;
					StartCoroutine(Attack());
			}
		}

	}
	
	void OnCollisionEnter2D(Collision2D other)
	{
		if(other.collider.name == "Ground")
		{

			this.slamInEffect = false;
			anim.SetInteger("CurrentAnimation", 0);
			Debug.Log (other.gameObject.name);
			// The dust is placed 0.8 units below the fist at z -1.
			groundSlamPart.transform.position = new Vector3(this.transform.position.x,this.transform.position.y - 0.8f, -1f);
			groundSlamPart.Play();
		}
	}

	IEnumerator Attack()
	{
		// Rising at 2 units per second for 0.5 seconds lifts the fist about 1 unit before it drops
		// at 22 units per second.
		rigidbody2D.velocity = new Vector2(0,2);
		yield return new WaitForSeconds(0.5f);
		this.slamInEffect = true;
		anim.SetInteger("CurrentAnimation", 1);
			rigidbody2D.velocity = new Vector2(0, -22);
		yield return new WaitForSeconds(2f);
		rigidbody2D.velocity = new Vector2(0,0);


		// Setting moveBack hands control to Update, which flies the fist back and re-enables it.
		moveBack = true;
	}

	IEnumerator PlayerDeath()
	{
	

		yield return new WaitForSeconds(2f);
		deathScreen.SetActive(true);





	}
}
