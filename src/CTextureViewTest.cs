/*
 * Lays the map list out as rows under its own transform: ListRefresh walks ten sections in a fixed
 * order, the All names from DataManager and each genre's from CategoryAdd, putting a header row
 * and then one item row per map. Rows come from two pools that grow only when a layout needs more,
 * and each row used is moved to the end, so the shown rows sit last, in layout order. Rows left
 * over from a longer layout are hidden. Awake must find "-- DataManager --" with its CategoryAdd
 * before any refresh.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The map list on "Grid(TextureList)": a section for All and one for each genre, each headed by its name.
/// Rows are kept and reused when the list is laid out anew, so a clicked item outlives the refresh.
/// </summary>
public class CTextureViewTest : MonoBehaviour
{
	DataManager dataManager;
	CategoryAdd categoryAdd;

	List<GameObject> header_list = new List<GameObject> ();
	List<GameObject> item_list = new List<GameObject> ();
	/// <summary>
	/// How many pooled headers and items the current layout has used so far; reset at the start of
	/// each refresh.
	/// </summary>
	int headerCount;
	int itemCount;
	bool isLayingOut;

	void Awake ()
	{
		GameObject manager = GameObject.Find ("-- DataManager --");
		dataManager = manager.GetComponent<DataManager> ();
		categoryAdd = manager.GetComponent<CategoryAdd> ();
	}

	public void StartListView ()
	{
		ListRefresh ();
	}

	public void ListRefresh ()
	{
		// Each new item's ServerInfo.Awake calls StartListView while the layout is under way.
		if (isLayingOut)
			return;
		isLayingOut = true;
		headerCount = 0;
		itemCount = 0;

		// Each name list is read in step with its texture list, so the texture list needs at least
		// as many entries as there are names.
		AddSection (categoryAdd.all, dataManager.servername_list, categoryAdd.all_texturename_list);
		AddSection (categoryAdd.miniGame, categoryAdd.minigame_tag_list, categoryAdd.minigame_texturename_list);
		AddSection (categoryAdd.puzzle, categoryAdd.puzzle_tag_list, categoryAdd.puzzle_texturename_list);
		AddSection (categoryAdd.adventure, categoryAdd.adventure_tag_list, categoryAdd.adventure_texturename_list);
		AddSection (categoryAdd.creation, categoryAdd.creation_tag_list, categoryAdd.creation_texturename_list);
		AddSection (categoryAdd.survival, categoryAdd.survival_tag_list, categoryAdd.survival_texturename_list);
		AddSection (categoryAdd.parkour, categoryAdd.parkour_tag_list, categoryAdd.parkour_texturename_list);
		AddSection (categoryAdd.redstone, categoryAdd.redstone_tag_list, categoryAdd.redstone_texturename_list);
		AddSection (categoryAdd.pvp, categoryAdd.pvp_tag_list, categoryAdd.pvp_texturename_list);
		AddSection (categoryAdd.rollercoaster, categoryAdd.rollercoaster_tag_list, categoryAdd.rollercoaster_texturename_list);

		// For example, if the last layout used 12 items and this one uses 3, items 3 to 11 are
		// hidden.
		for (int i = itemCount; i < item_list.Count; i++)
			item_list [i].SetActive (false);
		isLayingOut = false;
	}

	void AddSection (string title, List<string> name_list, List<string> texturename_list)
	{
		if (headerCount == header_list.Count) {
			GameObject header = NewRow ("Label(Section)");
			header.AddComponent<UILabel> ();
			header_list.Add (header);
		}
		ShowRow (header_list [headerCount++]).GetComponent<UILabel> ().text = title;

		for (int i = 0; i < name_list.Count; i++) {
			if (itemCount == item_list.Count) {
				GameObject item = NewRow ("Item(Map)");
				item.AddComponent<ButtonImage> ();
				item.AddComponent<UITexture> ();
				GameObject label = new GameObject ("Label(Map)");
				label.transform.parent = item.transform;
				label.AddComponent<UILabel> ();
				label.AddComponent<ServerInfo> ();
				item_list.Add (item);
			}
			GameObject row = ShowRow (item_list [itemCount++]);
			// RSC.Get throws KeyNotFoundException for a texture name that was never cached.
			row.GetComponent<UITexture> ().mainTexture = RSC.Get (texturename_list [i]);
			row.transform.GetChild (0).GetComponent<UILabel> ().text = name_list [i];
		}
	}

	GameObject NewRow (string name)
	{
		GameObject row = new GameObject (name);
		row.transform.parent = transform;
		return row;
	}

	GameObject ShowRow (GameObject row)
	{
		row.SetActive (true);
		// Re-setting the parent removes the row and adds it back at the end, so unused rows drift
		// to the front.
		row.transform.SetAsLastSibling ();
		return row;
	}
}
