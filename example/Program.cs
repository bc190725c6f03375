using System;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: plays the game from its first scene on the engine stand-in, reading one command a
/// line from standard input.
/// Arguments: --size WIDTHxHEIGHT (1280x720), --dpi N (96), --platform desktop|android|NAME
/// (desktop), --prefs FILE (prefs.txt), --resources FOLDER (the Resources folder beside the program).
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int width = 1280, height = 720;
		float dpi = 96f;
		RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		string prefs = "prefs.txt";
		string resources = Path.Combine(AppContext.BaseDirectory, "Resources");
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			string value = args[i + 1];
			switch (args[i])
			{
			case "--size":
				string[] size = value.Split('x');
				width = int.Parse(size[0], CultureInfo.InvariantCulture);
				height = int.Parse(size[1], CultureInfo.InvariantCulture);
				break;
			case "--dpi": dpi = float.Parse(value, CultureInfo.InvariantCulture); break;
			case "--platform":
				platform = value == "desktop" ? RuntimePlatform.LinuxPlayer : value == "android" ? RuntimePlatform.Android : (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), value, true);
				break;
			case "--prefs": prefs = value; break;
			case "--resources": resources = value; break;
			default: Console.Error.WriteLine("unknown option " + args[i]); return 2;
			}
		}
		Host.Launch(width, height, dpi, platform, prefs, resources);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (line.Trim().Length > 0) Console.WriteLine("> " + line.Trim());
			if (!Host.Execute(line)) break;
		}
		return 0;
	}
}
