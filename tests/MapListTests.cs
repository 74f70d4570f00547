/*
 * Checks the map list that the first frame builds from the database copy: which maps and
 * thumbnails each section shows, that a copy already on the device is kept, and how the genre tabs
 * fill their lists. The StartOnCopy tests pass an SQL statement and its arguments for that copy.
 */
using System.IO;
using System.Linq;
using Xunit;

public class MapListTests
{
	[Fact]
	public void StartListsTheFirstMapsWithTheirThumbnails ()
	{
		string persistentDataPath = Setup.Start ();

		string screen = Game.Screen ();
		// Thumbnail keys are the object id plus "1", so map 101 shows texture 1011.
		Assert.StartsWith ("  All\n  [texture 1011]\n    Sky Block Race\n  [texture 1021]\n    Lost Temple Maze\n", screen);
		Assert.Contains ("  [texture 1101]\n    Spleef Party\n  Minigame\n", screen);
		// Only the first ten rows are read, as currentLimitNum is 10, and this map is not among
		// them.
		Assert.DoesNotContain ("Desert Outpost", screen);
		Assert.True (File.Exists (persistentDataPath + "/MapData.db"));
	}

	[Fact]
	public void StartKeepsTheCopyAlreadyOnTheDevice ()
	{
		Setup.StartOnCopy ("update ZMAPDATA set ZMAP_TITLE = ? where ZOBJECTID = ?", "Kept_Copy", 101);

		// Underscores in titles become spaces, so "Kept_Copy" shows as "Kept Copy".
		Assert.StartsWith ("  All\n  [texture 1011]\n    Kept Copy\n", Game.Screen ());
	}

	[Fact]
	public void TabsAndPageWorkWithFewerMapsThanTheLimit ()
	{
		// Keeps only maps 101 to 103, fewer than the limit of ten.
		Setup.StartOnCopy ("delete from ZMAPDATA where ZOBJECTID > ?", 103);

		Game.Click ("minigame");
		Game.Click ("all");
		Game.Click ("select Dragon Valley");

		Assert.Contains ("  Minigame\n  [texture 1011]\n    Sky Block Race\n  Puzzle\n", Game.Screen ());
		// Dragon Valley is map 103, so its banner is texture 1031.
		Assert.Equal ("1031", Setup.Find<UITexture> ("Sprite(Page_Banner)").mainTexture.name);
	}

	[Fact]
	public void AllTabTakesTheThumbnailKeysOfTheFirstMaps ()
	{
		Setup.Start ();
		CategoryAdd categoryAdd = Setup.Find<CategoryAdd> ("-- DataManager --");
		categoryAdd.all_texturename_list.Clear ();

		Game.Click ("all");

		// Ten maps, ids 101 to 110, give keys "1011" through "1101".
		Assert.Equal (Enumerable.Range (101, 10).Select (id => id + "1"), categoryAdd.all_texturename_list);
	}

	[Fact]
	public void EachGenreTabHoldsExactlyItsMaps ()
	{
		Setup.Start ();
		CategoryAdd categoryAdd = Setup.Find<CategoryAdd> ("-- DataManager --");
		// "Spleef Party", the second Minigame map, stored without brackets, matches no tab.
		Setup.Find<DataManager> ("-- DataManager --").type_list [9] = "Minigame";
		var tabs = new (string click, System.Collections.Generic.List<string> tag_list, string map) [] {
			("minigame", categoryAdd.minigame_tag_list, "Sky Block Race"),
			("puzzle", categoryAdd.puzzle_tag_list, "Lost Temple Maze"),
			("adventure", categoryAdd.adventure_tag_list, "Dragon Valley"),
			("creation", categoryAdd.creation_tag_list, "Floating Castle"),
			("survival", categoryAdd.survival_tag_list, "Frozen Island"),
			("parkour", categoryAdd.parkour_tag_list, "Lava Jump Run"),
			("redstone", categoryAdd.redstone_tag_list, "Piston Door Lab"),
			("pvp", categoryAdd.pvp_tag_list, "Arena Duel"),
			("rollercoaster", categoryAdd.rollercoaster_tag_list, "Loop Mountain Ride"),
		};

		foreach (var tab in tabs) {
			Game.Click (tab.click);
			Assert.Equal (new[] { tab.map }, tab.tag_list);
		}
		// The tab's texture list follows its names: Loop Mountain Ride is map 109, key 1091.
		Assert.Equal (new[] { "1091" }, categoryAdd.rollercoaster_texturename_list);
		Assert.Contains ("  Roller Coaster\n  [texture 1091]\n    Loop Mountain Ride\n", Game.Screen ());
	}
}
