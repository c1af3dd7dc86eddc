/*
 * Shows the saved life count. Awake seeds "Lives" with the lives field (5 by default) only when
 * the key doesn't exist yet. Update writes the count every frame, or an infinity sign when
 * "InfiniteLives" is not 0.
 */
using UnityEngine;

public class LivesRemaining : MonoBehaviour {

	public dfTextbox _livestextbox;
	public int lives = 5;
	// Use this for initialization
	void Awake()
	{
		if (!PlayerPrefs.HasKey ("Lives"))
			PlayerPrefs.SetInt ("Lives", lives);
	}
	void Update () {
		if (PlayerPrefs.GetInt ("InfiniteLives") == 0) {
			// This branch uses the dfTextbox on this object, while the infinite branch and
			// takeLife use _livestextbox.
			gameObject.GetComponent<dfTextbox> ().Text = PlayerPrefs.GetInt ("Lives").ToString ();

		} else {
			_livestextbox.GetComponent<dfTextbox>().Text = "\u221E";
		}
	}

	void takeLife(){
		_livestextbox.GetComponent<dfTextbox>().Text = PlayerPrefs.GetInt ("Lives").ToString ();
	}
}
