using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the start's own code, with fresh PlayerPrefs, and reads what came out.</summary>
public static class Play
{
	public static readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-tests.prefs");

	/// <summary>A fresh install, or a new launch on the PlayerPrefs of the last one when keepPrefs.</summary>
	public static void Launch(eEXTERNAL_Build_Type edition = eEXTERNAL_Build_Type.Free, RuntimePlatform platform = RuntimePlatform.Android, bool keepPrefs = false)
	{
		Game.Start(edition, platform, Prefs, !keepPrefs);
	}

	/// <summary>Launches and waits for the splash and loading, up to the settled main menu.</summary>
	public static void ToMenu(eEXTERNAL_Build_Type edition = eEXTERNAL_Build_Type.Free, RuntimePlatform platform = RuntimePlatform.Android, bool keepPrefs = false)
	{
		Launch(edition, platform, keepPrefs);
		Game.Wait(4);
	}

	/// <summary>From the menu into the first place's gameplay, with a PlayerPrefs flag (e.g. KidsMode) set to 1 first.</summary>
	public static void ToGame(string flag = null)
	{
		ToMenu();
		if (flag != null)
			PlayerPrefs.SetInt(flag, 1);
		Assert.True(Game.Tap("ButtonArea_1"));
		Game.Wait(1);
	}

	public static T Find<T>(string name) where T : Component
	{
		foreach (T c in Host.Live<T>())
			if (c.name == name)
				return c;
		return null;
	}

	/// <summary>The name of the texture on the live GUITexture of that name.</summary>
	public static string Tex(string name) { return Find<GUITexture>(name).texture.name; }

	public static bool Asked(string request) { return PhoneSDK.Requests.Contains(request); }
}
