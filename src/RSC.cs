/*
 * Static texture cache keyed by asset name: Load fills it from a Resources subfolder, Get and
 * Instance look textures up, and Remove drops keys.
 */
using UnityEngine;
using System.Collections.Generic;

public class RSC
{
	private static Dictionary<string, Texture> _cache = new Dictionary<string, Texture>();
	public static void Load(string subfolder)
	{
		foreach(Texture t in Resources.LoadAll(subfolder))
		{
			// A later asset with the same name overwrites an earlier one.
			_cache[t.name] = t;
		}
	}
	public static Texture Get(string key)
	{
		// Throws KeyNotFoundException for a key never loaded or already removed.
		return _cache[key];
	}
	public static Texture Instance(string key, string name, float x, float y, float z)
	{
		Texture t = (Texture)GameObject.Instantiate(_cache[key], new Vector3(x,y,z), Quaternion.identity);
		t.name = name;
		return t;
	}
	public static void Remove(params string[] arg)
	{
		foreach(string key in arg)
		{
			_cache.Remove(key);
		}
	}
	
}
