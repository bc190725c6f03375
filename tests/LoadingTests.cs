/*
 * Drives the loading scene and the boot screen's caption through timed ticks, and compares each
 * caption with the markup that Caption builds. Also checks how the screen metrics scale fonts and
 * GUI sizes with DPI, screen height and platform. The loading test launches the host under a
 * culture that writes a decimal comma, to check that localisation durations still parse. Each run
 * ends by asserting that it logged no errors.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The loading scene, its caption animation and the screen metrics.</summary>
public class LoadingTests
{
	// The caption after this many ticks: the current character magenta; the ones already passed, and the
	// last one from the first tick on, white.
	static string Caption(string text, int ticks)
	{
		// (ticks − 1) mod length makes the highlight wrap round. For "Loading", tick 1 marks L,
		// tick 7 marks g and tick 8 marks L again, with every earlier character white.
		int current = (ticks - 1) % text.Length;
		string shown = string.Empty;
		for (int i = 0; i < text.Length; i++)
		{
			// Tick 1 on "Loading" gives a magenta L, a plain "oadin" and a white g, because the
			// last character is white from the first tick.
			if (i == current) shown += "<color=magenta>" + text[i] + "</color>";
			else if (i < ticks - 1 || i == text.Length - 1) shown += "<color=white>" + text[i] + "</color>";
			else shown += text[i];
		}
		return shown;
	}

	[Fact]
	public void LoadingAnimatesTheCaptionWaitsAtNinetyPercentAndLoadsTheChosenLevel()
	{
		Run run = Run.At(22, prefs: "sceneToLoadData\tint\t3\n", dpi: 160f);
		run.Frames(1);
		GUIText caption = Run.Find<GUIText>("loading");
		// The caption's size is 2 × fSize, and fSize is dpi / 8 in the metrics table (320 → 40,
		// 200 → 25). So 160 dpi gives 20, doubled to 40.
		Assert.Equal(40, caption.fontSize);
		Assert.Equal("Loading", caption.text);
		Assert.Equal(0f, AudioListener.volume);

		run.Seconds(0.3f);
		Assert.Equal(Caption("Loading", 1), caption.text);
		// The second tick finds the load at 90%: the caption clears while the level waits.
		run.Seconds(0.4f);
		Assert.Equal(string.Empty, caption.text);
		Assert.Equal(22, Application.loadedLevel);

		// In these runs the level loaded is the saved sceneToLoadData plus two: 3 ends in level 5
		// and -1 ends in level 1.
		run.Seconds(0.5f);
		Assert.Equal(5, Application.loadedLevel);
		Assert.Equal("level 5 loaded: track 4", run.Lines.FindLast(l => l.StartsWith("level ")));
		Assert.Empty(run.Errors());

		run = Run.At(22, prefs: "sceneToLoadData\tint\t-1\nlanguageData\tint\t1\n");
		run.Frames(1);
		Assert.Equal("Načítání", Run.Find<GUIText>("loading").text);
		// 24 is twice the fSize of 12 that the metrics table gives for 100 dpi.
		Assert.Equal(24, Run.Find<GUIText>("loading").fontSize);
		run.Seconds(0.3f);
		Assert.Equal(Caption("Načítání", 1), Run.Find<GUIText>("loading").text);
		run.Seconds(0.9f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("level 1 loaded: main menu", run.Lines);
		Assert.Empty(run.Errors());

		// A decimal duration reads the same where the machine's culture writes a decimal comma (the prefs above choose Czech).
		string folder = Directory.CreateTempSubdirectory().FullName;
		Directory.CreateDirectory(Path.Combine(folder, "Localizations", "Czech"));
		File.WriteAllText(Path.Combine(folder, "Localizations", "Czech", "czech.xml"), "<Dialogues><Dialogue Id=\"21\" Text=\"Načítání\" Duration=\"2.5\"/></Dialogues>");
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo("cs-CZ");
		// The culture and the temporary folder are put back in finally, so a failed assert leaves
		// neither of them to later tests.
		try
		{
			// Host.Launch reads the folder made above, and dialogue 21's Duration "2.5" must come
			// back as 2.5 under cs-CZ.
			Host.Launch(1280, 720, 96f, RuntimePlatform.LinuxPlayer, run.PrefsFile, folder);
			Assert.Equal(2.5f, textLocalizationReader.tr.dialogues[21].duration);
			Assert.Equal("Načítání", textLocalizationReader.tr.dialogues[21].text);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
			Directory.Delete(folder, true);
		}
	}

	[Fact]
	public void BootCaptionHighlightsOneCharacterEveryFourTenthsAndWraps()
	{
		Run run = new Run(dpi: 160f);
		// The splash is disabled before the first frame, so the boot scene stays on its caption
		// and is still at level 0 after nine ticks.
		Run.Find<firstScene>("firstScene").enabled = false;
		run.Frames(1);
		GUIText caption = Run.Find<GUIText>("loadingText");
		Assert.Equal(40, caption.fontSize);
		Assert.Equal("Loading", caption.text);

		// No tick has come at 0.1 s. The first comes 0.2 s later, at 0.3 s, and then one every 0.4
		// s, so tick 9 checks the wrap back to the second character.
		run.Seconds(0.1f);
		Assert.Equal("Loading", caption.text);
		for (int ticks = 1; ticks <= 9; ticks++)
		{
			run.Seconds(ticks == 1 ? 0.2f : 0.4f);
			Assert.Equal(Caption("Loading", ticks), caption.text);
		}
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void ScreenMetricsFollowDpiHeightAndPlatform()
	{
		// The DPI given, then the DPI used, fSize, sizeGUIRatio and fy.
		(RuntimePlatform platform, int width, int height, float dpi, float used, int fSize, float ratio, float fy)[] cases = {
			(RuntimePlatform.LinuxPlayer, 1280, 720, 0f, 100f, 12, 1f, 0f),
			(RuntimePlatform.Android, 1280, 720, 320f, 320f, 40, 0.8f, 0f),
			(RuntimePlatform.Android, 2048, 1536, 264f, 264f, 33, 1f, 396f),
			(RuntimePlatform.IPhonePlayer, 1024, 768, 200f, 200f, 25, 1f, 160f),
			(RuntimePlatform.FlashPlayer, 2048, 1536, 264f, 264f, 33, 1f, 0f),
		};
		// Worked rows: a DPI of 0 is used as 100. 720 / 320 = 2.25 inches tall gives ratio 0.8,
		// while 5.8 and 7.2 inches give 1. fy is non-zero only in the 4:3 Android and iPhone rows;
		// the same 4:3 screen on FlashPlayer gives 0.
		foreach (var c in cases)
		{
			Run run = new Run(c.platform, c.width, c.height, c.dpi);
			screenSizeAndDPI ssd = screenSizeAndDPI.ssd;
			Assert.Same(Run.Find<screenSizeAndDPI>("screenSizeAndDPI"), ssd);
			// The rows use Assert.True with a message built from the tuple, so a failure names the
			// row and the value that was read.
			string at = c.ToString();
			Assert.True(c.used == ssd.screenDPI, at + " dpi " + ssd.screenDPI);
			Assert.True(c.fSize == ssd.fSize, at + " fSize " + ssd.fSize);
			Assert.True(c.ratio == ssd.sizeGUIRatio, at + " ratio " + ssd.sizeGUIRatio);
			Assert.True(c.fy == ssd.fy, at + " fy " + ssd.fy);
			// guiW and guiH are both half the DPI used: 100 dpi gives 50 and 320 gives 160.
			Assert.Equal(c.used / 2, ssd.guiW);
			Assert.Equal(c.used / 2, ssd.guiH);
			Assert.Equal(c.height / c.used, ssd.scrrenHeightInch, 4);
			Assert.Equal(c.width / (float)c.height, ssd.screenRatio, 4);
			run.Frames(1);
			// The boot caption's font is twice fSize, for example 2 × 33 = 66 at 264 dpi.
			Assert.Equal(2 * ssd.fSize, Run.Find<GUIText>("loadingText").fontSize);
			Assert.Empty(run.Errors());
		}
	}
}
