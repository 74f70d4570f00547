using UnityEngine;
using System.IO;

public class SaveLoadManager : MonoBehaviour
{
	public Texture2D loaded_texture;

	/// <summary>
	/// Reads the file of this name under persistentDataPath into loaded_texture, named after it.
	/// </summary>
	public void LoadTextureFromFile (string _name)
	{
		loaded_texture = new Texture2D (2, 2);
		loaded_texture.LoadImage (File.ReadAllBytes (Application.persistentDataPath + "/" + _name));
		loaded_texture.name = _name;
	}
}
