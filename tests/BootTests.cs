using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class BootTests
{
	[Fact]
	public void FirstSceneSavesDefaultsAndLoadsTheLastLevel()
	{
		string prefs = Path.GetTempFileName();
		File.Delete(prefs);
		List<int> built = new List<int>();
		Engine.Configure(1280, 720, 96f, RuntimePlatform.LinuxPlayer, prefs, null, 23);
		Engine.BuildLevel = level =>
		{
			built.Add(level);
			if (level != 0) return;
			new GameObject("screenSizeAndDPI").AddComponent<screenSizeAndDPI>();
			GameObject splash = new GameObject("firstScene");
			splash.AddComponent<firstScene>().gameIcon = splash.AddComponent<GUITexture>();
		};
		Engine.LoadLevel(0);
		for (int i = 0; i < 240; i++) Engine.Frame();

		Assert.Equal(new[] { 0, 22 }, built);
		Assert.Equal(-1, PlayerPrefs.GetInt("sceneToLoadData"));
		Assert.Equal(1, PlayerPrefs.GetInt("wasSeOptionstData"));
		Assert.Equal(570, PlayerPrefs.GetInt("distanceValueData"));
		Assert.Contains("sceneToLoadData\tint\t-1", File.ReadAllText(prefs));
	}
}
