// Stand-in for the Unity engine: its values, maths, attributes, audio, physics, rendering and UI
// types, with only the members that the game's scripts and the host call. Sound is printed, not
// played; nothing is drawn.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up => new Vector3 (0, 1, 0);

		public static Vector3 operator * (Vector3 v, float d) => new Vector3 (v.x * d, v.y * d, v.z * d);
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);

		public override string ToString () => "(" + x + ", " + y + ", " + z + ")";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public static int FloorToInt (float f) => (int)Math.Floor (f);
		public static int RoundToInt (float f) => (int)Math.Round (f);
		public static float Clamp01 (float value) => Math.Clamp (value, 0f, 1f);
		public static float Abs (float f) => Math.Abs (f);
		public static float Max (float a, float b) => Math.Max (a, b);

		// The shortest turn from current to target, from -180 to 180 degrees.
		public static float DeltaAngle (float current, float target) => ((target - current) % 360 + 540) % 360 - 180;
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header) { }
	}

	public class ExecuteInEditModeAttribute : Attribute { }

	public class AudioClip : Object
	{
		public AudioClip (string name) => this.name = name;
	}

	public class AudioSource : Behaviour
	{
		public void Play () => Console.WriteLine (gameObject.name + " plays at volume 1");

		public void PlayOneShot (AudioClip clip, float volumeScale) => Console.WriteLine (gameObject.name + " plays " + clip.name + " at volume " + volumeScale);
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component { }

	public class Collision
	{
		public Collision (GameObject gameObject) => this.gameObject = gameObject;

		public GameObject gameObject { get; }
	}

	public class Renderer : Component
	{
		public Material[] materials = new Material[0];
		/// <summary>
		/// Here this returns the stored first material itself, while Unity's Renderer.material
		/// gives the renderer its own copy on first access.
		/// </summary>
		public Material material => materials.Length > 0 ? materials[0] : null;
	}

	public class MeshRenderer : Renderer { }

	public class Material : Object
	{
		public Color color;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}

// Placeholders: the scripts name these namespaces but call nothing in them.
namespace UnityEngine.SocialPlatforms
{
	public interface ISocialPlatform { }
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement { }
}
