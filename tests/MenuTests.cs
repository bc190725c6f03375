/*
 * Launches the main menu on chosen prefs and clicks through it as a player would. It checks the
 * page reached, the buttons listed, what was saved to PlayerPrefs and which car part renderers are
 * shown or painted. Go is used for clicks that move the camera, because it waits two seconds
 * before the next click; plain clicks are used where the page changes at once. Several tests
 * relaunch the menu on the prefs file the previous run wrote, to check that a choice carries into
 * the next launch.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The main menu as a player goes through it: pages, car and track choice, parts, paint, sound,
/// video, difficulty and language, and the lock and hood-stripe rules those screens rely on.
/// </summary>
public class MenuTests
{
	/// <summary>
	/// The main page's English buttons, used by each test that returns to that page.
	/// </summary>
	static readonly List<string> MainButtons = new List<string> { "Play", "Options", "Credits", "Quit" };

	// The main menu built on these prefs, after its first frame.
	static Run Menu(string prefs = "")
	{
		// Level 1 is the menu scene. One frame runs before any test reads or clicks its buttons.
		Run run = Run.At(1, prefs: prefs);
		run.Frames(1);
		return run;
	}

	// Clicks a button that moves the camera and waits until the menu takes clicks again.
	static void Go(Run run, string text)
	{
		run.Click(text);
		run.Seconds(2);
	}

	/// <summary>
	/// A part counts as shown when its renderer is enabled; the game object's active flag is not
	/// read.
	/// </summary>
	static bool Shown(Transform part) { return part.gameObject.renderer.enabled; }

	static Color Paint(Transform part) { return part.gameObject.renderer.material.color; }

	// Indices of the hood stripes that are shown.
	static List<int> ShownStripes(ingameTuningManager car)
	{
		List<int> shown = new List<int>();
		// Every kapotyPruhy slot is scanned, so a result such as { 4 } means exactly one stripe
		// renderer is on.
		for (int i = 0; i < car.kapotyPruhy.Length; i++) if (Shown(car.kapotyPruhy[i])) shown.Add(i);
		return shown;
	}

	static mainMenu.Page Page() { return mainMenu.mm.currentPage; }

	[Fact]
	public void MainOptionsAndCreditsPagesShowTheirItemsAndBackReturnsToMain()
	{
		Run run = Menu();
		Assert.Equal(MainButtons, Run.Buttons());
		Assert.Equal(new Color(0.3f, 0.3f, 0.3f), Run.Find<qualitySettings>("qualitySettings").sceneMaterials[0].color);

		Go(run, "Options");
		Assert.Equal(new List<string> { "Sound", "Video", "Difficulty", "Language", "Back" }, Run.Buttons());
		Go(run, "Back");
		Assert.Equal(MainButtons, Run.Buttons());

		Go(run, "Credits");
		Assert.Equal("label", Run.Drawn("Made by the game's developers. Thanks for playing!").kind);
		Assert.Equal(new List<string> { "Back" }, Run.Buttons());
		Go(run, "Back");
		Assert.Equal(MainButtons, Run.Buttons());
		// Back from Credits returns the camera to cameraPoint11. Vector3 == compares within
		// Unity's small tolerance, so the move must be finished inside Go's two seconds.
		Assert.True(Engine.Find("cameraPoint11").transform.position == Engine.Find("Main Camera").transform.position);
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void CarArrowShowsTheNextCarAndOnlyAnUnlockedCarIsSelected()
	{
		Run run = Menu();
		Go(run, "Play");
		Assert.Contains("Select", Run.Buttons());
		// With carUnlockedIndexData unset, car02 is shown but locked, so Locked replaces Select.
		run.Click(">");
		Assert.True(Engine.Find("car02").activeSelf);
		Assert.False(Engine.Find("car01").activeSelf);
		Assert.Contains("Locked", Run.Buttons());
		Assert.DoesNotContain("Select", Run.Buttons());
		// Clicking Locked and waiting three seconds leaves the page at Play and saves no car
		// index.
		run.Click("Locked");
		run.Seconds(3);
		Assert.Equal(mainMenu.Page.Play, Page());
		Assert.False(PlayerPrefs.HasKey("carIndexMenuData"));
		Assert.Empty(run.Errors());

		// With carUnlockedIndexData 1 the second car is free. Select saves index 1 under both car
		// keys and moves the camera to the first track poster.
		run = Menu("carUnlockedIndexData\tint\t1\n");
		Go(run, "Play");
		run.Click(">");
		run.Click("Select");
		run.Seconds(3);
		Assert.Equal(1, PlayerPrefs.GetInt("carIndexMenuData"));
		Assert.Equal(1, PlayerPrefs.GetInt("carIndexIngameTrackData"));
		Assert.Equal(mainMenu.Page.SelectTrack, Page());
		Assert.True(Engine.Find("posterPoint0").transform.position == Engine.Find("Main Camera").transform.position);
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void TrackPagesShowCompletionLapsAndLockAndPlayStartsTheRace()
	{
		// wasWonData 2 marks the track of level 2 as won, so only poster 0 shows its completed
		// badge.
		Run run = Menu("wasWonData 2\tint\t1\nsceneToLoadData\tint\t-1\n");
		Assert.True(Engine.Find("posterCompleted0").activeSelf);
		Assert.False(Engine.Find("posterCompleted1").activeSelf);
		TextMesh label0 = Run.Find<TextMesh>("posterText0");
		TextMesh label1 = Run.Find<TextMesh>("posterText1");

		Go(run, "Play");
		run.Click("Select");
		run.Seconds(3);
		Assert.Equal("Laps 1", label0.text);
		Assert.Contains("Play", Run.Buttons());

		// Both labels are blank while the camera moves to the next poster. After a second the
		// second label reads "Laps 1 R" and that track is locked.
		run.Click(">");
		Assert.Equal("", label0.text);
		Assert.Equal("", label1.text);
		run.Seconds(1);
		Assert.Equal("Laps 1 R", label1.text);
		Assert.Contains("Locked", Run.Buttons());
		Assert.DoesNotContain("Play", Run.Buttons());

		run.Seconds(1);
		run.Click("<");
		run.Seconds(2);
		Assert.Equal("Laps 1", label0.text);
		// Play on track 0 stores 0 in both levelToLoadData and sceneToLoadData, then switches to
		// level 22.
		run.Click("Play");
		Assert.True(PlayerPrefs.HasKey("levelToLoadData"));
		Assert.Equal(0, PlayerPrefs.GetInt("levelToLoadData"));
		Assert.Equal(0, PlayerPrefs.GetInt("sceneToLoadData"));
		Assert.Equal(22, Application.loadedLevel);
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void WheelPagePreviewsSelectSavesAndBackRevertsToTheSavedWheel()
	{
		// kolaUnlockedIndexData 1 frees index 1. The arrows only preview a variant (kolaA and
		// kolaD together), and Back restores the saved variant without saving.
		Run run = Menu("kolaUnlockedIndexData\tint\t1\n");
		ingameTuningManager car = Run.Find<ingameTuningManager>("car01");
		Go(run, "Play");
		Go(run, "tuningIcon0");
		Assert.Equal(mainMenu.Page.selectKolo, Page());
		run.Click(">");
		Assert.True(Shown(car.kolaA[1]));
		Assert.True(Shown(car.kolaD[1]));
		Assert.False(Shown(car.kolaA[0]));
		Go(run, "Back");
		Assert.Equal(mainMenu.Page.Play, Page());
		Assert.True(Shown(car.kolaA[0]));
		Assert.False(Shown(car.kolaA[1]));
		Assert.False(PlayerPrefs.HasKey("kolaIndexDatacar01"));

		Go(run, "tuningIcon0");
		run.Click(">");
		// Select saves kolaIndexDatacar01 and returns to Play.
		Go(run, "Select");
		Assert.Equal(1, PlayerPrefs.GetInt("kolaIndexDatacar01"));
		Assert.Equal(mainMenu.Page.Play, Page());

		// Previewing index 0 and backing out restores the saved index 1, not the default 0.
		Go(run, "tuningIcon0");
		run.Click("<");
		Assert.True(Shown(car.kolaA[0]));
		Go(run, "Back");
		Assert.True(Shown(car.kolaA[1]));
		Assert.False(Shown(car.kolaA[0]));
		Assert.Equal(1, PlayerPrefs.GetInt("kolaIndexDatacar01"));
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void PalettePaintsBodyAndStripesSelectSavesAndBackReverts()
	{
		Run run = Menu("pruhyUnlockedIndexData\tint\t1\n");
		ingameTuningManager car = Run.Find<ingameTuningManager>("car01");
		Color[] colors = carColorManager.ccm.carColors;
		Go(run, "Play");

		// Palette clicks take effect at once, so no wait follows them. palette3 paints both the
		// karoserie and the kapoty with carColors[3].
		run.Click("paletteIcon");
		run.Click("palette3");
		Assert.Equal(colors[3], Paint(car.karoserie));
		Assert.Equal(colors[3], Paint(car.kapoty[0]));
		// Back from the palette returns to Play, repaints colour 0 and leaves colorIndexDatacar01
		// unset.
		run.Click("Back");
		Assert.Equal(mainMenu.Page.Play, Page());
		Assert.Equal(colors[0], Paint(car.karoserie));
		Assert.False(PlayerPrefs.HasKey("colorIndexDatacar01"));

		run.Click("paletteIcon");
		run.Click("palette3");
		run.Click("Select");
		Assert.Equal(mainMenu.Page.Play, Page());
		Assert.Equal(3, PlayerPrefs.GetInt("colorIndexDatacar01"));
		Assert.Equal(colors[3], Paint(car.karoserie));

		// One arrow on page tuningIcon7 shows stripe slot 0 in colour 11. With hood 0 and stripe 1
		// the slot is 2 × 0 − 1 + 1 = 0.
		Go(run, "tuningIcon7");
		run.Click(">");
		Assert.Equal(new List<int> { 0 }, ShownStripes(car));
		Assert.Equal(colors[11], Paint(car.kapotyPruhy[0]));
		// Opened from the stripe page, the palette paints only the stripe. Back then returns to
		// the pruhy page and restores colour 11 without saving.
		run.Click("paletteIcon");
		run.Click("palette2");
		Assert.Equal(colors[2], Paint(car.kapotyPruhy[0]));
		Assert.Equal(colors[3], Paint(car.karoserie));
		run.Click("Back");
		Assert.Equal(mainMenu.Page.pruhy, Page());
		Assert.Equal(colors[11], Paint(car.kapotyPruhy[0]));
		Assert.False(PlayerPrefs.HasKey("colorPruhyIndexDatacar01"));
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void SoundPageSavesMuteVolumeAndMusic()
	{
		Run run = Menu();
		Go(run, "Options");
		// The volume moves in steps of 0.1 from 0.5. The precision argument absorbs float
		// rounding.
		run.Click("Sound");
		Assert.Equal(0.5f, AudioListener.volume);
		Assert.Equal(new List<string> { "Off", "<", ">", "On", "Back" }, Run.Buttons());
		run.Click(">");
		Assert.Equal(0.6, AudioListener.volume, 4);
		run.Click("<");
		Assert.Equal(0.5, AudioListener.volume, 4);

		// While muted, the arrows still change and save VolumeData (0.5 → 0.6 → 0.4), but the
		// listener stays at 0 until On restores the saved 0.4.
		run.Click("Off");
		Assert.Equal(1, PlayerPrefs.GetInt("muteData"));
		Assert.Equal(0f, AudioListener.volume);

		run.Click(">");
		Assert.Equal(0.6, PlayerPrefs.GetFloat("VolumeData"), 4);
		run.Click("<");
		run.Click("<");
		Assert.Equal(0.4, PlayerPrefs.GetFloat("VolumeData"), 4);
		Assert.Equal(0f, AudioListener.volume);

		run.Click("On");
		Assert.Equal(0, PlayerPrefs.GetInt("muteData"));
		Assert.Equal(0.4, AudioListener.volume, 4);

		// After unmuting, the first On left is the music button. It saves musicData 0, and that
		// button then reads Off.
		run.Click("On");
		Assert.Equal(0, PlayerPrefs.GetInt("musicData", 1));
		Assert.Equal(new List<string> { "Off", "<", ">", "Off", "Back" }, Run.Buttons());
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void VideoPagesApplyAndSaveSettingsThatComeBackOnTheNextLaunch()
	{
		Run run = Menu();
		Go(run, "Options");
		// Each video page applies its setting to QualitySettings at once and saves it. The number
		// after a label picks between buttons that share that label.
		run.Click("Video");
		run.Click("<");
		Assert.Equal(1, QualitySettings.masterTextureLimit);
		run.Click(">", 2);
		run.Click(">", 2);
		Assert.Equal(1, QualitySettings.pixelLightCount);
		run.Click(">", 2);
		// Two clicks on the second arrow give pixelLightCount 1, and two more give 3.
		Assert.Equal(3, QualitySettings.pixelLightCount);
		run.Click(">", 3);
		Assert.Equal(1, PlayerPrefs.GetInt("textureQualityData"));
		Assert.Equal(3, PlayerPrefs.GetInt("lightingQualityData"));
		Assert.Equal(1, PlayerPrefs.GetInt("shadingQualityData"));

		run.Click("Next");
		run.Click(">", 1);
		Assert.Equal(2, PlayerPrefs.GetInt("shadowQualityData"));
		run.Click(">", 2);
		run.Click(">", 2);
		Assert.Equal(390, PlayerPrefs.GetInt("distanceValueData"));
		run.Click("<", 2);
		// Distance moves 45 per step: 390 down one step is 345.
		Assert.Equal(345, PlayerPrefs.GetInt("distanceValueData"));
		run.Click(">", 3);
		Assert.Equal(2, QualitySettings.antiAliasing);
		run.Click(">", 3);
		Assert.Equal(4, QualitySettings.antiAliasing);
		Assert.Equal(2, PlayerPrefs.GetInt("AAData"));

		run.Click("Next");
		Assert.Equal(new List<string> { "Off", "Off", "On", "Back" }, Run.Buttons());
		run.Click("Off", 1);
		run.Click("On", 2);
		Assert.Equal(1, PlayerPrefs.GetInt("bloomData"));
		Assert.Equal(0, PlayerPrefs.GetInt("fogData", 1));
		Assert.Empty(run.Errors());

		// QualitySettings keeps its values from one run to the next, so they are zeroed before the
		// relaunch. The asserts below then prove the saved prefs were applied again.
		QualitySettings.masterTextureLimit = 0;
		QualitySettings.pixelLightCount = 0;
		QualitySettings.antiAliasing = 0;
		run = Menu(File.ReadAllText(run.PrefsFile));
		Assert.Equal(1, QualitySettings.masterTextureLimit);
		Assert.Equal(3, QualitySettings.pixelLightCount);
		Assert.Equal(4, QualitySettings.antiAliasing);
		Go(run, "Options");
		run.Click("Video");
		Assert.Equal("label", Run.Drawn("Very high").kind);
		run.Click("Next");
		Assert.Equal("label", Run.Drawn("Soft").kind);
		Assert.Equal("label", Run.Drawn("4x").kind);
		Assert.Equal(345, mainMenu.mm.distanceValue);
		run.Click("Next");
		Assert.Equal(new List<string> { "On", "Off", "Off", "Back" }, Run.Buttons());
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void DifficultyArrowsStepWithinEasyToHardAndSave()
	{
		Run run = Menu();
		Go(run, "Options");
		run.Click("Difficulty");
		Assert.NotNull(Run.Drawn("Normal"));
		// Difficulty stops at both ends. From Normal two > clicks stop at Hard (2), and three <
		// clicks from Hard stop at Easy (0).
		run.Click(">");
		run.Click(">");
		Assert.NotNull(Run.Drawn("Hard"));
		Assert.Equal(2, PlayerPrefs.GetInt("difficultyData"));
		run.Click("<");
		run.Click("<");
		run.Click("<");
		Assert.NotNull(Run.Drawn("Easy"));
		Assert.Equal(0, PlayerPrefs.GetInt("difficultyData"));
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void LanguageArrowSwitchesTheMenuToCzechAndTheNextLaunchKeepsIt()
	{
		Run run = Menu();
		Go(run, "Options");
		run.Click("Language");
		// One > picks Czech (languageData 1). The Options labels, the video quality names and
		// trackTextsMenuInfo all switch with it.
		run.Click(">");
		Assert.Equal(1, PlayerPrefs.GetInt("languageData"));
		Assert.Equal(new List<string> { "<", ">", "Zpět" }, Run.Buttons());
		Assert.NotNull(Run.Drawn("Čeština"));
		run.Click("Zpět");
		Assert.Equal(new List<string> { "Zvuk", "Obraz", "Obtížnost", "Jazyk", "Zpět" }, Run.Buttons());
		run.Click("Obraz");
		Assert.NotNull(Run.Drawn("Velmi vysoké"));
		Assert.Equal("Kola 1", mainMenu.mm.trackTextsMenuInfo[0]);
		Assert.Empty(run.Errors());

		// Relaunching on the saved prefs keeps the main page in Czech.
		run = Menu(File.ReadAllText(run.PrefsFile));
		Assert.Equal(new List<string> { "Hrát", "Nastavení", "Autoři", "Ukončit" }, Run.Buttons());
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void AFirstWinUnlocksTheNextCarAndPartsWhoseIconsLightUntilTheirPageOpens()
	{
		// Winning the level-2 race from a fresh start and pressing Continue returns to the menu's
		// Play page, with icons 0 and 7 lit and car02 free.
		Run run = Run.At(2);
		RaceTests.Drive(run);
		run.Click("Continue");
		run.Seconds(3f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(mainMenu.Page.Play, Page());
		Assert.Contains("tuningIconOn0", Run.Buttons());
		Assert.Contains("tuningIconOn7", Run.Buttons());
		run.Click(">");
		Assert.True(Engine.Find("car02").activeSelf);
		Assert.Contains("Select", Run.Buttons());
		run.Click("<");
		Go(run, "tuningIconOn0");
		run.Click(">");
		Assert.True(Shown(Run.Find<ingameTuningManager>("car01").kolaA[1]));
		Assert.Contains("Select", Run.Buttons());
		Assert.Empty(run.Errors());

		// On the next launch icon 0 is no longer lit, because its page was opened, while icon 1
		// is.
		run = Menu(File.ReadAllText(run.PrefsFile));
		Go(run, "Play");
		Assert.Contains("tuningIcon0", Run.Buttons());
		Assert.Contains("tuningIconOn1", Run.Buttons());
		Assert.Empty(run.Errors());
	}

	// The car's boundaries (car 1 locked at unlocked 0, free at unlocked 1) are in the car test.
	[Fact]
	public void LockBoundariesLeaveTheUnlockedIndexFreeAndLockTheNextForTracksAndParts()
	{
		// Tracks and pKridlo both have unlocked index 2: index 2 stays free and the next one is
		// locked.
		Run run = Menu("levelUnlockedIndexData\tint\t2\npKridloUnlockedIndexData\tint\t2\n");
		ingameTuningManager car = Run.Find<ingameTuningManager>("car01");
		Go(run, "Play");
		Go(run, "tuningIcon4");
		run.Click(">");
		run.Click(">");
		Assert.Contains("Select", Run.Buttons());
		// The third step is locked yet shows predKridla[2], and one step back is saved as 2. So
		// here the page index runs one ahead of the predKridla slot.
		run.Click(">");
		Assert.True(Shown(car.predKridla[2]));
		Assert.Contains("Locked", Run.Buttons());
		// Clicking Locked stays on the pKridlo page and saves nothing.
		run.Click("Locked");
		run.Seconds(2);
		Assert.Equal(mainMenu.Page.pKridlo, Page());
		Assert.False(PlayerPrefs.HasKey("pKridloIndexLoadcar01"));
		run.Click("<");
		Go(run, "Select");
		Assert.Equal(2, PlayerPrefs.GetInt("pKridloIndexLoadcar01"));

		// Select on Play goes to the tracks. Two steps reach track 2, which offers Play; track 3
		// is Locked, and clicking it loads no level.
		run.Click("Select");
		run.Seconds(3);
		for (int i = 0; i < 2; i++)
		{
			run.Click(">");
			run.Seconds(2);
		}
		Assert.Contains("Play", Run.Buttons());
		run.Click(">");
		run.Seconds(2);
		Assert.Contains("Locked", Run.Buttons());
		run.Click("Locked");
		Assert.Equal(1, Application.loadedLevel);
		Assert.False(PlayerPrefs.HasKey("levelToLoadData"));
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void HoodStripeShownIsSlotTwiceTheHoodMinusOnePlusTheStripe()
	{
		// Hood 2 is chosen and saved; with stripe 0, no stripe is shown.
		Run run = Menu("kapotaUnlockedIndexData\tint\t4\npruhyUnlockedIndexData\tint\t2\n");
		ingameTuningManager car = Run.Find<ingameTuningManager>("car01");
		Go(run, "Play");
		Go(run, "tuningIcon6");
		run.Click(">");
		run.Click(">");
		Go(run, "Select");
		Assert.Empty(ShownStripes(car));

		// Worked slots for 2 × hood − 1 + stripe: hood 2 with stripe 1 gives 4 and with stripe 2
		// gives 5; hood 1 with stripe 2 gives 3; hood 4 with stripe 2 gives 9.
		Go(run, "tuningIcon7");
		run.Click(">");
		Assert.Equal(new List<int> { 4 }, ShownStripes(car));
		run.Click(">");
		Assert.Equal(new List<int> { 5 }, ShownStripes(car));
		Go(run, "Select");

		Go(run, "tuningIcon6");
		run.Click("<");
		Assert.Equal(new List<int> { 3 }, ShownStripes(car));
		run.Click(">");
		run.Click(">");
		run.Click(">");
		Assert.Equal(new List<int> { 9 }, ShownStripes(car));
		Assert.Empty(run.Errors());
	}
}
