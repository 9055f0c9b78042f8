// Stand-in for the Unity engine (a host program, not rebuilt here): game objects, components and
// the frame loop that the game's scripts call, and what the console host needs to run scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Component
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field in this stub: setting it calls neither OnEnable nor OnDisable, unlike
		/// Unity, which calls them when a behaviour on an active object is switched.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Resume(routine);
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public static Component FindObjectOfType(Type type)
		{
			return Engine.ActiveComponents().FirstOrDefault(type.IsInstanceOfType);
		}

		internal void Call(string method)
		{
			// An exception from a message reaches the caller here, unlike Unity, which logs an
			// exception thrown in Start or Update and goes on.
			MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info != null)
				info.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
	}

	public class GameObject
	{
		public string name;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		bool active = true;

		/// <summary>
		/// The second parameter is a parent in this stub, unlike Unity, whose constructor takes
		/// component types after the name.
		/// </summary>
		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			if (parent != null) {
				transform.parent = parent.transform;
				parent.transform.children.Add(transform);
			}
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// Activation sends OnEnable to every MonoBehaviour, even a disabled one, and deactivation
		/// sends no OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Enable();
		}

		void Enable()
		{
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>())
				behaviour.Call("OnEnable");
			foreach (Transform child in transform.children.Where(c => c.gameObject.active))
				child.gameObject.Enable();
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			// Only OnEnable is sent here, unlike Unity, which calls Awake first.
			if (component is MonoBehaviour behaviour && activeInHierarchy)
				behaviour.Call("OnEnable");
			return component;
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Transform parent;
		internal readonly List<Transform> children = new List<Transform>();

		/// <summary>Finds a descendant by a path of names such as "a/b/c".</summary>
		public Transform Find(string path)
		{
			Transform found = this;
			foreach (string name in path.Split('/')) {
				found = found.children.FirstOrDefault(c => c.gameObject.name == name);
				if (found == null)
					return null;
			}
			return found;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator *(Vector3 a, float f)
		{
			return new Vector3(a.x * f, a.y * f, a.z * f);
		}

		public override string ToString()
		{
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
		}
	}

	public enum ForceMode { Impulse }

	/// <summary>A body of mass 1: an impulse adds to its velocity, and each frame moves it by that.</summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;

		public void AddForce(float x, float y, float z, ForceMode mode)
		{
			velocity = velocity + new Vector3(x, y, z);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// The player loop: the scenes in build order, the loaded scene's objects, and its coroutines,
	/// which wait in scaled time.
	/// </summary>
	public static class Engine
	{
		public const float frameSeconds = 0.1f;
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>>();
		static readonly List<KeyValuePair<IEnumerator, double>> routines = new List<KeyValuePair<IEnumerator, double>>();
		internal static int loaded = -1;
		static int pending = -1;
		static double time;

		public static string sceneName { get { return scenes[loaded].Key; } }

		/// <summary>Starts afresh, as a new run of the player: no scenes, no saved values.</summary>
		public static void Boot()
		{
			scenes.Clear();
			PlayerPrefs.values.Clear();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Screen.orientation = ScreenOrientation.Portrait;
			quit = false;
		}

		public static void AddScene(string name, Action build)
		{
			scenes.Add(new KeyValuePair<string, Action>(name, build));
		}

		internal static void Load(string name)
		{
			Load(scenes.FindIndex(s => s.Key == name));
		}

		internal static void Load(int index)
		{
			if (index < 0 || index >= scenes.Count)
				throw new ArgumentException("no scene " + index + " in the build");
			pending = index;
		}

		/// <summary>The components of the shown objects, as they stand now.</summary>
		internal static List<Component> ActiveComponents()
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToList();
		}

		/// <summary>
		/// One frame, which first passes on the input, if any; a scene load asked for in it takes place
		/// at its end.
		/// </summary>
		public static void Frame(Action input = null)
		{
			Time.deltaTime = frameSeconds * Time.timeScale;
			time += Time.deltaTime;
			if (input != null)
				input();
			StartNew();
			foreach (MonoBehaviour behaviour in Behaviours())
				if (Runs(behaviour))
					behaviour.Call("Update");
			foreach (KeyValuePair<IEnumerator, double> routine in routines.ToList())
				if (time >= routine.Value - 1e-6 && routines.Remove(routine))
					Resume(routine.Key);
			foreach (Rigidbody body in ActiveComponents().OfType<Rigidbody>())
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			Input.last = new HashSet<KeyCode>(Input.held);
			if (pending >= 0)
				LoadPending();
		}

		static void LoadPending()
		{
			objects.Clear();
			routines.Clear();
			loaded = pending;
			pending = -1;
			scenes[loaded].Value();
			StartNew();
		}

		static List<MonoBehaviour> Behaviours()
		{
			return ActiveComponents().OfType<MonoBehaviour>().ToList();
		}

		static bool Runs(MonoBehaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy;
		}

		static void StartNew()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (Runs(behaviour) && !behaviour.started) {
					behaviour.started = true;
					behaviour.Call("Start");
				}
		}

		internal static void Resume(IEnumerator routine)
		{
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add(new KeyValuePair<IEnumerator, double>(routine, time + (wait == null ? 0 : wait.seconds)));
			}
		}
	}
}
