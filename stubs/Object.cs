// Stand-in for the Unity engine: objects, components, scripts and transforms, with only the members
// that the game's scripts and the host call. Unity itself cannot run here.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool (Object o) => o is not null && !o.destroyed;

		// As in Unity, the object goes at the end of the frame.
		public static void Destroy (Object obj) => Engine.removals.Add (obj);

		public static void DestroyObject (Object obj) => Destroy (obj);

		public static void DontDestroyOnLoad (Object target) => Engine.kept.Add (target);

		/// <summary>
		/// Here the copy is always made active and placed at the given position, and the rotation
		/// argument is ignored. Unity instead keeps the original's active state and applies the
		/// rotation, so an inactive prefab gives an inactive clone there.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original as GameObject ?? ((Component)(Object)original).gameObject;
			var copy = Copy (source, null);
			copy.name = source.name + "(Clone)";
			copy.SetActive (true);
			copy.transform.position = position;
			Engine.Awake (copy.Tree ());
			return (T)(original is GameObject ? copy : (Object)copy.GetComponent (original.GetType ()));
		}

		static GameObject Copy (GameObject source, Transform parent)
		{
			var copy = new GameObject (source.name) { tag = source.tag };
			copy.SetActive (source.activeSelf);
			copy.transform.parent = parent;
			copy.transform.local = source.transform.local;
			copy.transform.eulerAngles = source.transform.eulerAngles;
			foreach (var c in source.components.Where (c => c is not Transform))
				copy.components.Add (c.CopyTo (copy));
			foreach (var child in source.transform.children)
				Copy (child.gameObject, copy.transform);
			return copy;
		}

		public static T FindObjectOfType<T> () where T : Object => (T)FindObjectOfType (typeof (T));

		public static Object FindObjectOfType (Type type) =>
			Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components).FirstOrDefault (type.IsInstanceOfType);
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component> ();

		public GameObject (string name)
		{
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public Transform transform => (Transform)components[0];
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes. A script on an object first activated this way, or added by
		/// AddComponent, gets Awake only if Engine.Awake later covers it. Unity calls Awake at once
		/// in both cases.
		/// </summary>
		public void SetActive (bool value) => active = value;

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () => (T)(object)GetComponent (typeof (T));

		public Component GetComponent (Type type) => components.FirstOrDefault (type.IsInstanceOfType);

		public T GetComponentInParent<T> ()
		{
			for (var t = transform; t != null; t = t.parent)
				if (t.gameObject.GetComponent (typeof (T)) is T found)
					return found;
			return default;
		}

		public Component[] GetComponentsInChildren (Type type) =>
			Tree ().SelectMany (o => o.components).Where (type.IsInstanceOfType).ToArray ();

		internal IEnumerable<GameObject> Tree () => new[] { this }.Concat (transform.children.SelectMany (c => c.gameObject.Tree ()));

		// Calls the method, public or not, on each of this object's scripts.
		public void SendMessage (string methodName, object value)
		{
			// A message that no script handles passes silently here, whereas Unity's default
			// SendMessage logs an error when there is no receiver.
			foreach (var script in components.OfType<MonoBehaviour> ().ToList ())
				script.Message (methodName, value);
		}

		public static GameObject Find (string name) => Engine.objects.FirstOrDefault (o => o.name == name && o.activeInHierarchy);

		public static GameObject FindGameObjectWithTag (string tag) => Engine.objects.FirstOrDefault (o => o.tag == tag && o.activeInHierarchy);
	}

	public class Component : Object
	{
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;

		public T GetComponent<T> () => gameObject.GetComponent<T> ();

		// Field values are copied, as Instantiate does; the copy has not woken or started yet.
		internal Component CopyTo (GameObject owner)
		{
			var copy = (Component)MemberwiseClone ();
			copy.gameObject = owner;
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Waits in scaled time, as Unity's Invoke does.
		public void Invoke (string methodName, float time) => Engine.invokes.Add ((this, methodName, Time.time + time));

		internal void Message (string methodName, object value = null)
		{
			var method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}
	}

	// A position is the parent's position plus the child's own offset; rotation and scale do not carry.
	public class Transform : Component
	{
		internal Vector3 local;
		Vector3 angles;
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get => parentTransform == null ? local : parentTransform.position + local;
			set => local = parentTransform == null ? value : value - parentTransform.position;
		}

		public Vector3 eulerAngles {
			get => angles;
			set => angles = new Vector3 (Wrap (value.x), Wrap (value.y), Wrap (value.z));
		}

		static float Wrap (float angle) => (angle % 360 + 360) % 360;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public void Rotate (Vector3 eulers) => eulerAngles = angles + eulers;
	}
}
