/*
 * Runs the level goal: a bowl that stays locked while the key object is active. Once the key is
 * gone and the player touches the bowl, it stops the timer, records progress in PlayerPrefs and
 * shows the right end screen. Awake finds scene objects by name, and Start then sets the locked
 * sprite and starting animation. Update turns the lock collider on or off from the unlocked flag
 * and reacts when the continue flag is set from outside this class. Coin totals, best coins per
 * level and next-level unlocks are stored under keys built from the loaded level name.
 */
using UnityEngine;

public class Noodle : MonoBehaviour
{
	public bool unlocked;
	public GameObject noodleBowl, noodleLockCol;
	public GameObject key;
	public GameObject socialPopup;
	Key keyScript;
	SpriteRenderer spriteRenderer;
	Animator animator;
	int crntLvlName;
	public Sprite lockSprite;
	public Sprite unlockSprite;
	public ParticleSystem winEffect;
	public GameObject endMenu;
	public int collectedCoins;
	public int totalLivesCollected;
	public GameObject newItemEnd;
	private SoundManager _soundManager;
	public bool continueButtonClicked;
	private float timer;
	public string PrizeHead;
	private float notificationLength = 5f;
	public timerScript gameTimer;
	public GameObject present;
	public bool playLevelSuccess=true;
	AndroidRateUsPopUp _rateMe;


	void Awake()
	{
		_soundManager = GameObject.Find ("SoundManager(Clone)").GetComponent<SoundManager>();
		noodleLockCol = GameObject.Find ("NoodleLockedCollider");
		gameTimer = GameObject.Find ("TimerText").GetComponent<timerScript>();
	}
	// Use this for initialization
	void Start ()
	{
		animator = noodleBowl.GetComponent<Animator> ();
		keyScript = key.GetComponent<Key> ();
		spriteRenderer = noodleBowl.GetComponent<SpriteRenderer> ();
		spriteRenderer.sprite = lockSprite;
		// Regular level names are numbers; a name like Boss1 fails to parse and leaves crntLvlName
		// at 0.
		int.TryParse (Application.loadedLevelName, out crntLvlName);
		winEffect = GameObject.Find ("Noodle Particle").GetComponent<ParticleSystem> (); //sets the particle system from the noodle
		DetermineStartingAnim ();
	}


	void Update ()
	{
		if (continueButtonClicked) 
		{
			if (Application.loadedLevelName.Contains ("Bonus"))
			{
				Application.LoadLevel ("StageSelect");
			} 
			else 
			{
				endMenu.SetActive (true);
				present.GetComponent<presentScript>().newItemEnd.SetActive(false);
			}
		}
		// The collider follows the flag from the previous frame, because unlocked is only set
		// further down, so there is a one-frame lag after the key disappears.
		if (unlocked) 
		{
			noodleLockCol.SetActive (false);
		} 
		else 
		{
			noodleLockCol.SetActive (true);
		}
		// Nothing here sets unlocked back to false, so once the key is deactivated the bowl stays
		// open for the rest of the scene.
		if (key.activeSelf == false) {
			unlocked = true;
		} 
	
	}

	void RateUs()
	{
		if (Application.loadedLevelName == "18" || Application.loadedLevelName == "28" || Application.loadedLevelName == "38" || Application.loadedLevelName == "48" || Application.loadedLevelName == "58" || Application.loadedLevelName == "68"  || Application.loadedLevelName == "78") {
			// Only a RATED result stores 1, so after remind or decline the popup appears again the
			// next time one of these levels is finished.
			if (PlayerPrefs.GetInt ("RateMe") == 0) {
				_rateMe = AndroidRateUsPopUp.Create ("Like this game?", "Please rate to support future updates!", "https://play.google.com/store/apps/details?id=com.example.noodlegame");
				_rateMe.OnComplete += onRatePopUpClose;

			}
		}


	}

	
	void onRatePopUpClose(AndroidDialogResult result)
	{
		switch(result)
		{
		case AndroidDialogResult.RATED:
			PlayerPrefs.SetInt ("RateMe", 1);
			break;
		case AndroidDialogResult.REMIND:
			Debug.Log("Remind button pressed");
			break;
		case AndroidDialogResult.DECLINED:
			Debug.Log("Decline button pressed");
			break;
		}
		
		
	}

