using UnityEngine;

public class SaveLoadManager : MonoBehaviour
{
	public Texture2D loaded_texture;

	public void LoadTextureFromFile (string _name)
	{
	}
}
