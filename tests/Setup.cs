using System.IO;
using UnityEngine;
using Xunit;

// The engine's scene and the app's caches are static, as on a device: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

static class Setup
{
	// Starts the app as the example does, on a new persistentDataPath, and returns that path.
	public static string Start ()
	{
		string persistentDataPath = Directory.CreateTempSubdirectory ("maps-test").FullName;
		Game.Load (persistentDataPath);
		return persistentDataPath;
	}

	public static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();
}
