// A plain stand-in for the Unity engine: the base of scene objects and assets, and Instantiate.
using System;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object Instantiate (Object original)
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			Transform from = ((GameObject)original).transform;
			return Instantiate (original, from.position, from.rotation);
		}

		// The clone is a new scene object; components are not copied.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			if (original == null)
				throw new ArgumentException ("The Object you want to instantiate is null.");
			GameObject prefab = (GameObject)original;
			GameObject clone = new GameObject (prefab.name + "(Clone)") { tag = prefab.tag };
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			return clone;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public AudioClip clip;

		public bool isPlaying { get; private set; }

		public void Play ()
		{
			isPlaying = clip != null;
		}
	}
}

namespace UnityEngine.UI
{
	// Only here so that the namespace exists for the scripts' using.
	class UI
	{
	}
}
