// Stand-in for the Unity engine: the player's loop, time, input, scene loading, the application and
// PlayerPrefs. Engine is the one class here that is not Unity's API: it holds what Unity keeps inside
// its player, and the host registers its scene builders with it and runs its frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		// The scene builders by build index.
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action> ();
		public static bool QuitRequested { get; internal set; }
		public static IEnumerable<GameObject> Objects => objects;
		public static string PrefsFile => PlayerPrefs.path;

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)> ();
		internal static readonly HashSet<Object> removals = new HashSet<Object> (), kept = new HashSet<Object> ();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		internal static int? levelToLoad;
		internal static int loadedLevel;

		// The key is down during the next frame.
		public static void KeyDown (KeyCode key) => keys.Add (key);

		public static void Frame ()
		{
			Time.time += Time.deltaTime;
			foreach (var script in Scripts ())
				if (!script.started && Running (script)) {
					script.started = true;
					script.Message ("Start");
				}
			foreach (var script in Scripts ())
				if (script.started && Running (script))
					script.Message ("Update");
			foreach (var due in invokes.Where (i => i.due <= Time.time).ToList ()) {
				invokes.Remove (due);
				due.target.Message (due.method);
			}
			keys.Clear ();
			foreach (var removed in removals)
				Remove (removed as GameObject ?? ((Component)removed).gameObject);
			removals.Clear ();
			if (levelToLoad is int level) {
				levelToLoad = null;
				foreach (var root in objects.Where (o => o.transform.parent == null && !kept.Contains (o)).ToList ())
					Remove (root);
				loadedLevel = level;
				var before = objects.Count;
				Scenes[level] ();
				Awake (objects.Skip (before).ToList ());
			}
		}

		static List<MonoBehaviour> Scripts () => objects.SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();

		static bool Running (MonoBehaviour script) => script.enabled && script.gameObject.activeInHierarchy && !script.gameObject.destroyed;

		internal static void Awake (IEnumerable<GameObject> created)
		{
			foreach (var script in created.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<MonoBehaviour> ()))
				if (!script.awoken) {
					script.awoken = true;
					script.Message ("Awake");
				}
		}

		static void Remove (GameObject gameObject)
		{
			gameObject.transform.parent = null;
			foreach (var o in gameObject.Tree ().ToList ()) {
				objects.Remove (o);
				o.destroyed = true;
				o.components.ForEach (c => c.destroyed = true);
				invokes.RemoveAll (i => i.target.gameObject == o);
			}
		}

		// Clears all of the engine's state, as a new start of the player would; PlayerPrefs are read
		// from their file again at their next use.
		public static void Reset ()
		{
			Scenes.Clear ();
			objects.Clear ();
			invokes.Clear ();
			removals.Clear ();
			kept.Clear ();
			keys.Clear ();
			levelToLoad = null;
			loadedLevel = 0;
			QuitRequested = false;
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			PlayerPrefs.values = null;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float deltaTime => 0.02f * timeScale;
	}

	public enum KeyCode { Escape, F12 }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key) => Engine.keys.Contains (key);
	}

	public static class Debug
	{
		// A player writes its log to a file, so standard output keeps what a player sees and hears.
		public static void Log (object message) => Console.Error.WriteLine (message);
	}

	public static class Application
	{
		public static string identifier => "com.example.bike.stunts.racing.simulator.tricky.master.game";
		public static int loadedLevel => Engine.loadedLevel;

		// The switch happens at the end of the current frame.
		public static void LoadLevel (int index) => Engine.levelToLoad = index;

		public static void OpenURL (string url) => Console.WriteLine ("OpenURL " + url);

		public static void Quit ()
		{
			Console.WriteLine ("Quit");
			Engine.QuitRequested = true;
		}

		// The renderer is not rebuilt: the screenshot is a blank placeholder file.
		public static void CaptureScreenshot (string filename, int superSize)
		{
			File.WriteAllBytes (filename, Array.Empty<byte> ());
			Console.WriteLine ("CaptureScreenshot " + filename + " superSize " + superSize);
		}
	}

	// Kept as key=value lines in a plain text file, read at first use and written at each change.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> values;
		internal static string path => Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE") ?? "PlayerPrefs.txt";

		static Dictionary<string, int> Values => values ??= File.Exists (path)
			? File.ReadAllLines (path).Select (l => l.Split ('=')).ToDictionary (p => p[0], p => int.Parse (p[1]))
			: new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0) => Values.TryGetValue (key, out var value) ? value : defaultValue;

		public static void SetInt (string key, int value)
		{
			Values[key] = value;
			Save ();
		}

		public static void DeleteAll ()
		{
			Values.Clear ();
			Save ();
		}

		static void Save () => File.WriteAllLines (path, values.Select (p => p.Key + "=" + p.Value));
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene () => new Scene { buildIndex = Engine.loadedLevel };
	}
}
