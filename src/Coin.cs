/*
 * A collectible coin. Awake finds a shared hit effect, the NoodleBowl's Noodle and the spawned
 * SoundManager. When the Player touches it, the effect moves to the coin and plays, the coin
 * object is hidden, the bowl's collectedCoins goes up by one and the pickup sound plays.
 */
using UnityEngine;

public class Coin : MonoBehaviour {
	
	// Use this for initialization
	public GameObject coin;

	public ParticleSystem collectEffect;
	/// <summary>
	/// Static, so every Coin shares one value, and each Coin's Start sets it to 0.
	/// </summary>
	private static int coinNum;
	private Noodle _noodle;

	private SoundManager _soundManager;
	

	void Awake()
	{
		collectEffect = GameObject.Find ("CFXM3_Hit_Light_B_Air").GetComponent<ParticleSystem> ();
		_noodle = GameObject.Find ("NoodleBowl").GetComponent<Noodle>();

		// The "(Clone)" suffix is the name Unity gives an instantiated prefab, so the SoundManager
		// must already exist when this Awake runs.
		_soundManager = GameObject.Find ("SoundManager(Clone)").GetComponent<SoundManager> ();
	}

	void Start () 
	{
		coinNum = 0;
	}

	public int CoinNum
	{
		get {return coinNum;}
		set {coinNum = value;}
	}

	void Update () 
	{
	
	}
	
	void OnTriggerEnter2D(Collider2D other) 
	{
		if(other.gameObject.tag == "Player")
		{
			// Only x and y are copied, so the effect's z becomes 0.
			collectEffect.transform.position = new Vector2 (coin.transform.position.x, coin.transform.position.y);
			collectEffect.Play();
			coin.SetActive(false);
			_noodle.collectedCoins = _noodle.collectedCoins + 1;

			_soundManager.PlayCoinPickup();
		}


	}

}
