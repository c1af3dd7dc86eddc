/*
 * Drives the boss as a state machine in Update. It follows the player at a fixed height, and every
 * 10 seconds switches to PrepareForAttack. From there the BeginAttack coroutine winds up for one
 * second and moves to ShootFireBall, which launches three fireballs and returns to Follow.
 * overallHealth starts at 1, fills the health bar each frame and below 0.01 forces Death: the boss
 * drifts to a point, spins and shrinks until it explodes and is destroyed. The beginAttack and
 * fireOnce flags keep the wind-up and the volley from repeating within one cycle.
 */
using UnityEngine;
using System.Collections;

public class BossController : MonoBehaviour {

	public enum BossAction
	{
		Follow,
		LeftFistAttack,
		PrepareForAttack,
		HeadSlam,
		Death,
		ShootFireBall
	}


	public BossAction bossaAction;

	public GameObject leftFist;
	public GameObject rightFist;
	public GameObject player;
	public bool beginAttack;
	public float target;

	public float distance;

	public float overallHealth;

	/// <summary>
	/// Time the 10-second attack timer counts from; left at 0, the first attack comes 10 seconds
	/// after the scene starts.
	/// </summary>
	public float startTime;

	public dfSprite healthBar;

	public Animator anim;

	public ParticleSystem prepareFire;

	public ParticleSystem headExplosion;


	public GameObject fireBall1;
	public GameObject fireBall2;
	public GameObject fireBall3;

	/// <summary>
	/// Working copy of the scale that Death shrinks each frame.
	/// </summary>
	public Vector3 bossSize;

	/// <summary>
	/// Re-armed on every Follow frame; StopFire clears it 0.01 seconds after ShootFireBall is
	/// entered.
	/// </summary>
	public bool fireOnce = false;


	// Use this for initialization
	void Awake () {
		
		leftFist = GameObject.Find ("LeftFist");
		rightFist = GameObject.Find ("RightFist");
		player = GameObject.Find("Player");
		prepareFire = GameObject.Find ("PrepareToFire").GetComponent<ParticleSystem> ();
		target = player.GetComponent<Transform>().position.x;
		anim = GameObject.Find ("Head").GetComponent<Animator> ();
		overallHealth = 1.0f;
		bossSize = this.transform.localScale;
		bossaAction = BossAction.Follow;

	}

	// Update is called once per frame
	void Update () {
		healthBar.FillAmount = overallHealth;
		// Checked before the switch, so health of, say, 0.005 starts dying in the same frame.
		if (overallHealth < 0.01f) {
			bossaAction = BossAction.Death;
		}
		
		switch (bossaAction) 
		{
		case BossAction.Follow:
			anim.SetInteger("CurrentAnimation", 0);
			this.fireOnce = true;
			// Both points use y -1.81923, so the boss moves only sideways toward the player's x,
			// at 3 units per second.
			transform.position = Vector2.MoveTowards (new Vector2(transform.position.x, -1.81923f), new Vector2(player.transform.position.x, -1.81923f), 3f * Time.deltaTime); 
			break;
			
		case BossAction.PrepareForAttack:
			// One wind-up a volley; BeginAttack clears beginAttack when it ends.
			if (!beginAttack) {
				beginAttack = true;
				StartCoroutine(BeginAttack());
			}
			
			break;
		case BossAction.ShootFireBall:

					if(this.fireOnce)
					{ShootFireball ();}
					StartCoroutine(StopFire());

			break;
		case BossAction.HeadSlam:
			
			break;
		case BossAction.Death:

			anim.SetInteger("CurrentAnimation", 2);
			transform.position = Vector2.MoveTowards (transform.position, new Vector2 (3.444085f, 6.30329f), 3f * Time.deltaTime);
			transform.Rotate(new Vector3(0,0,-1) * 65f *Time.deltaTime);

			// Every axis loses 0.3 per second; from a scale of 1, x falls below 0.166 after about
			// 2.8 seconds ((1 - 0.166) / 0.3).
			bossSize.x -= 0.3f * Time.deltaTime;
			bossSize.y -= 0.3f * Time.deltaTime;
			bossSize.z -= 0.3f * Time.deltaTime;
			transform.localScale = new Vector3(bossSize.x, bossSize.y, bossSize.z);


			if(transform.localScale.x < 0.166f)
			{
				headExplosion.transform.position = this.transform.position;
				headExplosion.Play();
				Destroy(gameObject);
			}
			break;
			
		}
		
		
		
		float elapsedTime = Time.time - startTime; 
		
		// Death is excluded so the timer can't pull a dying boss back into attacking; resetting
		// startTime spaces each attack 10 seconds after the previous one.
		if (elapsedTime >= 10 && bossaAction != BossAction.Death) {
			startTime = Time.time;
			elapsedTime = 0;
			bossaAction = BossAction.PrepareForAttack;
		}
		if( fireOnce == false && bossaAction == BossAction.ShootFireBall)
		{
			
			bossaAction = BossAction.Follow;
			
		}

	}

	IEnumerator BeginAttack()
	{
		anim.SetInteger("CurrentAnimation", 2);
		prepareFire.Play();
		yield return new WaitForSeconds(1f);
		prepareFire.Stop();
		// beginAttack is cleared only after the state has moved on, so the next PrepareForAttack
		// can start a fresh wind-up.
		bossaAction = BossAction.ShootFireBall;
		beginAttack = false;




	}

	private float ReduceBossSize(float startingFigure)
	{
		startingFigure -= 1 * Time.deltaTime;
		return startingFigure;
	}

	void ShootFireball()
	{
		anim.SetInteger("CurrentAnimation", 3);
		// Three fireballs spread at x velocities -4, 0 and 4, all falling at 10 units per second.
		this.ReleaseFireBall (fireBall1, new Vector2 (-4, -10));
		this.ReleaseFireBall (fireBall2, new Vector2 (0, -10));
		this.ReleaseFireBall (fireBall3, new Vector2 (4, -10));

		bossaAction = BossAction.Follow;


	}
	IEnumerator StopFire()
	{
		yield return new WaitForSeconds(0.01f);
		this.fireOnce = false;
	}

	void ReleaseFireBall(GameObject fireBall, Vector2 direction)
	{
		fireBall.SetActive(true);
		fireBall.rigidbody2D.velocity = direction;

		// Unparented so the boss's movement no longer carries the fireball; FireBallReset parents
		// it back on hitting the ground.
		fireBall.transform.parent = null;
	}
}
