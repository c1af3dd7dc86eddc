using UnityEngine;

public class timerScript : MonoBehaviour {

	public float timer;
	public dfTextbox _textbox;
	public bool timerEnabled = true;

	// Use this for initialization
	void Start () {

		_textbox = GetComponent<dfTextbox>();

	}
	
	// Update is called once per frame
	void Update () {

		if (timerEnabled)
		{
			timer += Time.deltaTime;
			// F0 rounds to whole seconds, so 2.6 elapsed displays as 3.
			_textbox.Text = timer.ToString("F0");
		}
	
	}
}
