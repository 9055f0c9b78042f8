// Stand-in for the Unity engine's services (a host program, not rebuilt here): time, saved values,
// keys, the log, sound, the screen, the application and its resources. What stands for a device or
// a service prints one line that says what was asked.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f)
		{
			return (int)Math.Floor(f);
		}
	}

	/// <summary>Saved values, kept in memory for one run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int value;
			return values.TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
	}

	public enum KeyCode { Escape }

	/// <summary>The keys the host holds down in this frame, and those it held in the last.</summary>
	public static class Input
	{
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static HashSet<KeyCode> last = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return last.Contains(key) && !held.Contains(key);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public class AudioClip
	{
		public readonly string name;

		public AudioClip(string name)
		{
			this.name = name;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public AudioClip clip;
		public bool loop;

		public void Play()
		{
			Console.WriteLine("sound: plays " + clip.name);
		}

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			Console.WriteLine("sound: plays " + clip.name + " at " + position);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum ScreenOrientation { Portrait, LandscapeLeft }

	public static class Screen
	{
		public static ScreenOrientation orientation;
	}

	public static class Application
	{
		public static int loadedLevel { get { return Engine.loaded; } }

		public static void LoadLevel(string name)
		{
			Engine.Load(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.Load(index);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("browser: opens " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("application: quits");
			Engine.quit = true;
		}
	}

	public class Sprite
	{
		public readonly string name;

		public Sprite(string name)
		{
			this.name = name;
		}
	}

	/// <summary>Loads what the Resources folder beside the program holds under a name.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Sprite
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
			if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
				return null;
			return (T)new Sprite(path);
		}
	}
}
