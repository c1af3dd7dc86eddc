// Stand-ins for the Android native plug-in. The ad service serves a blank ad that loads, shows and closes at once;
// analytics and dialogs are printed; billing always answers unpaid and grants nothing; the rate popup waits for
// the host to answer it as the user would.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidAdMobController
{
	public static readonly AndroidAdMobController instance = new AndroidAdMobController();
	readonly Dictionary<string, Action> listeners = new Dictionary<string, Action>();
	public bool IsInited;

	public void Init(string adUnitId) { IsInited = true; }

	public void SetInterstisialsUnitID(string adUnitId) { }

	public void addEventListener(string eventName, Action handler) { listeners[eventName] = handler; }

	public void LoadInterstitialAd() { Raise("on_interstitial_ad_loaded"); }

	public void ShowInterstitialAd()
	{
		Debug.Log("Ad: a blank interstitial is shown and closed");
		Raise("on_interstitial_ad_closed");
	}

	void Raise(string eventName)
	{
		Action handler;
		if (listeners.TryGetValue(eventName, out handler))
			handler();
	}
}

public class AndroidGoogleAnalytics
{
	public static readonly AndroidGoogleAnalytics instance = new AndroidGoogleAnalytics();
	public readonly List<string> sent = new List<string>();

	public void SendEvent(string category, string action, string label) { Send("Event: " + category + "/" + action + "/" + label); }

	public void SendView(string screen) { Send("View: " + screen); }

	void Send(string hit)
	{
		sent.Add(hit);
		Debug.Log("Analytics " + hit);
	}
}

public class AndroidMessage
{
	public static AndroidMessage Create(string title, string message)
	{
		Debug.Log("Message: " + title + " " + message);
		return new AndroidMessage();
	}
}

public class AndroidRateUsPopUp
{
	public static AndroidRateUsPopUp current;
	public event Action<AndroidDialogResult> OnComplete;

	public static AndroidRateUsPopUp Create(string title, string message, string url)
	{
		Debug.Log("Rate popup: " + title + " " + message + " " + url);
		current = new AndroidRateUsPopUp();
		return current;
	}

	// The user's answer, given by the host.
	public void Answer(AndroidDialogResult result)
	{
		current = null;
		OnComplete(result);
	}
}

public static class GameBillingManagerExample
{
	public static void init() { Debug.Log("Billing: connected"); }

	public static void purchase(string sku) { Debug.Log("Billing: " + sku + " not paid, nothing granted"); }
}
