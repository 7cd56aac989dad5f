// A plain stand-in for the Unity engine: what the scripts and example/ call. No rendering, physics or
// sound; coroutines wait on a simulated clock that Time.Advance moves on.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		/// <summary>
		/// This removes the object at once, unlike Unity, which destroys it at the end of the
		/// frame.
		/// </summary>
		public static void Destroy(Object obj) => GameObject.scene.Remove((GameObject)obj);

		public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;

		public static T FindObjectOfType<T>() where T : Object => GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

		public string name;
	}

	public sealed class GameObject : Object
	{
		public GameObject(string name)
		{
			this.name = name;
			this.components.Add(this.transform = new Transform { gameObject = this });
			GameObject.scene.Add(this);
		}

		public bool activeInHierarchy => this.activeSelf && (this.transform.parent?.gameObject.activeInHierarchy ?? true);

		public void SetActive(bool value)
		{
			// OnEnable reaches only this object's own components, unlike Unity, which also enables
			// active children.
			bool enabling = value && !this.activeSelf;
			this.activeSelf = value;
			if (enabling)
				this.SendMessage("OnEnable");
		}

		public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			this.components.Add(component);
			// Awake runs even on an inactive object, unlike Unity, which waits until the object is
			// activated.
			component.Call("Awake", null);
			if (this.activeInHierarchy)
				component.Call("OnEnable", null);
			return component;
		}

		public static GameObject Find(string name) => GameObject.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		// Reaches private methods, as Unity's does; a method with no parameter ignores the value.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in this.components.ToList())
				component.Call(methodName, value);
		}

		public string tag = "Untagged";

		public Transform transform;

		public bool activeSelf = true;

		internal bool kept;

		internal List<Component> components = new List<Component>();

		internal static List<GameObject> scene = new List<GameObject>();
	}

	public class Component : Object
	{
		public Transform transform => this.gameObject.transform;

		public T GetComponent<T>() => this.gameObject.GetComponent<T>();

		internal void Call(string methodName, object value)
		{
			MethodInfo method = this.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
		}

		public GameObject gameObject;
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) => Console.WriteLine(message);

		public void StartCoroutine(IEnumerator routine) => Time.Run(routine);
	}

	public static class Time
	{
		internal static void Run(IEnumerator routine)
		{
			if (routine.MoveNext())
				Time.waiting.Add((Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0f), routine));
		}

		// Each coroutine resumes when its wait falls due.
		public static void Advance(float seconds)
		{
			float end = Time.now + seconds;
			while (Time.waiting.Count > 0 && Time.waiting.MinBy(w => w.due) is var next && next.due <= end)
			{
				Time.waiting.Remove(next);
				Time.now = next.due;
				Time.Run(next.routine);
			}
			Time.now = end;
		}

		static float now;

		static List<(float due, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();
	}

	public class WaitForSeconds
	{
		public WaitForSeconds(float seconds) => this.seconds = seconds;

		internal float seconds;
	}

	public class Transform : Component
	{
		// In the order made.
		public Transform GetChild(int index) => GameObject.scene.Select(g => g.transform).Where(t => t.parent == this).ElementAt(index);

		public Transform parent;

		/// <summary>
		/// A plain field: a parent's position and angles never affect a child's, unlike Unity's
		/// world and local transforms.
		/// </summary>
		public Vector3 position, localEulerAngles;

		public Quaternion rotation;
	}

	public struct Vector3
	{
		public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

		public float x, y, z;
	}

	public struct Quaternion { }

	public class Collider : Component { }

	public class BoxCollider : Collider { public bool isTrigger; }

	public class Rigidbody : Component { public bool isKinematic; }

	public class Collision { public GameObject gameObject; }

	public class AudioSource : Behaviour
	{
		public void Play() => this.isPlaying = true;

		public bool isPlaying { get; private set; }
	}

	public class Animator : Behaviour
	{
		public void SetBool(string name, bool value) => this.bools[name] = value;

		public bool GetBool(string name) => this.bools.GetValueOrDefault(name);

		Dictionary<string, bool> bools = new Dictionary<string, bool>();
	}

	// Nothing here saves a setting, so each reads as its default.
	public static class PlayerPrefs
	{
		public static int GetInt(string key) => 0;
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Unloads every object that DontDestroyOnLoad did not keep.
		public static void LoadScene(string sceneName) => GameObject.scene.RemoveAll(g => !g.kept);
	}
}
