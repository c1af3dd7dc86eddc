/*
 * Opens a cross-promotion link chosen by the GameObject's name and the running platform. iPhone
 * builds open an App Store page, Android builds send a Google Analytics event and then open a
 * Google Play or studio page, and Windows Phone builds open the studio page. The Home object
 * ignores the platform and loads MainMenu instead.
 */
using UnityEngine;


public class MoreGames : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}


	// Update is called once per frame
	void Update () {
	
	
		
	}


	/// <summary>
	/// This is the public entry point for the button and only forwards to LinkList.
	/// </summary>
	public void LinkOutButton() {

		LinkList();

	}
	void LinkList() {
		// An unmatched name does nothing, and a matched name on any other platform only logs its
		// name.
		if(gameObject.name == "Knuckles"){
			Debug.Log(gameObject.name);
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				Application.OpenURL("http://itunes.apple.com/nz/app/knuckles-beaten-path/id917245420");
			}else if(Application.platform == RuntimePlatform.Android){
				
				// Only the Android branches report the click to analytics; the other platforms
				// just open the link.
				AndroidGoogleAnalytics.instance.SendEvent("More Games Button ", "Knuckles Clicked", "Android");
				Application.OpenURL("http://play.google.com/store/apps/details?id=com.telnonor.knucklesbeatenpath");
			}else if(Application.platform == RuntimePlatform.WP8Player){
				Application.OpenURL("http://studio.example/");
			}
		}else if(gameObject.name == "Miniball"){
			Debug.Log(gameObject.name);
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				Application.OpenURL("http://itunes.apple.com/gb/app/miniball-tap-football/id881804144");
			}else if(Application.platform == RuntimePlatform.Android){
				
				AndroidGoogleAnalytics.instance.SendEvent("More Games Button ", "Miniball Clicked", "Android");
				Application.OpenURL("http://play.google.com/store/apps/details?id=com.brideren.miniball");
			}else if(Application.platform == RuntimePlatform.WP8Player){
				Application.OpenURL("http://studio.example/");
			}
		}else if(gameObject.name == "MonsterMares"){
			Debug.Log(gameObject.name);
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				Application.OpenURL("https://itunes.apple.com/gb/app/monster-mares/id839637236?mt=8");
			}else if(Application.platform == RuntimePlatform.Android){
				
				
				// For this entry and the next, Android opens the studio page rather than a store
				// listing.
				AndroidGoogleAnalytics.instance.SendEvent("More Games Button ", "MonsterMares Clicked", "Android");
				Application.OpenURL("http://studio.example/");
			}else if(Application.platform == RuntimePlatform.WP8Player){
				Application.OpenURL("http://studio.example/");
			}
		}else if(gameObject.name == "Mutton"){
			Debug.Log(gameObject.name);
			if(Application.platform == RuntimePlatform.IPhonePlayer){
				Application.OpenURL("https://itunes.apple.com/gb/app/mutton-for-punishment-3/id665827527?mt=8");
			}else if(Application.platform == RuntimePlatform.Android){
				
				AndroidGoogleAnalytics.instance.SendEvent("More Games Button ", "Mutton Clicked", "Android");
				Application.OpenURL("http://studio.example/");
			}else if(Application.platform == RuntimePlatform.WP8Player){
				Application.OpenURL("http://studio.example/");
			}
		}else if(gameObject.name == "Home"){
			Debug.Log(gameObject.name);
			Application.LoadLevel("MainMenu");
		}

	}



}
