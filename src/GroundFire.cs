/*
 * Shrinks an active ground fire over time. Each frame its first child's particle start size drops
 * by 0.1 per second, and the box collider's width follows it while the height stays 1.42. Starting
 * from the 1.01 that FireBallReset sets, the width reaches 0 after about 10 seconds.
 */
using UnityEngine;

public class GroundFire : MonoBehaviour {

	// Use this for initialization
	public ParticleSystem particleFire;
	public BoxCollider2D boxCollider2D;
	public float boxSize;
	void Start () {

		particleFire = transform.GetChild(0).GetComponent<ParticleSystem>();
		boxCollider2D = GetComponent<BoxCollider2D> ();
	}
	
	// Update is called once per frame
	void Update () {
		if(gameObject.activeSelf)
		{
			
			particleFire.startSize = particleFire.startSize - (0.1f  * Time.deltaTime);
			// The hit area matches the visible flame width at every moment.
			boxCollider2D.size = new Vector2 (particleFire.startSize, 1.42f);
		}
	}
}
