// The host: it does the part of Unity's player, which cannot run here. It builds the game's scenes in
// code (0: the start, 1: the menu, 2: the game) and registers them with the engine stand-in, loads
// scene 0, runs frames, and turns typed commands into button presses, key presses and contacts.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
	public static void Main ()
	{
		Start ();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null)
			Run (line);
	}

	// Scene 0 is built at the end of the first frame, the menu at the end of the second, and the
	// menu starts in the third.
	public static void Start ()
	{
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Engine.Scenes[0] = () => Make ("Splash").AddComponent<Splash> ();
		Engine.Scenes[1] = Menu;
		Engine.Scenes[2] = Game;
		Application.LoadLevel (0);
		Frames (3);
	}

	public static void Run (string line)
	{
		var words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		try {
			switch (words[0]) {
			case "click": Click (words[1], words.Length > 2 ? words[2] : null); break;
			case "key": Engine.KeyDown (Enum.Parse<KeyCode> (words[1])); Engine.Frame (); break;
			case "frames": Frames (int.Parse (words[1])); break;
			case "touch": Contact ("OnTriggerEnter", Find (words[1]), Find (words[2])); break;
			case "hit": Contact ("OnCollisionEnter", Find (words[1]), Find (words[2])); break;
			case "turn": Turn (Find (words[1]), float.Parse (words[2])); break;
			case "fade": Fade (Find (words[1]), float.Parse (words[2]), float.Parse (words[3])); break;
			case "show": Show (); break;
			case "prefs": Console.Write (File.Exists (Engine.PrefsFile) ? File.ReadAllText (Engine.PrefsFile) : ""); break;
			default: throw new ArgumentException ("unknown command " + words[0]);
			}
		} catch (Exception e) {
			Console.WriteLine ("cannot do \"" + line + "\": " + e.Message);
		}
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}

	static GameObject Find (string name) => GameObject.Find (name) ?? throw new ArgumentException ("no live object " + name);

	// A button press: the public method on the live script of that type, with an int or a string.
	static void Click (string button, string argument)
	{
		var dot = button.IndexOf ('.');
		var type = dot < 0 ? null : typeof (GameManager).Assembly.GetType (button.Substring (0, dot));
		var method = type?.GetMethod (button.Substring (dot + 1));
		var script = type == null ? null : UnityEngine.Object.FindObjectOfType (type);
		if (method == null || !script)
			throw new ArgumentException ("no live button " + button);
		method.Invoke (script, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Select (p => Convert.ChangeType (argument, p.ParameterType)).ToArray (), null);
		Engine.Frame ();
	}

	// Each side is told of the other: a trigger gets the other's Collider, a collision a Collision.
	static void Contact (string message, GameObject a, GameObject b)
	{
		a.SendMessage (message, message == "OnTriggerEnter" ? b.GetComponent<Collider> () : new Collision (b));
		b.SendMessage (message, message == "OnTriggerEnter" ? a.GetComponent<Collider> () : new Collision (a));
		Engine.Frame ();
	}

	// At most 90 degrees a frame, so that the bike can tell which way it turned.
	static void Turn (GameObject target, float degrees)
	{
		while (degrees != 0) {
			var step = Math.Clamp (degrees, -90f, 90f);
			target.transform.Rotate (new Vector3 (0, 0, step));
			Engine.Frame ();
			degrees -= step;
		}
	}

	// The fade follows game time, so it stops where time does.
	static void Fade (GameObject target, float alpha, float seconds)
	{
		for (var steps = fade.LerpAlpha (alpha, seconds, target); Time.timeScale > 0 && steps.MoveNext ();)
			Engine.Frame ();
		foreach (Renderer renderer in target.GetComponentsInChildren (typeof (Renderer)))
			foreach (var material in renderer.materials)
				Console.WriteLine (renderer.gameObject.name + " alpha " + material.color.a);
	}

	static void Show ()
	{
		Console.WriteLine ("level " + Application.loadedLevel + ", timeScale " + Time.timeScale + ", audio paused " + AudioListener.pause);
		foreach (var o in Engine.Objects.Where (o => o.activeInHierarchy)) {
			var p = o.transform.position;
			var text = o.GetComponent<Text> ();
			Console.WriteLine (o.name + (p.x != 0 || p.y != 0 || p.z != 0 ? " at " + p : "") + (text ? ": " + text.text : ""));
		}
	}

	static GameObject Make (string name, GameObject parent = null, bool active = true)
	{
		var o = new GameObject (name);
		o.transform.parent = parent?.transform;
		o.SetActive (active);
		return o;
	}

	static GameObject[] Many (string name, int count, GameObject parent = null, bool active = true) =>
		Enumerable.Range (0, count).Select (i => Make (name + i, parent, active)).ToArray ();

	static void Menu ()
	{
		var m = Make ("Menu_Manager").AddComponent<Menu_Manager> ();
		m.gameObject.AddComponent<AudioSource> ();
		m.Impact = new AudioClip ("Impact");
		m.MainMenu = Make ("MainMenu");
		m.scoreText = Make ("scoreText").AddComponent<Text> ();
		m.Exit = Make ("Exit");
		m.LevelManager = Make ("LevelManager");
		m.Lock = Many ("Lock", 15, m.LevelManager);
		m.Settings = Make ("Settings");
		m.Music = Many ("Music", 2, m.Settings);
		m.Sound = Many ("Sound", 2, m.Settings);
		m.Garage = Make ("Garage");
		m.Left = Make ("Left", m.Garage);
		m.Right = Make ("Right", m.Garage);
		m.PurchasGreenBike = Make ("PurchasGreenBike", m.Garage);
		m.PurchasYellowBike = Make ("PurchasYellowBike", m.Garage);
		m.Price_Green = Make ("Price_Green", m.Garage);
		m.Price_Yellow = Make ("Price_Yellow", m.Garage);
		m.Cash_Not_Available = Make ("Cash_Not_Available");
		m.Back_btn = Make ("Back_btn");
		m.Bikes = Many ("Bikes", 3);
		m.BikesFeatures = Many ("BikesFeatures", 3, m.Garage);

		var musicOnOff = Make ("musiconoff");
		musicOnOff.AddComponent<AudioSource> ();
		musicOnOff.AddComponent<music> ();
	}

	static void Game ()
	{
		var gm = Make ("GameManager").AddComponent<GameManager> ();
		gm.audioBtn = gm.gameObject.AddComponent<AudioSource> ();
		gm.Impact = new AudioClip ("Impact");
		gm.Paused = Make ("Paused");
		gm.LevelComplete = Make ("LevelComplete");
		gm.LevelFailed = Make ("LevelFailed");
		gm.RateUs = Make ("RateUs");
		gm.timmer = Make ("timmer").AddComponent<Text> ();

		// Prefabs stand outside the scene, so they are inactive until GameManager copies one.
		gm.Bikes = Many ("Bikes", 3, null, false);
		foreach (var bike in gm.Bikes) {
			bike.AddComponent<Rigidbody> ();
			bike.AddComponent<Collider> ();
			bike.AddComponent<BikeController> ();
			bike.AddComponent<BodyTrigger> ();
			var head = Make ("Head", bike);
			head.AddComponent<Collider> ();
			head.AddComponent<HeadBreakCheck> ();
			Make ("fork", bike).tag = "fork";
		}

		gm.Levels = Many ("Level", 10);
		foreach (var level in gm.Levels) {
			foreach (var coin in Many ("Coin", 2, level)) {
				coin.AddComponent<Collider> ();
				coin.AddComponent<CoinsController> ();
				coin.AddComponent<MeshRenderer> ().materials = new[] { new Material { color = new Color (1, 1, 1, 1) } };
			}
			var fuel = Make ("Fuel", level);
			fuel.AddComponent<Collider> ();
			fuel.AddComponent<FuelController> ();
			Make ("Ground", level).AddComponent<Collider> ();
			var finish = Make ("Finish", level);
			finish.tag = "Finish";
			finish.AddComponent<Collider> ();
			finish.AddComponent<FinishScript> ().finishPanel = Make ("finishPanel", finish, false);
		}

		var hud = Make ("MenuScript").AddComponent<MenuScript> ();
		hud.coinsText = Make ("coinsText").AddComponent<Text> ();
		hud.reasonText = Make ("reasonText").AddComponent<Text> ();
		hud.failPanel = Make ("failPanel", null, false);

		var camera = Make ("Camera");
		camera.AddComponent<moveWithPlayer> ();
		Make ("Background").AddComponent<CameraFollow2D> ().target = camera.transform;
		Make ("CaptureScreenshot").AddComponent<CaptureScreenshot> ().path = "screenshots";
	}
}