	void OnTriggerEnter2D (Collider2D other)
	{
		if (other.gameObject.tag == "Player" && unlocked == true)
		{
			RateUs();
			// Keeps the success sound to one play per bowl even if the trigger fires again.
			if(playLevelSuccess)
			{
				_soundManager.PlayLevelSuccess();			
				playLevelSuccess = false;		
			}


		    _soundManager.PlayNoodleSplash ();
		 
			gameTimer.timerEnabled = false;
			// Deactivating the player ends its contact, so it cannot trigger the rewards a second
			// time.
			other.gameObject.SetActive(false);
			if (!Application.loadedLevelName.Contains ("Bonus")) //Loads regular ending screen
						{
								AddCoinsToTotal ();
			// A won present takes precedence over the social popup and the normal end menu, and it
			// unlocks the prize under the key Lock plus PrizeHead.
			if (present.GetComponent<presentScript>().presentSuccess == true) {
				present.GetComponent<presentScript>().newItemEnd.SetActive (true);
				present.GetComponent<presentScript>().newItemGame.SetActive(false);
				PlayerPrefs.SetInt ("Lock" + PrizeHead, 1);
			} else if (Application.loadedLevelName == "20" || Application.loadedLevelName == "40" ||
				Application.loadedLevelName == "60" || Application.loadedLevelName == "Boss1") {
								socialPopup.SetActive (true);
						} else {
								endMenu.SetActive (true);
						}

				} else if (Application.loadedLevelName.Contains ("Bonus")) {
					newItemEnd.SetActive (true);
				}
			winEffect.transform.position = new Vector2 (noodleBowl.transform.position.x, noodleBowl.transform.position.y);
			winEffect.transform.parent = this.gameObject.transform;
			winEffect.Play(); //starts particle system
			// Stores the unlock of the next number: finishing level 25 sets key 26 to 1, while on
			// a non-numeric level such as Boss1, 0 becomes 1.
			crntLvlName++;
			PlayerPrefs.SetInt (crntLvlName.ToString (), 1);
			Debug.Log (crntLvlName);

		}
	}

	void EnableAlphaMessage()
	{
		present.GetComponent<presentScript>().newItemEnd.SetActive(true);
		present.GetComponent<presentScript>().newItemGame.SetActive(false);
		gameTimer.timerEnabled = false;
	}

	/// <summary>
	/// Uses the animator fetched in Start, so it must run after that; an active key starts the
	/// shaking lock, otherwise the bowl starts open.
	/// </summary>
	void DetermineStartingAnim()
	{
		if (key.activeSelf == true) {
				animator.SetBool("LockShake", true);
				animator.SetBool("Unlock", false);
				animator.SetBool("open", false);
		}
		else
		{
			animator.SetBool("LockShake", false);
			animator.SetBool("Unlock", false);
			animator.SetBool("open", true);
		}
	}

	void AddCoinsToTotal()
	{
		int stageCoinNum = PlayerPrefs.GetInt ("stage"+GetStage()+"coinNum");

		// The stored name acts as a marker, so each level and bowl pair adds to the stage coin
		// count only once, on first completion.
		if (PlayerPrefs.GetString (Application.loadedLevelName + gameObject.name) != gameObject.name) {
			Debug.Log("Code block 1 ran");
			stageCoinNum++;
			PlayerPrefs.SetInt("stage"+GetStage()+"coinNum", stageCoinNum);
			PlayerPrefs.SetString (Application.loadedLevelName + gameObject.name, gameObject.name);
		}
		// Keeps the best coin count per level; a lower replay leaves it unchanged.
		if (collectedCoins > PlayerPrefs.GetInt ("level" + Application.loadedLevelName)) {
			Debug.Log ("Code block 2 ran");
			PlayerPrefs.SetInt ("level" + Application.loadedLevelName, collectedCoins);

		}
	}

	string GetStage()
	{
		int level;
		// Any non-numeric level name maps to stage 4.
		if (!int.TryParse (Application.loadedLevelName, out level)) { //Boss1 goes back to Stage4
			return "4";
		}
		Debug.Log ("Stage " + int.Parse (Application.loadedLevelName));
				// Groups levels twenty to a stage: 20 gives 1, 21 gives 2, 60 gives 3, and
				// anything above 60 falls through to 4.
				if (int.Parse (Application.loadedLevelName) <= 20) { //If between levels 1 and 20
						return "1";
				} else if ((int.Parse (Application.loadedLevelName)) > 20 && (int.Parse (Application.loadedLevelName)) <= 40) { //if between levels 21-40
						return "2";			
				} else if ((int.Parse (Application.loadedLevelName)) > 40 && (int.Parse (Application.loadedLevelName)) <= 60) { //if between levels 41-60
						return "3";
				}
		return "4";
	}

	
}
