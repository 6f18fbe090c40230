// A plain stand-in for the Unity engine: scene objects, their components, tags and SendMessage.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions
	{
		RequireReceiver,
		DontRequireReceiver
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		readonly List<Component> components = new List<Component> ();
		bool active = true;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.scene.Add (this);
		}

		public Transform transform { get; }

		public GameObject gameObject {
			get { return this; }
		}

		public bool activeSelf {
			get { return active; }
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// Only a flag changes here. Unity's SetActive also calls OnEnable or OnDisable on the
			// object's scripts.
			active = value;
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			// The new component's Awake is not called here. Unity calls Awake right away when the
			// component is added to an active object.
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component component in components) {
				if (component is T found)
					return found;
			}
			return null;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			// A tag that no object carries gives null here. Unity throws when the tag is not
			// defined in the project.
			return Engine.scene.Find (o => o.tag == tag && o.activeInHierarchy);
		}

		// Calls the method, private or public, on every component that has it.
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			bool received = false;
			foreach (Component component in components.ToArray ()) {
				MethodInfo method = component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				method.Invoke (component, method.GetParameters ().Length == 0 ? null : new [] { value });
				received = true;
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine ("SendMessage " + methodName + " has no receiver!");
		}
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		public static Object Load (string path)
		{
			return assets.TryGetValue (path, out Object asset) ? asset : null;
		}

		// Stand-in only: what the engine reads from a Resources folder. An asset is not in the scene.
		public static void Add (string path, Object asset)
		{
			if (asset is GameObject prefab)
				Engine.scene.Remove (prefab);
			assets [path] = asset;
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue = 0)
		{
			return values.TryGetValue (key, out int value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value;
		}

		internal static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	// Stand-in only: the loaded scene, and a way to clear the engine's state for a new one.
	public static class Engine
	{
		public static readonly List<GameObject> scene = new List<GameObject> ();

		public static void Clear ()
		{
			scene.Clear ();
			Resources.assets.Clear ();
			PlayerPrefs.DeleteAll ();
		}
	}
}
