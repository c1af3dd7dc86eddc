/*
 * Builds a level's playing field in the stub engine and gives the host handles to its objects. The
 * constructor requests the level load and runs one frame. It then creates each object by name and
 * fills the script fields an inspector would, so the next Engine.Frame wakes the scripts with
 * their references already set. SoundManagerLoader's Awake clones the sound manager prefab, and
 * Played reads the clips that clone recorded. Enter and Hit send contact messages to both objects
 * in place of physics.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

// Loads a level and builds what its scene holds, as Unity's scene would: the objects the scripts find by name,
// with the fields the inspector sets. Physics' part, the contacts, is delivered with SendMessage.
public class LevelScene
{
	public GameObject soundManager, player, bowl, key, present, endMenu, deathScreen, socialPopup, bonusPanel;
	public GameObject[] coins = new GameObject[3];
	public PlayerMovement movement;
	public Noodle noodle;
	public timerScript timer;

	public LevelScene(string level)
	{
		// Step starts with Application.FinishLoad, so this frame lets the requested load run
		// before any object below exists.
		Application.LoadLevel(level);
		Engine.Frame();
		// Prefab pulls the manager out of the scene. On the next frame the loader's Awake finds no
		// "SoundManager(Clone)" and instantiates one, and the components added below, being on the
		// prefab, are copied into that clone.
		new GameObject("GameStart").AddComponent<SoundManagerLoader>().soundManager = soundManager = Engine.Prefab(new GameObject("SoundManager"));
		soundManager.AddComponent<AudioSource>();
		SoundManager clips = soundManager.AddComponent<SoundManager>();
		// Each AudioClip field gets a clip named after the field, so Played reports names such as
		// "coinPickup".
		foreach (FieldInfo field in typeof(SoundManager).GetFields())
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(clips, new AudioClip { name = field.Name });

		new GameObject("CFXM3_Hit_Light_B_Air").AddComponent<ParticleSystem>();
		new GameObject("Noodle Particle").AddComponent<ParticleSystem>();
		new GameObject("Key Present Particle").AddComponent<ParticleSystem>();
		GameObject timerText = new GameObject("TimerText");
		timerText.AddComponent<dfTextbox>();
		timer = timerText.AddComponent<timerScript>();

		player = new GameObject("Player");
		player.tag = "Player";
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<CircleCollider2D>();
		player.AddComponent<Animator>();
		player.AddComponent<SpriteRenderer>();
		movement = player.AddComponent<PlayerMovement>();
		movement.player = player;
		movement.speed = 3;
		movement.treadmillSpeed = 2;
		// DeathScreen starts inactive, so its Foreground child, though active itself, stays
		// inactive in the hierarchy until the screen is shown.
		deathScreen = Make("DeathScreen", null, false);
		Make("Foreground", deathScreen.transform, true).AddComponent<dfTweenVector3>();
		movement.deathScreen = deathScreen;
		movement.restartButton = new GameObject("RestartBtn").AddComponent<dfSprite>();
		movement.playerHealthBar = new GameObject("PlayerHealthBar").AddComponent<dfSprite>();

		for (int i = 0; i < coins.Length; i++)
		{
			coins[i] = Make("Coin" + (i + 1), null, true);
			coins[i].AddComponent<Coin>().coin = coins[i];
		}
		key = Make("Key", null, true);
		key.AddComponent<Key>().key = key;
		Make("NoodleLockedCollider", null, true);

		bowl = Make("NoodleBowl", null, true);
		bowl.AddComponent<Animator>();
		bowl.AddComponent<SpriteRenderer>();
		noodle = bowl.AddComponent<Noodle>();
		noodle.noodleBowl = bowl;
		noodle.key = key;
		noodle.PrizeHead = "Zombie";
		noodle.socialPopup = socialPopup = Make("SocialPopup", null, false);
		noodle.newItemEnd = bonusPanel = Make("BonusPanel", null, false);

		present = Make("Present", null, true);
		presentScript prize = present.AddComponent<presentScript>();
		prize.Present = present;
		prize.newItemGame = Make("NewItemGame", null, false);
		prize.newItemEnd = Make("NewItemEnd", null, false);
		noodle.present = present;

		noodle.endMenu = endMenu = Make("EndMenu", null, false);
		// The three star children start inactive, under a menu that is itself inactive.
		foreach (string star in new[] { "1Coin", "2Coin", "3Coin" })
			Make(star, endMenu.transform, false);
		ShowFinalCoins results = endMenu.AddComponent<ShowFinalCoins>();
		results.levelEndMenu = endMenu;
		results.coinCounter = noodle;
		results.inGameTime = timerText.GetComponent<dfTextbox>();
		results.gameOverTime = new GameObject("GameOverTime").AddComponent<dfTextbox>();
		results.gameOverBestTime = new GameObject("GameOverBestTime").AddComponent<dfTextbox>();
		results.HighscoreBadge = Make("HighscoreBadge", null, false);
		results.targetTime = 30;
	}

	// An object with a 1 x 1 box collider, as the level's pickups and surfaces have.
	public static GameObject Make(string name, Transform parent, bool active)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<BoxCollider2D>();
		g.transform.parent = parent;
		// A script on an object made inactive is not woken by Frame. Its Awake and OnEnable wait
		// for SetActive(true), which reaches them through Engine.Enable.
		g.SetActive(active);
		return g;
	}

	// A trigger entered: both objects hear of it, as physics reports it.
	public static void Enter(GameObject a, GameObject b)
	{
		// collider2D is the first Collider2D on the object. An object without one sends null, and
		// a null value makes Engine.Call skip every one-parameter OnTriggerEnter2D.
		a.SendMessage("OnTriggerEnter2D", b.collider2D);
		b.SendMessage("OnTriggerEnter2D", a.collider2D);
	}

	// A collision at the first object's position, with the velocity of a relative to b.
	public static void Hit(GameObject a, GameObject b, Vector2 velocity)
	{
		// Both objects receive the same relativeVelocity and a single contact point at a's
		// position.
		a.SendMessage("OnCollisionEnter2D", new Collision2D(b.collider2D, velocity, a.transform.position));
		b.SendMessage("OnCollisionEnter2D", new Collision2D(a.collider2D, velocity, a.transform.position));
	}

	// The names of the clips the sound manager has played, in order.
	public static List<string> Played()
	{
		List<string> names = new List<string>();
		// Find returns only an active object of that exact name, so before the first frame after
		// construction no clone exists and this line throws.
		foreach (AudioClip clip in GameObject.Find("SoundManager(Clone)").GetComponent<AudioSource>().played)
			names.Add(clip.name);
		return names;
	}
}
