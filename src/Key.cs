/*
 * A key pickup that unlocks the NoodleBowl. On Player contact it plays the key sound, sets the
 * bowl animator's Unlock flag and the Noodle's unlocked field, plays a shared hit effect at the
 * player and hides the key. If the scene has a NemesisLock, that lock is hidden as well and its
 * particle effect plays.
 */
using UnityEngine;

public class Key : MonoBehaviour {
	public GameObject key;
	public Noodle noodleBowl;
	// Use this for initialization
	private Animator animator;

	SpriteRenderer spriteRenderer;

	public ParticleSystem keyParticle;

	ParticleSystem _nemesisParticle;

	GameObject _nemesisLock;

	private SoundManager _soundManager;

	void Awake()
	{
		_soundManager = GameObject.Find ("SoundManager(Clone)").GetComponent<SoundManager> ();
		keyParticle = GameObject.Find ("CFXM3_Hit_Light_B_Air").GetComponent<ParticleSystem> ();
		noodleBowl = GameObject.Find ("NoodleBowl").GetComponent<Noodle> ();
		_nemesisLock = GameObject.Find ("NemesisLock");
		// Find returns null when no active object has this name, so such scenes skip the particle
		// lookup, and the matching check in OnTriggerEnter2D skips that part too.
		if(_nemesisLock != null)
		{
			_nemesisParticle = GameObject.Find ("NemesisParticle").GetComponent<ParticleSystem>();
		}
	}
	void Start () {

		// The animator is read from the bowl found in Awake.
		animator = noodleBowl.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.tag == "Player") 
		{
			_soundManager.PlayKeyPickup();
			animator.SetBool("Unlock", true);
			noodleBowl.unlocked = true;
			// The effect plays at the player's position rather than the key's.
			this.keyParticle.transform.position = other.transform.position;
			keyParticle.Play();
			key.SetActive(false);
			Debug.Log("unlocked");
			if(_nemesisLock != null)
			{
				_nemesisLock.SetActive(false);
				_nemesisParticle.Play();
			}
		}
		
	}
}
