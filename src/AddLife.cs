/*
 * A one-time extra-life pickup for bonus stages. On Awake it hides itself if a PlayerPrefs flag,
 * keyed by the stage prefix plus the object's name, already reads 1. When the player touches it,
 * it plays an effect and the text tweens, adds one to the saved "Lives" count and sets that flag
 * so it stays hidden on later loads. It also adds one to the bowl's collected-lives counter.
 * GetBonusStage supplies the same prefix to both the read and the write.
 */
using UnityEngine;
using System.Collections;

public class AddLife : MonoBehaviour {

	// Use this for initialization

	public ParticleSystem presentEffect;

	public dfTweenVector3 upTween;

	public dfTweenVector3 downTween;

	private Noodle _noodle;

	public SpriteRenderer spriteRender;

	public bool playerCollided;

	void Awake()
	{
		spriteRender = GetComponent<SpriteRenderer>();
		// GetComponent here fails if no object named NoodleBowl exists in the scene.
		_noodle = GameObject.Find("NoodleBowl").GetComponent<Noodle>();
		if (PlayerPrefs.GetInt(GetBonusStage() + gameObject.name) == 1)
		{
			gameObject.SetActive(false);
		}
	}
	void Update () {
		collider2D.gameObject.SetActive(true);




	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(other.gameObject.tag == "Player")
		{

			// Only the collider and sprite are switched off, not the object, so the PlayText
			// coroutine keeps running to its end.
			collider2D.enabled = false;
			spriteRender.enabled = false;
			this.presentEffect.transform.position = gameObject.transform.position;
			presentEffect.Play();



			Debug.Log("Hello");
			StartCoroutine(PlayText());
			PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") + 1);

			// For example, in scene Bonus2 an object named Heart1 writes the key "Stage2Heart1".
			PlayerPrefs.SetInt(GetBonusStage() + gameObject.name, 1);



			_noodle.totalLivesCollected = _noodle.totalLivesCollected + 1;
			Debug.Log("PLAYER LIVES :" + PlayerPrefs.GetInt("Lives"));
			Debug.Log("CurrentStage :" + GetBonusStage());
			Debug.Log("TotalLives Noodle: " + _noodle.totalLivesCollected);

		}

	}

	IEnumerator PlayText()
	{

		upTween.Play();
		// The text stays up for two seconds before the down tween plays.
		yield return new WaitForSeconds(2f);
		downTween.Play();
	}

	string GetBonusStage() {


			if (Application.loadedLevelName == "Bonus1") {
				return "Stage1";
			} else if (Application.loadedLevelName == "Bonus2") {
				return "Stage2";
			} else if (Application.loadedLevelName == "Bonus3") {
				return "Stage3";
			} else {
				// Any scene other than Bonus1, Bonus2 or Bonus3 falls through to Stage4.
				return "Stage4";
			}


		}
}
