/*
 * One script serves several store buttons and picks its behavior from its GameObject's name.
 * Bracket buttons show a label saved in PlayerPrefs and start a purchase through
 * GameBillingManagerExample, while the WatchAd button asks for an interstitial ad. Awake sets up
 * billing and, on first use, the AndroidAdMobController with its ad listeners. A loaded ad is
 * shown at once, and closing it grants five lives.
 */
using UnityEngine;


public class BuyItemButton : MonoBehaviour {

	public dfLabel label;

	void Awake(){
		GameBillingManagerExample.init();

		// The IsInited check means a later button skips this block, so the ad controller is not
		// initialized again and the listeners are not registered a second time.
		if(!AndroidAdMobController.instance.IsInited) {
			AndroidAdMobController.instance.Init("YOUR_ADMOB_UNIT_ID");
			AndroidAdMobController.instance.SetInterstisialsUnitID("YOUR_ADMOB_UNIT_ID");
			
			
			//Events
			AndroidAdMobController.instance.addEventListener("on_interstitial_ad_loaded",OnInterstisialsLoaded);
			AndroidAdMobController.instance.addEventListener("on_interstitial_ad_closed",OnInterStitialClosed);
			AndroidAdMobController.instance.addEventListener("on_interstitial_ad_failed_loading",OnInterstitialFailed);
		}
	}
	// Use this for initialization
	void Start () {
		switch(gameObject.name){
		case "Bracket1":
			label.Text = PlayerPrefs.GetString("BallBracket1");
			break;
		case "Bracket2":
			label.Text = PlayerPrefs.GetString("BallBracket2");
			break;
		case "Bracket3":
			label.Text = PlayerPrefs.GetString("BallBracket3");
			break;
		// The object named Bracket5 reads the BallBracket4 key, and OnClick matches it to the
		// fourth product ID.
		case "Bracket5":
			label.Text = PlayerPrefs.GetString("BallBracket4");
			break;
		}
	}
	void OnInterstitialFailed(){

	}
	void OnInterstisialsLoaded(){
		AndroidAdMobController.instance.ShowInterstitialAd();
		
	}
	void OnInterStitialClosed() {
		AndroidMessage.Create("Ad Watched!", "You have earned 5x Dough Balls");
		// A missing Lives key reads as 0, so the first reward stores 5.
		PlayerPrefs.SetInt("Lives", PlayerPrefs.GetInt("Lives") + 5);
			
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		switch(gameObject.name){
		case "Bracket1":
			GameBillingManagerExample.purchase("ball.bracket.01");
			break;
		case "Bracket2":
			GameBillingManagerExample.purchase("ball.bracket.2");
			break;
		case "Bracket3":
			GameBillingManagerExample.purchase("ball.bracket.3");
			break;
		case "Bracket5":
			GameBillingManagerExample.purchase("ball.bracket.4");
			break;
		case "RestorePurchases":
			Debug.Log("Clicked Restore Purchase");
			break;
		case "WatchAd":
			AndroidGoogleAnalytics.instance.SendEvent("WatchAd Clicked", Application.loadedLevelName, "Watched");
			AndroidAdMobController.instance.LoadInterstitialAd();
			Debug.Log("Ad Clicked");

			break;
		}
	}
}
