/*
 * Checks engine-side scripts in a scene built by Setup.Start: the video button's Vungle calls, the
 * rotator's speed and the RSC texture cache. Output is captured by swapping Console.Out, where
 * Debug.Log and the ad classes write.
 */
using System.Collections.Generic;
using System.IO;
using CodeStage.AntiCheat.Examples;
using UnityEngine;
using Xunit;

public class EngineScriptTests
{
	[Fact]
	public void VideoButtonPlaysTheVungleAdBetweenItsHandlers ()
	{
		StringWriter log = new StringWriter ();
		System.Console.SetOut (log);
		Setup.Start ();
		Assert.Contains ("Vungle: init (android \"\", ios \"YOUR_VUNGLE_IOS_APP_ID\", windows \"\")\n", log.ToString ());

		Game.Click ("video");

		// The Start and End lines bracket the playAd line because its events fire within the call.
		Assert.Contains ("Vungle Start\nVungle: playAd (incentivized False, user \"\", orientation 6)\nVungle End\n", log.ToString ());
		PlayerLoop.NewScene ();
		// Destroyed objects compare equal to null, so the instance reads as null after NewScene.
		Assert.Null (VungleSupportMgr.GetInstance);
	}

	[Fact]
	public void RotatorTurnsAtItsSpeedInDegreesASecond ()
	{
		Setup.Start ();

		Game.Click ("wait 2");

		// "wait 2" runs 20 frames of 0.1 s, so 10 degrees means 5 degrees a second.
		Assert.Equal (10f, GameObject.Find ("Rotator").transform.eulerAngles.y, 3);
	}

	[Fact]
	public void TextureCacheGetsCopiesAndRemoves ()
	{
		Setup.Start ();

		Assert.Throws<KeyNotFoundException> (() => RSC.Get ("never loaded"));
		Texture copy = RSC.Instance ("1011", "banner", 0, 0, 0);
		Assert.Equal ("banner", copy.name);
		Assert.NotSame (RSC.Get ("1011"), copy);
		Assert.Equal ("1011", RSC.Get ("1011").name);
		// A name that was never loaded is passed over without an error, while the loaded one is
		// removed.
		RSC.Remove ("never loaded", "1011");
		Assert.Throws<KeyNotFoundException> (() => RSC.Get ("1011"));
	}
}
