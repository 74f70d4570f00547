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

	// Starts the app on a persistentDataPath that already holds a copy of the bundled map database, changed by this SQL.
	public static void StartOnCopy (string sql, params object[] args)
	{
		string persistentDataPath = Directory.CreateTempSubdirectory ("maps-test").FullName;
		File.Copy (Path.Combine (System.AppContext.BaseDirectory, "Resources/MapData.db.bytes"), persistentDataPath + "/MapData.db");
		using (SQLite.SQLiteConnection copy = new SQLite.SQLiteConnection (persistentDataPath + "/MapData.db"))
			copy.Execute (sql, args);
		Game.Load (persistentDataPath);
	}

	public static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();
}
