/*
 * Stand-in for the Unity engine's static services: Application, Time (simulated, 1/60 s a frame),
 * Screen (1024 x 768), Input (a device stand-in the player sets), PlayerPrefs (kept in a file),
 * Resources (registered prefabs) and Debug.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, WindowsWebPlayer, IPhonePlayer, Android, WP8Player }

	public sealed class Application
	{
		/// <summary>
		/// Always WindowsPlayer in this stub; Unity reports the platform the game actually runs on.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
		public static int targetFrameRate;
		public static void LoadLevel(int index) => Player.iPendingLevel = index;
		public static void LoadLevel(string name) => Player.iPendingLevel = Array.IndexOf(Player.sScenes, name);
		public static void Quit() { Player.Print("quit"); Player.bQuit = true; }
		public static void OpenURL(string url) => Player.Print("url " + url);
	}

	public sealed class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
		public static int frameCount { get; internal set; }
		/// <summary>
		/// Fixed at 0.02 and read-only here, while in Unity it can be set.
		/// </summary>
		public static float fixedDeltaTime => 0.02f;
		public static float timeScale = 1f;
	}

	public sealed class Screen
	{
		/// <summary>
		/// A fixed 1024 by 768 screen, unlike Unity, which reports the real window size.
		/// </summary>
		public static int width => 1024;
		public static int height => 768;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	public enum KeyCode { Escape, D }

	public sealed class Input
	{
		internal static readonly bool[] bHeld = new bool[3], bDown = new bool[3], bUp = new bool[3];
		internal static readonly HashSet<string> hsHeld = new HashSet<string>(), hsDown = new HashSet<string>();
		internal static string sTyped = "";
		public static Vector3 mousePosition { get; internal set; }
		public static bool multiTouchEnabled;
		/// <summary>
		/// Always 0 in this stub, unlike Unity on touch devices.
		/// </summary>
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => new Touch();
		public static bool GetMouseButton(int button) => bHeld[button];
		public static bool GetMouseButtonDown(int button) => bDown[button];
		public static bool GetKey(string name) => hsHeld.Contains(name);
		public static bool GetKeyDown(string name) => hsDown.Contains(name);
		public static bool GetKeyDown(KeyCode key) => GetKeyDown(key.ToString().ToLowerInvariant());
		internal static void EndFrame()
		{
			Array.Clear(bDown); Array.Clear(bUp); hsDown.Clear(); sTyped = "";
		}
	}

	public sealed class PlayerPrefs
	{
		static readonly Dictionary<string, object> dValues = new Dictionary<string, object>();
		static string sPath;

		// Starts a store from the file at sFile (empty when there is none); Save writes it back.
		internal static void Load(string sFile)
		{
			sPath = sFile;
			dValues.Clear();
			if (sFile == null || !File.Exists(sFile)) return;
			foreach (string[] a in File.ReadAllLines(sFile).Select(l => l.Split('\t', 3)).Where(a => a.Length == 3))
				dValues[a[1]] = a[0] == "int" ? int.Parse(a[2], CultureInfo.InvariantCulture)
					: a[0] == "float" ? float.Parse(a[2], CultureInfo.InvariantCulture) : (object)a[2];
		}
		public static void Save()
		{
			if (sPath != null)
				File.WriteAllLines(sPath, dValues.Select(p => (p.Value is int ? "int" : p.Value is float ? "float" : "string")
					+ "\t" + p.Key + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
		}
		public static bool HasKey(string key) => dValues.ContainsKey(key);
		public static void DeleteAll() => dValues.Clear();
		public static int GetInt(string key) => dValues.TryGetValue(key, out object o) && o is int i ? i : 0;
		public static float GetFloat(string key) => dValues.TryGetValue(key, out object o) && o is float f ? f : 0f;
		public static string GetString(string key) => dValues.TryGetValue(key, out object o) && o is string s ? s : "";
		public static void SetInt(string key, int value) => dValues[key] = value;
		public static void SetFloat(string key, float value) => dValues[key] = value;
		public static void SetString(string key, string value) => dValues[key] = value;
	}

	public sealed class Resources
	{
		static readonly Dictionary<string, GameObject> dPrefabs = new Dictionary<string, GameObject>();
		/// <summary>
		/// The type argument is ignored and the path is matched against registered prefab names;
		/// Unity filters by type.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance) => dPrefabs.TryGetValue(path, out GameObject g) ? g : null;

		// Stand-in only: registers a built hierarchy as a prefab; it leaves the scene and gets no messages.
		public static void Add(GameObject prefab)
		{
			foreach (GameObject g in prefab.Tree())
			{
				g.bAsset = true;
				Player.lObjects.Remove(g);
			}
			dPrefabs[prefab.name] = prefab;
		}
	}

	public sealed class Debug
	{
		/// <summary>
		/// Prints the ray instead of drawing a line in the Scene view as Unity does.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) => Player.Print($"ray {start} {dir}");
	}
}
