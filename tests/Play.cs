using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the start's own code, with fresh PlayerPrefs, and reads what came out.</summary>
public static class Play
{
	public static readonly string Prefs = Path.Combine(Path.GetTempPath(), "game-tests.prefs");

	public static void Launch(eEXTERNAL_Build_Type edition = eEXTERNAL_Build_Type.Free, RuntimePlatform platform = RuntimePlatform.Android)
	{
		Game.Start(edition, platform, Prefs, true);
	}

	/// <summary>Launches and waits for the splash and loading, up to the settled main menu.</summary>
	public static void ToMenu(eEXTERNAL_Build_Type edition = eEXTERNAL_Build_Type.Free, RuntimePlatform platform = RuntimePlatform.Android)
	{
		Launch(edition, platform);
		Game.Wait(4);
	}

	/// <summary>From the menu into the first place's gameplay.</summary>
	public static void ToGame()
	{
		ToMenu();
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

	public static bool Asked(string request) { return PhoneSDK.Requests.Contains(request); }
}
