using UnityEngine;

public class ButtonEvents : MonoBehaviour
{
	public void OpenPage ()
	{
	}
}
