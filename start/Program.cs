using System;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project start [edition] [android|iphone]. Reads commands from standard
/// input, one a line, until the game quits or the input ends. PlayerPrefs stay in PlayerPrefs.prefs.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		eEXTERNAL_Build_Type edition = eEXTERNAL_Build_Type.Free;
		if (args.Length > 0 && !Enum.TryParse(args[0], true, out edition))
		{
			Console.Error.WriteLine("Editions: " + string.Join(", ", Enum.GetNames(typeof(eEXTERNAL_Build_Type))));
			return 2;
		}
		RuntimePlatform platform = args.Length > 1 && args[1] == "iphone" ? RuntimePlatform.IPhonePlayer : RuntimePlatform.Android;
		Host.Output = Console.WriteLine;
		Game.Start(edition, platform, "PlayerPrefs.prefs", false);
		Console.WriteLine("Edition " + edition + " on " + platform + ". Commands: tap NAME, swipe X1 Y1 X2 Y2, key escape, tilt X Y, wait SECONDS, show");
		string line;
		while (!Host.HasQuit && (line = Console.ReadLine()) != null)
		{
			if (!Game.Execute(line))
				Console.WriteLine("Not understood: " + line);
		}
		return 0;
	}
}
