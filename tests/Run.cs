using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One launch of the game through the host program, on a fresh prefs file, with the printed
/// lines collected. Start builds level 0 as the host does; At builds any level directly.
/// </summary>
public class Run
{
	public readonly List<string> Lines = new List<string>();
	public readonly string PrefsFile;

	public Run(RuntimePlatform platform = RuntimePlatform.LinuxPlayer, int width = 1280, int height = 720, float dpi = 96f, string prefs = "")
	{
		PrefsFile = Path.GetTempFileName();
		File.WriteAllText(PrefsFile, prefs);
		Host.Launch(width, height, dpi, platform, PrefsFile, Path.Combine(System.AppContext.BaseDirectory, "Resources"));
		Engine.Output = Lines.Add;
	}

	public static Run At(int level, RuntimePlatform platform = RuntimePlatform.LinuxPlayer, string prefs = "", float dpi = 96f)
	{
		Run run = new Run(platform, 1280, 720, dpi, prefs);
		Engine.LoadLevel(level);
		return run;
	}

	public void Frames(int count) { Host.Frames(count); }
	public void Seconds(float seconds) { Host.Frames((int)System.Math.Round(seconds * 60)); }
	public void Click(string text, int occurrence = 1) { Assert.True(Host.Click(text, occurrence), "no button " + text); }
	public void Tap(float x, float y) { Host.Tap(x, y); }

	public static T Find<T>(string name) where T : Component
	{
		return Engine.Find(name).GetComponent<T>();
	}

	public static List<string> Buttons()
	{
		List<string> texts = new List<string>();
		foreach (Drawn drawn in Engine.LastDrawn) if (drawn.kind == "button") texts.Add(drawn.text);
		return texts;
	}

	public static Drawn Drawn(string text)
	{
		return Engine.LastDrawn.Find(d => d.text == text);
	}

	public List<string> Errors() { return Lines.FindAll(l => l.StartsWith("error")); }
}
