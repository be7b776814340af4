// Stand-in for the Unity engine (not Unity's code): input, time, the application, saved values
// and the log, as the Unity player offers them to the game's scripts.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only two keys are defined in this stub, unlike Unity's KeyCode, which lists every key.
	/// </summary>
	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		internal static Vector3 pointer;
		internal static bool held, down, up;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		/// <summary>The pointer on the screen, in pixels; z is 0.</summary>
		public static Vector3 mousePosition
		{
			get
			{
				Camera c = Camera.main;
				Vector3 screen = c == null ? pointer : c.WorldToScreenPoint(pointer);
				return new Vector3(screen.x, screen.y, 0);
			}
		}
		/// <summary>
		/// Only button 0 is ever held in this stub; Unity also reports the right and middle buttons
		/// (1 and 2).
		/// </summary>
		public static bool GetMouseButton(int button) { return button == 0 && held; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		/// <summary>At the end of the frame.</summary>
		public static void LoadLevel(string name) { Host.nextScene = name; }
		public static void LoadLevel(int index) { Host.nextScene = Host.scenes[index].Key; }
		public static void Quit() { Debug.Log("Application.Quit"); PlayerPrefs.Save(); Host.QuitAsked = true; }
		/// <summary>
		/// This stub only logs and records the URL, where Unity opens it in the browser or the app
		/// that handles it.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("Application.OpenURL " + url); Host.OpenedURLs.Add(url); }
	}

	/// <summary>Kept in the file PlayerPrefs.txt of the folder Host.PrefsFolder.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;
		static string File { get { return Path.Combine(Host.PrefsFolder, "PlayerPrefs.txt"); } }
		static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = System.IO.File.Exists(File) ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
				return values;
			}
		}
		internal static void Forget() { values = null; }
		public static int GetInt(string key) { int v; return Values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static void Save()
		{
			Directory.CreateDirectory(Host.PrefsFolder);
			System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			System.Console.WriteLine(line);
			Host.Log.Add(line);
		}
	}
}
