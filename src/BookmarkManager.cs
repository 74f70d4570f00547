using UnityEngine;
using System.Collections.Generic;

public class BookmarkManager : MonoBehaviour
{
	public GameObject bookmarkMark;
	public List<string> bookmark_list = new List<string> ();
	DataManager dataManager;

	void Awake ()
	{
		dataManager = GameObject.Find ("-- DataManager --").GetComponent<DataManager> ();
	}

	/// <summary>
	/// Shows the page's bookmark mark only when the selected map is bookmarked.
	/// </summary>
	public void CheckBookmarkList ()
	{
		bookmarkMark.SetActive (bookmark_list.Contains (dataManager.selectCurrent));
	}
}
