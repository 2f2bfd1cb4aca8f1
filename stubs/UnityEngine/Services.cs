// Stand-in for the Unity engine (not rebuilt here): time, input, screen, camera, application, log, prefs.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		/// <summary>Scaled time drives WaitForSeconds, Invoke and physics.</summary>
		public static float timeScale { get; set; }
	}

	public enum KeyCode { Escape = 27 }

	public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Input
	{
		internal static bool mouseDown, mouseUp;
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; internal set; }
		public static Vector3 acceleration { get; internal set; }
		/// <summary>
		/// Only button 0 is reported here; Unity also reports buttons 1 and 2, so a press of any
		/// other button gives false in this stub.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }

		internal static void Clear()
		{
			mouseDown = mouseUp = false;
			keysDown.Clear();
			keysUp.Clear();
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1024;
		public static int height { get; internal set; } = 768;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>The first enabled camera on an active object.</summary>
		public static Camera main
		{
			get
			{
				// Unity's Camera.main takes the first enabled camera tagged MainCamera; this stub
				// ignores tags and returns the first enabled live camera.
				foreach (Camera c in Host.Live<Camera>())
					if (c.enabled)
						return c;
				return null;
			}
		}

		public Vector3 ScreenToViewportPoint(Vector3 position)
		{
			return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z);
		}
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
		public static int targetFrameRate { get; set; }

		/// <summary>Prints the address; nothing is fetched.</summary>
		public static void OpenURL(string url) { Host.Print("OpenURL " + url); }

		/// <summary>The level is swapped in at the end of the frame.</summary>
		public static AsyncOperation LoadLevelAsync(string levelName)
		{
			Host.pendingLevel = levelName;
			return new AsyncOperation();
		}

		public static void Quit()
		{
			Host.Print("Application.Quit");
			Host.HasQuit = true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Host.Print(Convert.ToString(message)); }
	}

	public static class LayerMask
	{
		static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
		public static int NameToLayer(string layerName) { return Array.IndexOf(builtIn, layerName); }
	}

	/// <summary>Kept in a file, so values survive a restart of the game, as on a phone.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string file;

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			int v;
			return values.TryGetValue(key, out v) ? v : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values)
				lines.Add(pair.Key + "=" + pair.Value);
			// Each SetInt rewrites the whole file at once, whereas Unity keeps changes in memory
			// until PlayerPrefs.Save or a normal quit.
			File.WriteAllLines(file, lines);
		}

		internal static void Load(string prefsFile, bool clear)
		{
			file = prefsFile;
			values.Clear();
			if (clear || !File.Exists(file))
				return;
			foreach (string line in File.ReadAllLines(file))
			{
				int at = line.LastIndexOf('=');
				if (at > 0)
					values[line.Substring(0, at)] = int.Parse(line.Substring(at + 1));
			}
		}
	}
}
