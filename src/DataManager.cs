using UnityEngine;
using System.Collections.Generic;

public class DataManager : MonoBehaviour
{
	public static event System.Action BackToPage;

	public string dbName;
	public string thumbnailFolder = "Thumbnails";
	public int currentLimitNum;
	public int limitNum;
	public string adName;

	public int clickCount;
	public string selectCurrent;
	public string selectObjectname;
	public bool isMapDownloaded;

	public GameObject downloadBtn;
	public GameObject startMapBtn;
	public GameObject noTouchArea;
	public CTextureViewTest listViewTest;
	public Texture[] image_array;

	public List<string> servername_list = new List<string> ();
	public List<string> type_list = new List<string> ();
	public List<string> imagename_list = new List<string> ();
	public List<string> currentname_list = new List<string> ();
	public List<string> objectId_list = new List<string> ();
	public List<string> currentTypes_list = new List<string> ();

	void Start ()
	{
		// The thumbnails are cached first, since AllData reads them through RSC.Get.
		RSC.Load (thumbnailFolder);
		GetComponent<CategoryAdd> ().AllData ();
		DatabaseOpen (selectCurrent);
	}

	/// <summary>
	/// Reads the first currentLimitNum maps of the copied database into the lists that the map page and the
	/// genre tabs read. The name is not used to narrow the query.
	/// </summary>
	public void DatabaseOpen (string _name)
	{
		SqliteDatabase sqlDB = new SqliteDatabase ();
		sqlDB.Open (Application.persistentDataPath + "/" + dbName + ".db");
		DataTable _data = sqlDB.ExecuteQuery ("select * from ZMAPDATA");
		sqlDB.Close ();

		currentname_list.Clear ();
		objectId_list.Clear ();
		currentTypes_list.Clear ();
		imagename_list.Clear ();

		for (int i = 0; i < _data.Rows.Count && i < currentLimitNum; ++i) {
			DataRow row = _data.Rows [i];

			currentname_list.Add (row ["ZMAP_TITLE"].ToString ().Replace ("_", " "));
			objectId_list.Add (row ["ZOBJECTID"].ToString ());
			currentTypes_list.Add (row ["ZCATEGORY"].ToString ());
			imagename_list.Add (row ["ZOBJECTID"].ToString () + "1");
		}
	}

	public void MobFoxInit ()
	{
		MobFox.init ();
	}

	// The page's back button.
	public void OnClickBack ()
	{
		if (BackToPage != null)
			BackToPage ();
	}
}
