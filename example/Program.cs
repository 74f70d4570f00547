// The start: plays the engine's part. It loads the scene, runs its frames and takes the user's clicks, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Text;
using CodeStage.AntiCheat.Examples;
using UnityEngine;
using UnityEngine.UI;

// The first argument, if any, names the persistentDataPath folder; without one a new, empty
// temporary folder is used, so nothing saved by an earlier run is seen.
Game.Load (args.Length > 0 ? args [0] : Directory.CreateTempSubdirectory ("maps").FullName);
Console.WriteLine (Game.Screen ());
// Reads one click per line until input ends or a line trims to "quit", and prints the screen again
// after every click, so the output shows the state each click left.
for (string line; (line = Console.ReadLine ()) != null && line.Trim () != "quit";) {
	Game.Click (line);
	Console.WriteLine (Game.Screen ());
}

/// <summary>
/// Holds one scene at a time in static fields: Load builds it and runs its first frame, Click
/// drives buttons and frames, and Screen renders the active objects as text; Click and Screen need
/// Load to have run first.
/// </summary>
public static class Game
{
	/// <summary>
	/// Seconds per frame for "wait": "wait 2" runs Math.Round(2 / 0.1) = 20 frames, while "wait
	/// 0.04" rounds to 0 and runs none.
	/// </summary>
	const float frameTime = 0.1f;
	const string clicks = "clicks: all, minigame, puzzle, adventure, creation, survival, parkour, redstone, pvp, rollercoaster, select NAME, back, video, wait SECONDS, quit";
	/// <summary>
	/// Maps each click word to the method its button calls; filled by Load.
	/// </summary>
	static Dictionary<string, Action> buttons;
	static DataManager dataManager;

	/// <summary>
	/// Builds the scene as the engine loads it, with the inspector's values, and runs its first frame.
	/// </summary>
	public static void Load (string persistentDataPath)
	{
		// Marks the previous scene's objects destroyed and drops its pending Start and Invoke
		// calls, so Load can run again in the same process.
		PlayerLoop.NewScene ();
		// CreateDirectory also returns a folder that already exists, so a given path may keep
		// files, such as a database copy, from an earlier run.
		Application.persistentDataPath = Directory.CreateDirectory (persistentDataPath).FullName;
		Application.dataPath = Package (Path.Combine (AppContext.BaseDirectory, "StreamingAssets"));
		Resources.folder = Path.Combine (AppContext.BaseDirectory, "Resources");

		// AddComponent runs Awake at once, so an object that an Awake looks up by name must
		// already exist: the DataManager object comes before BookmarkManager and the list, whose
		// Awake methods find it.
		GameObject manager = new GameObject ("-- DataManager --");
		dataManager = manager.AddComponent<DataManager> ();
		// Set before PlayerLoop.Frame(0) below, since DataManager.Start reads dbName and
		// currentLimitNum in that first frame.
		dataManager.dbName = "MapData";
		dataManager.currentLimitNum = 10;
		dataManager.limitNum = 10;
		dataManager.adName = "APPLOVIN";
		CategoryAdd categoryAdd = manager.AddComponent<CategoryAdd> ();
		BookmarkManager bookmarkManager = new GameObject ("-- BookmarkManager --").AddComponent<BookmarkManager> ();
		new GameObject ("-- SaveLoadManager --").AddComponent<SaveLoadManager> ();

		GameObject page = new GameObject ("Panel(Page)");
		page.AddComponent<ButtonEvents> ();
		Child (page, "Label(Server)").AddComponent<UILabel> ();
		Child (page, "Label(Name)").AddComponent<UILabel> ();
		Child (page, "Label(Category)").AddComponent<UILabel> ();
		Child (page, "Sprite(Page_Banner)").AddComponent<UITexture> ();
		// Given a label, Child adds a UILabel, so these buttons appear on the printed screen while
		// they are active.
		dataManager.downloadBtn = Child (page, "Button(Download)", "[Download]");
		dataManager.startMapBtn = Child (page, "Button(StartMap)", "[Start Map]");
		bookmarkManager.bookmarkMark = Child (page, "Sprite(Bookmark)", "[Bookmarked]");
		// The page and the no-touch area start hidden, and Screen skips them, children included,
		// until something activates them.
		page.SetActive (false);
		dataManager.listViewTest = new GameObject ("Grid(TextureList)").AddComponent<CTextureViewTest> ();
		dataManager.noTouchArea = Child (null, "Panel(NoTouch)", "(no-touch area: the ad is loading)");
		dataManager.noTouchArea.SetActive (false);

		new GameObject ("VungleSupportMgr").AddComponent<VungleSupportMgr> ();
		new GameObject ("Rotator").AddComponent<ActRotatorExample> ();
		GameObject createDB = new GameObject ("Text(CreateDB)");
		createDB.AddComponent<CreateDBScript> ().DebugText = createDB.AddComponent<Text> ();
		GameObject existingDB = new GameObject ("Text(ExistingDB)");
		existingDB.AddComponent<ExistingDBScript> ().DebugText = existingDB.AddComponent<Text> ();

		// "video" goes through a lambda so VungleSupportMgr.GetInstance is read at click time
		// rather than while Load builds the table.
		buttons = new Dictionary<string, Action> {
			["all"] = categoryAdd.AllTagAdd, ["minigame"] = categoryAdd.MinigameTagAdd, ["puzzle"] = categoryAdd.PuzzleTagAdd,
			["adventure"] = categoryAdd.AdventureTagAdd, ["creation"] = categoryAdd.CreationTagAdd, ["survival"] = categoryAdd.SurvivalTagAdd,
			["parkour"] = categoryAdd.ParkourTagAdd, ["redstone"] = categoryAdd.RedstoneTagAdd, ["pvp"] = categoryAdd.PvPTagAdd,
			["rollercoaster"] = categoryAdd.RollerCoasterTagAdd, ["back"] = dataManager.OnClickBack,
			["video"] = () => VungleSupportMgr.GetInstance.ShowVideoVangle (),
		};
		// The first frame runs Start on every component added above, in the order they were added,
		// then Update on the active ones.
		PlayerLoop.Frame (0);
	}

