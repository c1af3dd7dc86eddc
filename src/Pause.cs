/*
 * Toggles pause through Time.timeScale. At 1 it freezes time, shows pauseMenu and plays its tween;
 * at 0 it resumes and hides the menu.
 */
using UnityEngine;


public class Pause : MonoBehaviour {

	public bool paused;

	public GameObject pauseMenu;

	public dfTweenVector3 pauseMenuHolder;

	void Awake(){

	}
	// Use this for initialization
	void Start () {
		paused = false;
	}


	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		if(Time.timeScale == 1){
			Time.timeScale = 0;
			pauseMenu.SetActive (true);
			if(gameObject.name == "PauseBtn"){
				// Only PauseBtn looks up the Foreground tween; other buttons use the one assigned
				// in the Inspector.
				pauseMenuHolder = pauseMenu.transform.FindChild("Foreground").GetComponent<dfTweenVector3>();
			}
			pauseMenuHolder.Play();
		} else if(Time.timeScale == 0){
			Time.timeScale = 1;
			pauseMenu.SetActive (false);
		}
		
	}



}
