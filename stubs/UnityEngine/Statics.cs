// Stand-in for the Unity engine's static services: Time (a fixed step per frame), Application
// (scene loading, platform, OpenURL and Quit recorded), Screen, PlayerPrefs (kept in a file),
// Input (set by the host between frames), Resources (the host's prefabs, else blank placeholder
// assets), SceneManager, AudioListener and Debug.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float timeScale { get; set; } = 1;
		public static float fixedDeltaTime { get; set; } = EngineHost.FrameTime;
		public static float timeSinceLevelLoad { get; internal set; }
		public static int frameCount { get; private set; }
		internal static bool inFixedStep;

		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : EngineHost.FrameTime * timeScale; } }

		internal static void Reset()
		{
			time = 0;
			timeScale = 1;
			timeSinceLevelLoad = 0;
			frameCount = 0;
		}

		internal static void BeginFrame()
		{
			if (frameCount++ == 0) return;
			time += deltaTime;
			timeSinceLevelLoad += deltaTime;
		}
	}

	public enum RuntimePlatform { LinuxPlayer = 13, Android = 11 }

	public static class Application
	{
		/// <summary>The game's platform, Android, unless UNITY_PLATFORM names another (e.g. LinuxPlayer for the desktop branches).</summary>
		public static RuntimePlatform platform { get; set; } =
			Enum.TryParse(Environment.GetEnvironmentVariable("UNITY_PLATFORM"), out RuntimePlatform named) ? named : RuntimePlatform.Android;
		public static int targetFrameRate { get; set; } = -1;
		public static int loadedLevel { get; private set; }
		public static string loadedLevelName { get; private set; }
		public static bool isLoadingLevel { get { return EngineHost.Loading; } }

		/// <summary>Addresses the game asked to open, in order; they are not opened here.</summary>
		public static readonly List<string> OpenedUrls = new List<string>();

		/// <summary>True once the game asked to quit.</summary>
		public static bool hasQuit { get; private set; }

		internal static void Reset()
		{
			OpenedUrls.Clear();
			hasQuit = false;
			targetFrameRate = -1;
		}

		internal static void SceneLoaded(string name, int index)
		{
			loadedLevelName = name;
			loadedLevel = index;
		}

		public static void LoadLevel(string name) { EngineHost.RequestLoad(name); }

		public static void LoadLevel(int index)
		{
			if (index >= 0 && index < EngineHost.Scenes.Count) EngineHost.RequestLoad(EngineHost.Scenes[index].Key);
			else EngineHost.Log.Add("Scene #" + index + " couldn't be loaded because it has not been added to the build settings.");
		}

		public static void OpenURL(string url) { OpenedUrls.Add(url); }

		public static void Quit() { hasQuit = true; }
	}

	public static class Screen
	{
		public static int width { get; } = 800;
		public static int height { get; } = 480;
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	/// <summary>Stored in a text file (PLAYERPREFS_FILE, else one in the user's data folder).</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static bool dirty;

		public static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				if (!string.IsNullOrEmpty(path)) return path;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin", "playerprefs.txt");
			}
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (!File.Exists(FilePath)) return values;
				foreach (string line in File.ReadAllLines(FilePath))
				{
					string[] parts = line.Split('\t');
					if (parts.Length < 3) continue;
					string text = Uri.UnescapeDataString(parts[2]);
					values[Uri.UnescapeDataString(parts[1])] = parts[0] == "int" ? int.Parse(text, CultureInfo.InvariantCulture)
						: (object)float.Parse(text, CultureInfo.InvariantCulture);
				}
				return values;
			}
		}

		/// <summary>Reads the file again, as a new run of the game would.</summary>
		public static void Reload() { values = null; dirty = false; }

		/// <summary>Every stored key and value, sorted by key.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All() { return Values.OrderBy(p => p.Key, StringComparer.Ordinal).ToList(); }

		static void Set(string key, object value)
		{
			Values[key] = value;
			dirty = true;
		}

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }

		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue; }

		public static void Save()
		{
			dirty = true;
			Flush();
		}

		internal static void Flush()
		{
			if (!dirty) return;
			dirty = false;
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllLines(FilePath, Values.Select(p => (p.Value is int ? "int" : "float") + "\t"
				+ Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}
	}

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public Vector2 position { get; internal set; }
		public TouchPhase phase { get; internal set; }
	}

	/// <summary>The host sets keys, the mouse and taps between frames; edges count from frame to frame.</summary>
	public static class Input
	{
		static readonly HashSet<string> held = new HashSet<string>(), heldBefore = new HashSet<string>();
		static readonly HashSet<string> down = new HashSet<string>(), up = new HashSet<string>();
		static readonly List<Touch> taps = new List<Touch>();
		static Touch[] current = new Touch[0];

		public static Vector3 mousePosition { get; private set; }

		internal static void Reset()
		{
			held.Clear();
			heldBefore.Clear();
			down.Clear();
			up.Clear();
			taps.Clear();
			current = new Touch[0];
		}

		/// <summary>Holds or releases a key ("w", "space", ...) or mouse button ("mouse0").</summary>
		public static void SetKey(string key, bool isDown)
		{
			if (isDown) held.Add(key);
			else held.Remove(key);
		}

		public static void SetMouse(float x, float y, bool isDown)
		{
			mousePosition = new Vector3(x, y, 0);
			SetKey("mouse0", isDown);
		}

		/// <summary>A tap at a screen point: the touch begins next frame and ends the frame after.</summary>
		public static void Tap(float x, float y)
		{
			taps.Add(new Touch { position = new Vector2(x, y), phase = TouchPhase.Began });
		}

		internal static void BeginFrame()
		{
			down.Clear();
			up.Clear();
			down.UnionWith(held.Except(heldBefore));
			up.UnionWith(heldBefore.Except(held));
			heldBefore.Clear();
			heldBefore.UnionWith(held);
			current = taps.ToArray();
			taps.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < taps.Count; i++) taps[i] = new Touch { position = taps[i].position, phase = TouchPhase.Ended };
		}

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return down.Contains(name); }
		public static bool GetMouseButtonDown(int button) { return down.Contains("mouse" + button); }
		internal static bool MouseHeld { get { return held.Contains("mouse0"); } }
		internal static bool MouseReleased { get { return up.Contains("mouse0"); } }

		public static Touch[] touches { get { return current; } }
	}

	/// <summary>
	/// The art is not here: each load gives a blank placeholder asset of the asked type, named by its path, unless the
	/// host's scene data holds a prefab at that path.
	/// </summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>The prefabs under Resources folders, by path; set by the host's scene data. A load gives the asked component of one.</summary>
		public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();

		/// <summary>How many assets each folder holds, for LoadAll; set by the host's scene data.</summary>
		public static readonly Dictionary<string, int> FolderSizes = new Dictionary<string, int>();

		public static Object Load(string path, Type type)
		{
			if (Prefabs.TryGetValue(path, out GameObject prefab)) return prefab.GetComponent(type);
			string key = type.FullName + ":" + path;
			if (loaded.TryGetValue(key, out Object asset)) return asset;
			if (typeof(Component).IsAssignableFrom(type))
			{
				GameObject go = EngineHost.MakeAsset(new GameObject(path));
				asset = go.AddComponent(type);
			}
			else
			{
				asset = (Object)Activator.CreateInstance(type);
				asset.name = path;
			}
			return loaded[key] = asset;
		}

		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

		public static Object[] LoadAll(string path, Type type)
		{
			FolderSizes.TryGetValue(path, out int count);
			return Enumerable.Range(0, count).Select(i => Load(path + "/" + i, type)).ToArray();
		}

		public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
	}

	public static class AudioListener
	{
		public static bool pause { get; set; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) { Application.LoadLevel(name); }
	}
}
