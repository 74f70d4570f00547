using UnityEngine;

public class BookmarkManager : MonoBehaviour
{
	public void CheckBookmarkList ()
	{
	}
}
