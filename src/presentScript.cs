/*
 * Collectible present: Awake finds the shared scene objects by name and hides this object if the
 * noodle bowl's prize is stored as unlocked. When the player touches it, it plays the pickup sound
 * and a particle burst at the present, hides the present and shows the new item.
 */
using UnityEngine;

public class presentScript : MonoBehaviour {

	public GameObject newItemGame;
	public GameObject newItemEnd;
	public bool presentSuccess = false;
	public ParticleSystem presentEffect;
	private SoundManager _soundManager;

	public GameObject Present;
	public Noodle noodle;

	void Awake()
	{
		presentEffect = GameObject.Find ("Key Present Particle").GetComponent<ParticleSystem>();
		noodle = GameObject.Find("NoodleBowl").GetComponent<Noodle>();
		_soundManager = GameObject.Find ("SoundManager(Clone)").GetComponent<SoundManager>();
		// The key is "Lock" followed by the prize value; only a stored value of 1 hides the
		// present, and a missing key reads as 0.
		if (PlayerPrefs.GetInt ("Lock" + noodle.PrizeHead) == 1)
		{
			gameObject.SetActive (false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{

		if (other.gameObject.tag == "Player")
		{
			_soundManager.PlayCoinPickup();
			Present.SetActive(false);
			presentEffect.transform.position = new Vector2 (Present.transform.position.x, Present.transform.position.y);
			presentEffect.Play();
			newItemGame.SetActive(true);
			// This flag is set here and never cleared within this class.
			presentSuccess = true;

		}
	}
}
