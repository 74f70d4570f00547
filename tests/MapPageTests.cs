/*
 * Checks the page that selecting a map opens: its labels, buttons, banner and bookmark, the ad
 * after the fifth selection, and the back click. ObscuredPrefs keeps its keys in a static
 * dictionary, so the tests delete each key they set.
 */
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class MapPageTests
{
	[Fact]
	public void SelectingAMapOpensItsPage ()
	{
		Setup.Start ();
		DataManager dataManager = Setup.Find<DataManager> ("-- DataManager --");

		Game.Click ("select Lost Temple Maze");

		Assert.Equal ("[b]Name[/b] \nLost Temple Maze", Setup.Find<UILabel> ("Label(Name)").text);
		Assert.Equal ("[b]Catagory[/b] \n[Puzzle]", Setup.Find<UILabel> ("Label(Category)").text);
		Assert.True (dataManager.downloadBtn.activeSelf);
		Assert.False (dataManager.startMapBtn.activeSelf);
		Assert.True (GameObject.Find ("Panel(Page)").activeSelf);
		Assert.Equal ("1021", Setup.Find<UITexture> ("Sprite(Page_Banner)").mainTexture.name);
		Assert.Equal ("102", dataManager.selectObjectname);
	}

	[Fact]
	public void PageShowsTheSavedKeyTheBannerFileAndTheBookmark ()
	{
		string persistentDataPath = Setup.Start ();
		DataManager dataManager = Setup.Find<DataManager> ("-- DataManager --");
		// A saved key for the map shows Start Map instead of Download, and a file named after the
		// map under persistentDataPath becomes the banner, under that name.
		ObscuredPrefs.SetInt ("Arena Duel", 1);
		File.WriteAllBytes (persistentDataPath + "/Arena Duel", new byte[] { 1 });
		Setup.Find<BookmarkManager> ("-- BookmarkManager --").bookmark_list.Add ("Arena Duel");

		Game.Click ("select Arena Duel");
		// Deleted right away so later tests in the same process do not find the key.
		ObscuredPrefs.DeleteKey ("Arena Duel");

		Assert.False (dataManager.downloadBtn.activeSelf);
		Assert.True (dataManager.startMapBtn.activeSelf);
		Assert.Equal ("Arena Duel", Setup.Find<UITexture> ("Sprite(Page_Banner)").mainTexture.name);
		Assert.True (GameObject.Find ("Sprite(Bookmark)").activeSelf);
		Game.Click ("select Dragon Valley");
		// Dragon Valley is not in the bookmark list, so the mark is hidden again.
		Assert.False (GameObject.Find ("Sprite(Bookmark)").activeSelf);
	}

	[Theory]
	[InlineData ("APPLOVIN", false, "AppLovin: ShowInterstitial\n")]
	[InlineData ("MOBFOX", false, "MobFox: init\nMobFox: showInterstitalAd\n")]
	[InlineData ("APPLOVIN", true, "")]
	public void FifthSelectionShowsTheAdAfterItsWaitUnlessPurchased (string adName, bool purchased, string ad)
	{
		Setup.Start ();
		DataManager dataManager = Setup.Find<DataManager> ("-- DataManager --");
		dataManager.adName = adName;
		if (purchased)
			ObscuredPrefs.SetInt ("ALLP", 1);
		StringWriter log = new StringWriter ();
		System.Console.SetOut (log);

		try {
			// Four selections show no ad; the fifth shows the no-touch area unless "ALLP" is set.
			for (int i = 0; i < 4; i++)
				Game.Click ("select Dragon Valley");
			Assert.False (dataManager.noTouchArea.activeSelf);
			Game.Click ("select Dragon Valley");
			Assert.Equal (!purchased, dataManager.noTouchArea.activeSelf);
			// One second in, nothing has been logged; the ad comes within the second wait, when
			// the no-touch area is hidden again.
			Game.Click ("wait 1");
			Assert.Equal ("", log.ToString ());
			Game.Click ("wait 1");
		} finally {
			// In finally so that a failed assertion still removes the key from the shared store.
			ObscuredPrefs.DeleteKey ("ALLP");
		}

		Assert.Equal (ad, log.ToString ());
		Assert.False (dataManager.noTouchArea.activeSelf);
	}

	[Fact]
	public void BackOpensThePage ()
	{
		Setup.Start ();

		// The back click raises DataManager.BackToPage; the test expects the page to be visible
		// after it.
		Game.Click ("back");

		Assert.True (GameObject.Find ("Panel(Page)").activeSelf);
	}
}
