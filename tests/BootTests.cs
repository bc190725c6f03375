/*
 * Launches at 1920×1080 and checks the boot splash, the prefs written on first launch once the
 * splash time is over, and the switch to level 22 with sceneToLoadData -1.
 */
using UnityEngine;
using Xunit;

/// <summary>Boot splash, loading and screen metrics.</summary>
public class BootTests
{
	[Fact]
	public void BootSizesTheSplashWritesFirstLaunchDefaultsAndRequestsTheLoader()
	{
		Run run = new Run(width: 1920, height: 1080);
		run.Frames(1);
		// The splash is a square as tall as the screen, centred across its width: (1920 − 1080) /
		// 2 = 420.
		Assert.Equal(new Rect(420, 0, 1080, 1080), Run.Find<GUITexture>("firstScene").pixelInset);
		Assert.False(PlayerPrefs.HasKey("wasSeOptionstData"));

		run.Seconds(3.5f);
		Assert.Equal(1, PlayerPrefs.GetInt("wasSeOptionstData"));
		Assert.Equal(570, PlayerPrefs.GetInt("distanceValueData"));
		Assert.Equal(-1, PlayerPrefs.GetInt("sceneToLoadData"));
		Assert.Equal(22, Application.loadedLevel);
		Assert.Contains("sceneToLoadData\tint\t-1", System.IO.File.ReadAllText(run.PrefsFile));
		Assert.Empty(run.Errors());
	}
}
