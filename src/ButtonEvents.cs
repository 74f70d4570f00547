using UnityEngine;

/// <summary>
/// On "Panel(Page)", the map page, which starts hidden.
/// </summary>
public class ButtonEvents : MonoBehaviour
{
	public void OpenPage ()
	{
		gameObject.SetActive (true);
	}
}
