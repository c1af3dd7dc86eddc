/*
 * Returns a boss fireball once it hits the object named Ground. The fireball is deactivated, and
 * the ground fire appears at the fireball's x at a fixed height, with its particle size reset to
 * 1.01. The fireball is then parented back to the boss and moved to the marker named after it plus
 * "Position".
 */
using UnityEngine;

public class FireBallReset : MonoBehaviour {
	
	public GameObject originalPosition;
	public GameObject boss;
	public Vector3 resetPos;

	public GameObject groundFire;

	public ParticleSystem particleFire;

	public float partStartSize;


	// Use this for initialization
	void Awake () {

		// For example, a fireball named FireBall1 returns to an object named FireBall1Position.
		originalPosition = GameObject.Find(gameObject.name + "Position");
		boss = GameObject.Find("Boss");
		partStartSize = 1.01f;
		particleFire = groundFire.transform.GetChild(0).GetComponent<ParticleSystem>();

	}
	
	// Update is called once per frame
	void Update () {
		// Read every frame so the reset point follows the marker as it moves.
		resetPos = originalPosition.transform.position;

	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.name == "Ground")
		{
			gameObject.SetActive(false);
			groundFire.SetActive(true);
			// The size is reset because GroundFire shrinks startSize over time, so each burn
			// starts again from 1.01.
			particleFire.startSize = partStartSize;
			groundFire.transform.position = new Vector2 (gameObject.transform.position.x, -7.77065f);
			transform.parent = boss.transform;
			transform.position = resetPos;
		}
	}

}
