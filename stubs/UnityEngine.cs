// Stand-in for the Unity engine (namespace UnityEngine): only the members that the scripts call, and the
// engine's player loop (PlayerLoop), with which the example loads a scene and runs its frames. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// As in the engine, an object of a scene that is gone compares equal to null.
		public static bool operator == (Object a, Object b) => ReferenceEquals (Live (a), Live (b));
		public static bool operator != (Object a, Object b) => !(a == b);
		static Object Live (Object o) => (object)o == null || o.destroyed ? null : o;
		public override bool Equals (object o) => ReferenceEquals (this, o);
		public override int GetHashCode () => base.GetHashCode ();

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			return (Object)original.MemberwiseClone ();
		}

		public static Object FindObjectOfType (Type type)
		{
			return GameObject.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components).FirstOrDefault (type.IsInstanceOfType);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			components.Add (transform);
			scene.Add (this);
		}

		public Transform transform { get; }
		public bool activeSelf { get; private set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		// Unlike the engine's, this finds inactive objects too.
		public static GameObject Find (string name) => scene.FirstOrDefault (g => g.name == name);

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			PlayerLoop.starting.Add (component);
			PlayerLoop.Call (component, "Awake");
			return component;
		}

		public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

		public void SetActive (bool value) => activeSelf = value;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent) {
				T component = t.GetComponent<T> ();
				if (component != null)
					return component;
			}
			return default;
		}
	}

	public class MonoBehaviour : Component
	{
		public void Invoke (string methodName, float time) => PlayerLoop.invokes.Add ((this, methodName, PlayerLoop.time + time));
	}

	public class Transform : Component
	{
		Transform parentTransform;
		List<Transform> children = new List<Transform> ();
		public Vector3 eulerAngles;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount => children.Count;
		public Transform GetChild (int index) => children [index];
		public void SetAsLastSibling () => parent = parent;
		public void Rotate (float xAngle, float yAngle, float zAngle) => eulerAngles = new Vector3 (eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { }
		// Nothing is drawn here, so the image is not decoded.
		public bool LoadImage (byte[] data) => data.Length > 0;
	}

	public class TextAsset : Object
	{
		public byte[] bytes { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Application
	{
		public static string persistentDataPath;
		public static string dataPath;
	}

	public static class Resources
	{
		// The project's Resources folder, set by the host.
		public static string folder;

		// The asset's name leaves out its file's last extension, so "x.db" is read from "x.db.bytes".
		public static Object Load (string path)
		{
			string asset = Path.Combine (folder, path);
			string file = Directory.GetFiles (Path.GetDirectoryName (asset)).FirstOrDefault (f => Path.ChangeExtension (f, null) == asset);
			return file == null ? null : new TextAsset { name = Path.GetFileName (path), bytes = File.ReadAllBytes (file) };
		}

		public static Object[] LoadAll (string path)
		{
			return Directory.GetFiles (Path.Combine (folder, path)).Where (f => f.EndsWith (".png") || f.EndsWith (".jpg"))
				.Select (f => new Texture { name = Path.GetFileNameWithoutExtension (f) }).ToArray ();
		}
	}

	public class WWW
	{
		// Reads "jar:file://PACKAGE!/ENTRY" as that entry of the zip archive PACKAGE, as the engine does on
		// Android; a missing entry gives no bytes. The read is done before the constructor returns.
		public WWW (string url)
		{
			string[] parts = url.Substring ("jar:file://".Length).Split ("!/");
			using ZipArchive package = ZipFile.OpenRead (parts [0]);
			using MemoryStream read = new MemoryStream ();
			package.GetEntry (parts [1])?.Open ().CopyTo (read);
			bytes = read.ToArray ();
		}

		public bool isDone => true;
		public byte[] bytes { get; }
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu (string menuName) { }
	}

	public class RangeAttribute : Attribute
	{
		public RangeAttribute (float min, float max) { }
	}

	/// <summary>
	/// The engine's part: the scene's objects, and the frames that run their Start, Update and Invoke calls.
	/// </summary>
	public static class PlayerLoop
	{
		internal static double time;
		internal static List<Component> starting = new List<Component> ();
		internal static List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)> ();

		public static IEnumerable<GameObject> Roots => GameObject.scene.Where (g => g.transform.parent == null);

		public static void NewScene ()
		{
			foreach (GameObject g in GameObject.scene) {
				g.destroyed = true;
				g.components.ForEach (c => c.destroyed = true);
			}
			GameObject.scene.Clear ();
			starting.Clear ();
			invokes.Clear ();
			time = 0;
		}

		// Start once for each new component, then Update, then the Invoke calls that are due.
		public static void Frame (float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			while (starting.Count > 0) {
				Component component = starting [0];
				starting.RemoveAt (0);
				Call (component, "Start");
			}
			foreach (Component component in GameObject.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components).ToList ())
				Call (component, "Update");
			foreach (var call in invokes.Where (i => i.due <= time).ToList ()) {
				invokes.Remove (call);
				if (call.target != null)
					Call (call.target, call.method);
			}
		}

		internal static void Call (object target, string method)
		{
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
				?.Invoke (target, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MonoBehaviour
	{
		public string text;
	}
}
