/*
 * Loads map rows from a local SQLite file into the shared DataManager and builds per-category
 * lists of map titles and thumbnail names for a list view. AllData copies the bundled database to
 * persistent storage on first run, reads up to currentLimitNum rows into parallel title and
 * category lists, fetches thumbnails from the RSC texture cache and then starts the list view.
 * Each category method scans the category list, copies the title and image name at every matching
 * index into its own pair of lists, and then refreshes the view.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.IO;

public class CategoryAdd : MonoBehaviour
{
	/// <summary>
	/// Found by object name in Awake; every other method dereferences it, so the scene needs an
	/// object named exactly "-- DataManager --" with a DataManager component, or Awake itself
	/// throws on the null result of Find.
	/// </summary>
	private DataManager dataManager;
	private DataTable _data;

	/// <summary>
	/// Inspector-editable labels; the filter methods below match their own bracketed literals such
	/// as "[Minigame]", not these fields.
	/// </summary>
	public string all = "All";
	public string miniGame = "Minigame";
	public string puzzle = "Puzzle";
	public string adventure = "Adventure";
	public string creation = "Creation";
	public string survival = "Survival";
	public string parkour = "Parkour";
	public string redstone = "Redstone";
	public string pvp = "PvP";
	public string rollercoaster = "Roller Coaster";

	/// <summary>
	/// Each category keeps a title list and a texture-name list filled together, so index i of both
	/// refers to the same map.
	/// </summary>
	public List<string> minigame_tag_list = new List<string> ();
	public List<string> puzzle_tag_list = new List<string> ();
	public List<string> adventure_tag_list = new List<string> ();
	public List<string> creation_tag_list = new List<string> ();
	public List<string> survival_tag_list = new List<string> ();
	public List<string> parkour_tag_list = new List<string> ();
	public List<string> redstone_tag_list = new List<string> ();
	public List<string> pvp_tag_list = new List<string> ();
	public List<string> rollercoaster_tag_list = new List<string> ();
	public List<string> all_texturename_list = new List<string> ();
	public List<string> minigame_texturename_list = new List<string> ();
	public List<string> puzzle_texturename_list = new List<string> ();
	public List<string> adventure_texturename_list = new List<string> ();
	public List<string> creation_texturename_list = new List<string> ();
	public List<string> survival_texturename_list = new List<string> ();
	public List<string> parkour_texturename_list = new List<string> ();
	public List<string> redstone_texturename_list = new List<string> ();
	public List<string> pvp_texturename_list = new List<string> ();
	public List<string> rollercoaster_texturename_list = new List<string> ();
	
	public List<string> allCategory_copy_list = new List<string> ();

	void Awake ()
	{
		dataManager = GameObject.Find ("-- DataManager --").GetComponent<DataManager> ();
	}

	public void AllData ()
	{
		// For example, a dbName of "maps" gives persistentDataPath + "/maps.db".
		string filepath = Application.persistentDataPath + "/" + dataManager.dbName + ".db";
		
		// The bundled copy is written only when no file exists yet, so a database already on the
		// device is kept as is on later runs.
		if (!File.Exists (filepath)) {
			TextAsset textAsset = (TextAsset)Resources.Load (dataManager.dbName + ".db");
			File.WriteAllBytes (filepath, textAsset.bytes);
			
			textAsset = null;
		}
		
		SqliteDatabase sqlDB = new SqliteDatabase ();
		sqlDB.Open (filepath);
		
		// The limit is appended as text, so a currentLimitNum of 20 yields "... LIMIT 20" and at
		// most 20 rows.
		_data = sqlDB.ExecuteQuery ("select * from ZMAPDATA LIMIT " + dataManager.currentLimitNum);
		
		sqlDB.Close ();
		
		// Cleared first so that calling AllData again replaces the lists instead of appending
		// duplicate rows.
		dataManager.servername_list.Clear ();
		dataManager.type_list.Clear ();
		all_texturename_list.Clear ();
		
		for (int i = 0; i < _data.Rows.Count; ++i) {
			DataRow row = _data.Rows [i];

			// Underscores in titles become spaces, so "Sky_Race" is shown as "Sky Race".
			dataManager.servername_list.Add (row ["ZMAP_TITLE"].ToString ().Replace ("_", " "));
			// The category is stored verbatim, and the filter methods compare it with exact,
			// case-sensitive string equality.
			dataManager.type_list.Add (row ["ZCATEGORY"].ToString ());
			
			// The thumbnail key is the object id followed by "1", so an id of 42 becomes "421".
			all_texturename_list.Add (row ["ZOBJECTID"].ToString () + "1");
		}
	
		// The array is sized by currentLimitNum rather than by the rows returned; a slot is filled
		// for each entry of all_texturename_list, filled above.
		dataManager.image_array = new Texture[dataManager.currentLimitNum];
		
		// RSC.Get indexes a Dictionary, so every key must already be loaded through RSC.Load or
		// this throws KeyNotFoundException.
		for (int j = 0; j < all_texturename_list.Count; j++) {
			dataManager.image_array [j] = RSC.Get (all_texturename_list [j]);
		}
		
		// Started only after titles, categories and image_array are filled, so the view reads
		// complete data.
		dataManager.listViewTest.StartListView ();
	}

	/// <summary>
	/// Replaces the object-id keys that AllData put in all_texturename_list with the contents of
	/// imagename_list; unlike the category methods it does not refresh the view.
	/// </summary>
	public void AllTagAdd ()
	{
		all_texturename_list.Clear ();

		for (int index = 0; index < dataManager.imagename_list.Count; index++) {
			all_texturename_list.Add (dataManager.imagename_list [index]);
		}
	}

	/// <summary>
	/// Rebuilds both lists from scratch, so repeated calls give the same result; an empty type_list
	/// leaves them empty but still refreshes. imagename_list must be at least as long as type_list
	/// wherever a match occurs, or the lookup throws.
	/// </summary>
	public void MinigameTagAdd ()
	{
		minigame_tag_list.Clear ();
		minigame_texturename_list.Clear ();
		
		// type_list, servername_list and imagename_list each hold one entry for each of the first
		// currentLimitNum maps, so one index refers to the same map in each of them.
		for (int index = 0; index < dataManager.type_list.Count; index++) {
			if (dataManager.type_list [index] == "[Minigame]") {
				minigame_tag_list.Add (dataManager.servername_list [index]);
				minigame_texturename_list.Add (dataManager.imagename_list [index]);
			}
		}
		
		// Refresh runs after both lists are rebuilt so the view never sees a half-filled category.
		dataManager.listViewTest.ListRefresh ();
	}
	
	/// <summary>
	/// Same pattern as MinigameTagAdd, matching "[Puzzle]".
	/// </summary>
	public void PuzzleTagAdd ()
	{
		puzzle_tag_list.Clear ();
		puzzle_texturename_list.Clear ();
		
		for (int index = 0; index < dataManager.type_list.Count; index++) {
			if (dataManager.type_list [index] == "[Puzzle]") {
				puzzle_tag_list.Add (dataManager.servername_list [index]);
				puzzle_texturename_list.Add (dataManager.imagename_list [index]);
			}
		}
		
		dataManager.listViewTest.ListRefresh ();
	}
	
	public void AdventureTagAdd ()
	{
		adventure_tag_list.Clear ();
		adventure_texturename_list.Clear ();
		
		for (int index = 0; index < dataManager.type_list.Count; index++) {
			if (dataManager.type_list [index] == "[Adventure]") {
				adventure_tag_list.Add (dataManager.servername_list [index]);
				adventure_texturename_list.Add (dataManager.imagename_list [index]);
			}
		}
		
		dataManager.listViewTest.ListRefresh ();
	}
	
	public void CreationTagAdd ()
	{
		creation_tag_list.Clear ();
		creation_texturename_list.Clear ();
		
		for (int index = 0; index < dataManager.type_list.Count; index++) {
			if (dataManager.type_list [index] == "[Creation]") {
				creation_tag_list.Add (dataManager.servername_list [index]);
				creation_texturename_list.Add (dataManager.imagename_list [index]);
			}
		}
		
		dataManager.listViewTest.ListRefresh ();
	}
	
	/// <summary>
	/// Same pattern, matching "[Survival]".
	/// </summary>
	public void SurvivalTagAdd ()
	{
		survival_tag_list.Clear ();
		survival_texturename_list.Clear ();
		
		for (int index = 0; index < dataManager.type_list.Count; index++) {
			if (dataManager.type_list [index] == "[Survival]") {
				survival_tag_list.Add (dataManager.servername_list [index]);
				survival_texturename_list.Add (dataManager.imagename_list [index]);
			}
		}
		
		dataManager.listViewTest.ListRefresh ();
	}
	
	public void ParkourTagAdd ()
	{
		parkour_tag_list.Clear ();
		parkour_texturename_list.Clear ();
		
		for (int index = 0; index < dataManager.type_list.Count; index++) {
			if (dataManager.type_list [index] == "[Parkour]") {
				parkour_tag_list.Add (dataManager.servername_list [index]);
				parkour_texturename_list.Add (dataManager.imagename_list [index]);
			}
		}
		
		dataManager.listViewTest.ListRefresh ();
	}
	
	public void RedstoneTagAdd ()
	{
		redstone_tag_list.Clear ();
		redstone_texturename_list.Clear ();
		
		for (int index = 0; index < dataManager.type_list.Count; index++) {
			if (dataManager.type_list [index] == "[Redstone]") {
				redstone_tag_list.Add (dataManager.servername_list [index]);
				redstone_texturename_list.Add (dataManager.imagename_list [index]);
			}
		}
		
		dataManager.listViewTest.ListRefresh ();
	}

	public void PvPTagAdd ()
	{
		pvp_tag_list.Clear ();
		pvp_texturename_list.Clear ();

		for (int index = 0; index < dataManager.type_list.Count; index++) {
			if (dataManager.type_list [index] == "[PvP]") {
				pvp_tag_list.Add (dataManager.servername_list [index]);
				pvp_texturename_list.Add (dataManager.imagename_list [index]);
			}
		}

		dataManager.listViewTest.ListRefresh ();
	}

	/// <summary>
	/// Only titles have underscores replaced, so the stored category must itself contain the space
	/// in "[Roller Coaster]" to match.
	/// </summary>
	public void RollerCoasterTagAdd ()
	{
		rollercoaster_tag_list.Clear ();
		rollercoaster_texturename_list.Clear ();

		for (int index = 0; index < dataManager.type_list.Count; index++) {
			if (dataManager.type_list [index] == "[Roller Coaster]") {
				rollercoaster_tag_list.Add (dataManager.servername_list [index]);
				rollercoaster_texturename_list.Add (dataManager.imagename_list [index]);
			}
		}

		dataManager.listViewTest.ListRefresh ();
	}
}
