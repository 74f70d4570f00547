// Stand-in for NGUI, the UI kit: the widgets that the scripts read and set. Nothing is drawn.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UITextList : MonoBehaviour { }
