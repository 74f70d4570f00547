/*
 * Fills a detail page for the server whose name is the text of this object's UILabel. Awake looks
 * up the shared managers and labels by scene object names, subscribes BackToPage to a DataManager
 * event, and starts the texture list. MatchInfo stores the selected name in DataManager and takes
 * its object id and category from DataManager's parallel lists. It then sets the download buttons,
 * loads the banner, opens the page, opens the database and refreshes the texture list, and on
 * every fifth call it may schedule an interstitial ad.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.IO;

public class ServerInfo : MonoBehaviour
{
	public UITextList textList;
	public ButtonImage myButtonImage;
	DataManager dataManager;
	ButtonEvents buttonEvents;
	BookmarkManager bookmarkManager;
	SaveLoadManager saveLoadManager;
	CTextureViewTest textureViewTest;
	UITexture pageTexture;

	public string myServerName;
	public UILabel mySubject;
	public UILabel myName;
	public UILabel myCategory;

	void Awake()
	{
		myButtonImage = GetComponentInParent<ButtonImage>();
		dataManager = GameObject.Find ("-- DataManager --").GetComponent<DataManager> ();
		bookmarkManager = GameObject.Find ("-- BookmarkManager --").GetComponent < BookmarkManager> ();
		buttonEvents = GameObject.Find ("Panel(Page)").GetComponent<ButtonEvents> ();
		saveLoadManager = GameObject.Find ("-- SaveLoadManager --").GetComponent<SaveLoadManager> ();
		pageTexture = GameObject.Find ("Sprite(Page_Banner)").GetComponent<UITexture> ();
		textureViewTest = GameObject.Find ("Grid(TextureList)").GetComponent<CTextureViewTest> ();
		mySubject = GameObject.Find ("Label(Server)").GetComponent<UILabel> ();
		myName = GameObject.Find ("Label(Name)").GetComponent<UILabel> ();
		myCategory = GameObject.Find ("Label(Category)").GetComponent<UILabel> ();
		// The handler is added in each instance's Awake, so every ServerInfo reopens the page when
		// the event fires.
		DataManager.BackToPage += BackToPage;
		textureViewTest.StartListView ();
	}  
	
	public void MatchInfo ()
	{
		dataManager.clickCount++;

		// The counter lives in DataManager, so it counts selections across all instances: for
		// example, the 5th and 10th selections trigger.
		if(dataManager.clickCount % 5 == 0)
		{
			FreeLoadingPage();
		}

		myServerName = GetComponent<UILabel>().text;
		mySubject.text = myServerName;
		myName.text = myServerName;
		dataManager.selectCurrent = myServerName;

		// currentname_list and objectId_list are indexed in parallel, and with duplicate names the
		// last match wins.
		for (int i =0; i<dataManager.currentname_list.Count;i++)
		{
			if(dataManager.selectCurrent == dataManager.currentname_list[i])
				dataManager.selectObjectname = dataManager.objectId_list[i];
		}

		//서버리스트에서 현재 세션으로 네임이 교체되는 곳.
		for (int i =0; i<dataManager.servername_list.Count;i++)
		{
			if(myServerName == dataManager.servername_list[i])
			{
				mySubject.text = dataManager.servername_list[i];
				myName.text = "[b]Name[/b] \n" + dataManager.servername_list[i];
			}
		}

		for(int i =0; i<dataManager.currentname_list.Count;i++)
		{
			if(myServerName == dataManager.currentname_list[i])
			{
				myCategory.text = "[b]Catagory[/b] \n" + (dataManager.currentTypes_list[i]);
			}
		}

		CheckMapsDownload();
		bookmarkManager.CheckBookmarkList();
		LoadBannerImage (myServerName);
		OpenPage();
		dataManager.DatabaseOpen(dataManager.selectCurrent);

		textureViewTest.ListRefresh ();

	}

	void CheckMapsDownload()
	{
		// A saved key named after the server marks its map as downloaded, which swaps the download
		// button for the start button.
		if(ObscuredPrefs.HasKey(dataManager.selectCurrent))
		{
			dataManager.downloadBtn.SetActive(false);
			dataManager.startMapBtn.SetActive(true);
			dataManager.isMapDownloaded = true;
		}
		else
		{
			dataManager.downloadBtn.SetActive(true);
			dataManager.startMapBtn.SetActive(false);
			dataManager.isMapDownloaded = false;
		}
	}

	void FreeLoadingPage()
	{
		if(!ObscuredPrefs.HasKey("ALLP"))
		{
			// 정보 탐색 n회중 1회 전면광고를 노출시킴.
			dataManager.noTouchArea.SetActive(true);
			// The no-touch area blocks input during the 1.2 second delay, and
			// OnPlayAdmobInterstitial hides it again.
			Invoke("OnPlayAdmobInterstitial",1.2f);
		}
	}

	void OnPlayAdmobInterstitial()
	{
		if(dataManager.adName == "APPLOVIN")
		{
			AppLovin.ShowInterstitial();
		}
		else
		{
			dataManager.MobFoxInit();
			MobFox.showInterstitalAd();
		}
		dataManager.noTouchArea.SetActive(false);
	}

	public void OpenPage()
	{
		buttonEvents.OpenPage();
	}

	public void BackToPage()
	{
		buttonEvents.OpenPage();
	}

	void LoadBannerImage(string _name) // 파일에서 텍스처 로드하기.
	{
		// A banner file saved under the server name takes priority over the in-memory image_array.
		if(File.Exists(Application.persistentDataPath + "/" + _name))
		{
			saveLoadManager.LoadTextureFromFile(_name);
			pageTexture.mainTexture = saveLoadManager.loaded_texture;
		}
		else
		{
			GetMyImage(_name,pageTexture); 
		}
	}

	public void GetMyImage(string _name, UITexture _txr)
	{
		_txr.mainTexture = null;

		// The search stops at limitNum or the list length, whichever is smaller, so with limitNum
		// 10 a name at index 12 leaves the texture null.
		for (int i =0; i<dataManager.limitNum && i<dataManager.servername_list.Count;i++)
		{
			if(_name == dataManager.servername_list[i])
			{
				_txr.mainTexture = dataManager.image_array[i];
			}
		}
	}

}
