using System;
using System.Globalization;
using System.Text;
using UnityEngine;

/// <summary>
/// Does the host's part: starts the game on the stand-in engine, runs frames at 60 a second and
/// turns commands (tap, swipe, key, tilt, wait, show) into touches, keys and tilt.
/// </summary>
public static class Game
{
	/// <summary>Empties the engine, as a new launch of the app would, and builds the splash level.</summary>
	public static void Start(eEXTERNAL_Build_Type edition, RuntimePlatform platform, string prefsFile, bool clearPrefs)
	{
		Host.Reset(prefsFile, clearPrefs, Environment.TickCount);
		Host.SetPlatform(platform);
		PhoneSDK.Reset();
		MainMenuItemsManager._isFirstTimeloading = true;
		DetectThrow.isThrowEnabled = false;
		Host.RegisterLevel("PaperToss", Levels.BuildGame);
		Levels.BuildSplash(edition);
		Frames(2);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Host.HasQuit; i++)
			Host.Frame();
	}

	public static void Wait(float seconds) { Frames((int)Math.Round(seconds * 60)); }

	/// <summary>A touch pressed and released at the centre of the visible GUI item of that name.</summary>
	public static bool Tap(string name)
	{
		foreach (GUITexture gui in Host.Live<GUITexture>())
		{
			Vector3 p = gui.transform.position;
			if (gui.name == name && gui.enabled && OnScreen(p))
			{
				Touch(p.x, p.y, true, false);
				Touch(p.x, p.y, false, true);
				Frames(10);
				return true;
			}
		}
		Host.Print("No visible item named " + name);
		return false;
	}

	static bool OnScreen(Vector3 p) { return p.x >= 0 && p.x <= 1 && p.y >= 0 && p.y <= 1; }

	/// <summary>A touch pressed at one viewport point, moved and released at the other.</summary>
	public static void Swipe(float x1, float y1, float x2, float y2)
	{
		Touch(x1, y1, true, false);
		Touch((x1 + x2) / 2, (y1 + y2) / 2, false, false);
		Touch(x2, y2, false, true);
		Frames(10);
	}

	static void Touch(float x, float y, bool pressed, bool released)
	{
		Host.SetTouch(new Vector3(x * Screen.width, y * Screen.height, 0), pressed, released);
		Frames(1);
	}

	public static void Key(KeyCode key)
	{
		Host.SetKey(key, true, false);
		Frames(1);
		Host.SetKey(key, false, true);
		Frames(10);
	}

	public static void Tilt(float x, float y)
	{
		Host.SetTilt(new Vector3(x, y, 0));
		Frames(10);
	}

	/// <summary>What is on the screen: visible GUI textures and texts, and what OnGUI drew.</summary>
	public static string Show()
	{
		StringBuilder screen = new StringBuilder();
		foreach (GUITexture gui in Host.Live<GUITexture>())
			if (gui.enabled && gui.texture != null && OnScreen(gui.transform.position))
				screen.AppendLine("texture " + gui.name + " " + gui.texture.name + " at " + (Vector2)gui.transform.position + " " + gui.color);
		foreach (GUIText text in Host.Live<GUIText>())
			if (text.enabled && OnScreen(text.transform.position))
				screen.AppendLine("text " + text.name + " \"" + text.text + "\" at " + (Vector2)text.transform.position);
		foreach (var drawn in Host.Drawn)
			screen.AppendLine("drawn " + drawn.Value.name + " " + drawn.Key.width + "x" + drawn.Key.height);
		return screen.ToString();
	}

	/// <summary>Runs one command line; false when it is not understood.</summary>
	public static bool Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return true;
		float[] n = new float[words.Length - 1];
		for (int i = 1; i < words.Length; i++)
			float.TryParse(words[i], NumberStyles.Float, CultureInfo.InvariantCulture, out n[i - 1]);
		switch (words[0])
		{
			case "tap": return words.Length == 2 && Tap(words[1]);
			case "swipe": if (n.Length != 4) return false; Swipe(n[0], n[1], n[2], n[3]); return true;
			case "key": if (words.Length != 2 || words[1] != "escape") return false; Key(KeyCode.Escape); return true;
			case "tilt": if (n.Length != 2) return false; Tilt(n[0], n[1]); return true;
			case "wait": if (n.Length != 1) return false; Wait(n[0]); return true;
			case "show": Console.Write(Show()); return true;
		}
		return false;
	}
}
