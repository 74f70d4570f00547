// Stand-ins for the ad SDKs (Vungle, AppLovin, MobFox): each reports its calls through Debug.Log and shows no ad.
using System;
using UnityEngine;

public static class Vungle
{
	public static event Action adStartEvent;
	public static event Action adEndEvent;

	public static void init (string androidAppId, string iosAppId, string windowsAppId)
	{
		Debug.Log ("Vungle: init (android \"" + androidAppId + "\", ios \"" + iosAppId + "\", windows \"" + windowsAppId + "\")");
	}

	public static void playAd (bool incentivized, string user, int orientation)
	{
		adStartEvent?.Invoke ();
		Debug.Log ("Vungle: playAd (incentivized " + incentivized + ", user \"" + user + "\", orientation " + orientation + ")");
		adEndEvent?.Invoke ();
	}
}

public static class AppLovin
{
	public static void ShowInterstitial () => Debug.Log ("AppLovin: ShowInterstitial");
}

public static class MobFox
{
	public static void init () => Debug.Log ("MobFox: init");
	public static void showInterstitalAd () => Debug.Log ("MobFox: showInterstitalAd");
}