	public static void Click (string line)
	{
		// Splits at the first space only, so "select Lost Temple Maze" keeps the whole name as its
		// argument.
		string[] words = line.Trim ().Split (' ', 2);
		string argument = words.Length > 1 ? words [1].Trim () : "";
		// A "wait" whose number does not parse falls through to the button table and, like any
		// unknown word, prints the list of clicks.
		if (words [0] == "select")
			Select (argument);
		else if (words [0] == "wait" && float.TryParse (argument, CultureInfo.InvariantCulture, out float seconds))
			for (int frames = (int)Math.Round (seconds / frameTime); frames > 0; frames--)
				PlayerLoop.Frame (frameTime);
		else if (buttons.TryGetValue (words [0], out Action button))
			button ();
		else
			Console.WriteLine (clicks);
	}

	/// <summary>
	/// What the screen shows: the active objects' labels, texture names and texts, in scene order.
	/// </summary>
	public static string Screen ()
	{
		StringBuilder screen = new StringBuilder ();
		// Walks each root depth first, in creation order, indenting two spaces a level.
		foreach (GameObject root in PlayerLoop.Roots)
			Show (screen, root.transform, "");
		return screen.ToString ();
	}

	static void Show (StringBuilder screen, Transform shown, string indent)
	{
		GameObject g = shown.gameObject;
		// Returning here hides an inactive object's whole subtree, since its children are never
		// visited.
		if (!g.activeSelf)
			return;
		string label = g.GetComponent<UILabel> ()?.text;
		if (!string.IsNullOrEmpty (label))
			screen.AppendLine (indent + label.Replace ("\n", "\n" + indent));
		Texture texture = g.GetComponent<UITexture> ()?.mainTexture;
		if (texture != null)
			screen.AppendLine (indent + "[texture " + texture.name + "]");
		// The rotator's angle is printed with at most two decimals, such as "Rotator: Y angle 10".
		if (g.GetComponent<ActRotatorExample> () != null)
			screen.AppendLine (indent + g.name + ": Y angle " + shown.eulerAngles.y.ToString ("0.##", CultureInfo.InvariantCulture));
		string text = g.GetComponent<Text> ()?.text;
		if (!string.IsNullOrEmpty (text))
			screen.AppendLine (indent + g.name + ":" + text.Replace (Environment.NewLine, Environment.NewLine + indent + "  "));
		for (int i = 0; i < shown.childCount; i++)
			Show (screen, shown.GetChild (i), indent + "  ");
	}

	// Clicks the item of the first map in the list that has this name.
	static void Select (string name)
	{
		// Only the list's direct children are searched.
		Transform grid = dataManager.listViewTest.transform;
		for (int i = 0; i < grid.childCount; i++) {
			Transform row = grid.GetChild (i);
			// Header rows have no children and rows left hidden by the last layout are inactive,
			// so both are skipped; an item's first child holds its name label.
			if (row.gameObject.activeSelf && row.childCount > 0 && row.GetChild (0).GetComponent<UILabel> ().text == name) {
				// Does what a click on the item would, through the label's ServerInfo.
				row.GetChild (0).GetComponent<ServerInfo> ().MatchInfo ();
				return;
			}
		}
		Console.WriteLine ("No map named \"" + name + "\" is in the list.");
	}

	static GameObject Child (GameObject parent, string name, string label = null)
	{
		GameObject child = new GameObject (name);
		// With a null parent the object stays a root, as the no-touch area does.
		child.transform.parent = parent?.transform;
		if (label != null)
			child.AddComponent<UILabel> ().text = label;
		return child;
	}

	// The app package: on Android, StreamingAssets sits in the package's zip under assets/.
	static string Package (string streamingAssets)
	{
		// Every call makes a new temporary folder and zip; subfolders of StreamingAssets are not
		// copied.
		string package = Path.Combine (Directory.CreateTempSubdirectory ("package").FullName, "base.apk");
		using ZipArchive zip = ZipFile.Open (package, ZipArchiveMode.Create);
		foreach (string file in Directory.GetFiles (streamingAssets))
			zip.CreateEntryFromFile (file, "assets/" + Path.GetFileName (file));
		return package;
	}
}
