// Stand-in for the anti-cheat toolkit's saved prefs, kept in memory. Nothing in the app sets a key: a purchase
// such as "ALLP" stays unpaid unless a test's own call saves it.
using System.Collections.Generic;

namespace CodeStage.AntiCheat.ObscuredTypes
{
	public static class ObscuredPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static bool HasKey (string key) => ints.ContainsKey (key);
		public static void SetInt (string key, int value) => ints [key] = value;
		public static void DeleteKey (string key) => ints.Remove (key);
	}
}
