/*
 * Starts the video ad plugin with the per-platform app ids on Start and logs when an ad starts and
 * ends. GetInstance searches the scene once and caches the component, and it returns null while
 * none exists.
 */
using UnityEngine;

public class VungleSupportMgr : MonoBehaviour {

	private static VungleSupportMgr instance;

	public string Android_String = string.Empty;
	public string IOS_String = "YOUR_VUNGLE_IOS_APP_ID";
	
	public static VungleSupportMgr GetInstance
	{
		get 
		{
			if(instance == null) 
			{ 
				instance = FindObjectOfType(typeof(VungleSupportMgr)) as VungleSupportMgr; 
				if(instance == null) 
				{ 
					Debug.Log("Nothing"); 
					return null;
				} 
			} 
			return instance;
		}
	}


	// Use this for initialization
	void Start () {

		Vungle.init (Android_String, IOS_String, "");
		Vungle.adStartEvent += onAdStartEvent;
		Vungle.adEndEvent += onAdEndEvent;

	}

	void onAdStartEvent()
	{
		Debug.Log ("Vungle Start");
	}

	void onAdEndEvent()
	{
		Debug.Log ("Vungle End");
	}

	public void ShowVideoVangle()
	{
		Vungle.playAd (false, "", 6);
	}

}
