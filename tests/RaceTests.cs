/*
 * Starts race levels on chosen prefs and platforms and drives the player's car with simulated
 * keys, touches and taps. It checks the car state on CarMain.cm, the HUD texts and GUI textures,
 * the saved prefs and the level loaded afterwards. Drive, Pass and AIFinishesFirst move a race
 * forward. Drive holds full throttle for five seconds. Pass crosses the line and puts the car back
 * at the origin for another lap. AIFinishesFirst sets the AI car over the line for one frame, so
 * the player finishes second; MenuTests also calls Drive to win a race before returning to the
 * menu.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>A race on the tracks: settings, cars, touch and key controls, nitro, radio, pause, finish and HUD.</summary>
public class RaceTests
{
	[Fact]
	public void RaceAppliesTheSavedGraphicsDifficultyAndSoundOptions()
	{
		// fogDensity keeps its value from one run to the next, so it is zeroed first. The 0.01
		// read later must then come from fogData 1.
		RenderSettings.fogDensity = 0f;
		Run run = Run.At(2, prefs: "bloomData\tint\t1\ncameraMotionData\tint\t0\nlightingQualityData\tint\t0\ndifficultyData\tint\t0\ndistanceValueData\tint\t450\nfogData\tint\t1\nVolumeData\tfloat\t0.7\n");
		Assert.True(Run.Find<Bloom>("Main Camera").enabled);
		Assert.False(Run.Find<CameraMotionBlur>("Main Camera").enabled);
		Assert.False(Run.Find<Light>("Spotlight").enabled);
		Assert.False(Run.Find<Light>("Lamp").enabled);
		Assert.False(Engine.Find("collidersToDisable").activeSelf);
		Assert.Equal(450f, Run.Find<Camera>("Main Camera").farClipPlane);
		Assert.Equal(0.01f, RenderSettings.fogDensity);
		Assert.Equal(new Color(0.6f, 0.6f, 0.7f), RenderSettings.fogColor);
		// These prefs spawn exactly one halo, at (10, 6, 20), under setQualitySettings.
		List<GameObject> halos = new List<GameObject>(Engine.Objects).FindAll(go => go.name == "haloPrefab(Clone)");
		Assert.Single(halos);
		Assert.Equal(new Vector3(10f, 6f, 20f), halos[0].transform.position);
		Assert.Same(Engine.Find("setQualitySettings").transform, halos[0].transform.parent);

		// The volume is 0 at 0.1 s and the saved 0.7 at 0.2 s, so the race raises it only after a
		// short delay.
		run.Seconds(0.1f);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal(new Color(0.8f, 0.8f, 0.8f), Run.Find<Light>("Directional light").color);
		// The race's fog and sun follow the menu's options, not the menu scene's quality part.
		Assert.Equal(0.8f, Run.Find<Light>("Directional light").shadowStrength);
		Assert.True(RenderSettings.fog);
		run.Seconds(0.1f);
		Assert.Equal(0.7f, AudioListener.volume);
		Assert.Empty(run.Errors());

		RenderSettings.fogDensity = 0f;
		// The opposite prefs give bloom off, motion blur on and the lamp on as a pixel light, with
		// no fog. muteData 1 keeps the listener at 0 despite VolumeData 0.7.
		run = Run.At(2, prefs: "bloomData\tint\t0\ncameraMotionData\tint\t1\nlightingQualityData\tint\t1\nfogData\tint\t0\nVolumeData\tfloat\t0.7\nmuteData\tint\t1\n");
		Assert.False(Run.Find<Bloom>("Main Camera").enabled);
		Assert.True(Run.Find<CameraMotionBlur>("Main Camera").enabled);
		Assert.True(Run.Find<Light>("Lamp").enabled);
		Assert.Equal(LightRenderMode.ForcePixel, Run.Find<Light>("Lamp").renderMode);
		Assert.Equal(0f, RenderSettings.fogDensity);
		run.Seconds(0.2f);
		Assert.False(RenderSettings.fog);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void PlayerCarWearsItsSavedPartsAndTheAICarRandomOnes()
	{
		Run run = Run.At(2, prefs: "carIndexIngameTrackData\tint\t1\ncolorIndexDatacar02\tint\t3\nkolaIndexDatacar02\tint\t2\npNaraznikIndexDatacar02\tint\t1\nkapotyIndexcar02\tint\t2\nkapotyPruhyIndexcar02\tint\t1\n");
		// As if the grille had taken the body paint: the chosen bumper gives it back its own colour.
		GameObject car = Engine.Find("car02");
		Part(car, "frontBumper1Grille").material.color = new Color(1f, 0f, 0f);
		run.Frames(1);
		Assert.True(car.activeSelf);
		Assert.False(Engine.Find("car01").activeSelf);
		// colorIndexDatacar02 3 paints body, hood2 and frontBumper1 in (1, 0.9, 0).
		Color yellow = new Color(1f, 0.9f, 0f);
		Assert.Equal(yellow, Part(car, "body").material.color);
		Assert.Equal(yellow, Part(car, "hood2").material.color);
		Assert.Equal(yellow, Part(car, "frontBumper1").material.color);
		foreach (string wheel in new[] { "wheelFrontLeft", "wheelFrontRight", "wheelRearLeft", "wheelRearRight" })
			Assert.Equal(new List<int> { 2 }, Shown(car, wheel));
		Assert.Equal(new List<int> { 1 }, Shown(car, "frontBumper"));
		Assert.True(Part(car, "frontBumper1Grille").enabled);
		Assert.False(Part(car, "frontBumper0Grille").enabled);
		// The red set before the first frame is replaced by the grille's own 0.2 grey once bumper
		// 1 is applied.
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f), Part(car, "frontBumper1Grille").material.color);
		Assert.Equal(new List<int> { 2 }, Shown(car, "hood"));
		// hoodStripe4 is slot 2 × 2 − 1 + 1 = 4, for hood 2 and stripe 1.
		Assert.Equal(new List<int> { 4 }, Shown(car, "hoodStripe"));
		Assert.Equal(new Color(0f, 0f, 0f), Part(car, "hoodStripe4").material.color);

		GameObject ai = Engine.Find("aiCar");
		// The AI car's parts are random, so the test reads its front-left wheel variant, checks
		// that it falls between 0 and 4, and checks that the other three wheels match it.
		int wheels = Assert.Single(Shown(ai, "wheelFrontLeft"));
		Assert.InRange(wheels, 0, 4);
		foreach (string wheel in new[] { "wheelFrontRight", "wheelRearLeft", "wheelRearRight" })
			Assert.Equal(new List<int> { wheels }, Shown(ai, wheel));
		// The grille follows the bumper: the shown bumper's grille is on and the other one is off,
		// which limits bumpers to 0 or 1.
		int bumper = Assert.Single(Shown(ai, "frontBumper"));
		Assert.True(Part(ai, "frontBumper" + bumper + "Grille").enabled);
		Assert.False(Part(ai, "frontBumper" + (1 - bumper) + "Grille").enabled);
		Assert.Single(Shown(ai, "rearBumper"));
		Assert.Single(Shown(ai, "hood"));
		// The wing and hood stripe may be absent, and frontWing and sill must not be variant 1 on
		// the AI car.
		Assert.True(Shown(ai, "wing").Count <= 1);
		Assert.True(Shown(ai, "hoodStripe").Count <= 1);
		Assert.DoesNotContain(1, Shown(ai, "frontWing"));
		Assert.DoesNotContain(1, Shown(ai, "sill"));
		Assert.Equal(new Color(1f, 1f, 1f), Part(ai, "body").material.color);
		Assert.Equal(new Color(0f, 0f, 0f), Part(ai, "hoodStripe0").material.color);

		Assert.False(Run.Find<Renderer>("trackBarrier").enabled);
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void TouchButtonsDriveSteerAndBrakeTheCar()
	{
		Run run = Run.At(2, RuntimePlatform.Android);
		// Two frames run before Center reads the touch buttons' rectangles.
		run.Frames(2);
		Transform car = Engine.Find("car01").transform;
		// Forward plus right sets full throttle (tf 1) and the steering flag sr. After a second
		// the car has moved forward and to the right and turned between 30 and 90 degrees.
		Touch("forward");
		Touch("right");
		run.Seconds(1f);
		Assert.Equal(1f, CarMain.cm.tf);
		Assert.True(CarMain.cm.sr);
		Assert.True(car.position.z > 1f && car.position.x > 0f);
		float yaw = car.rotation.eulerAngles.y;
		Assert.InRange(yaw, 30f, 90f);

		// Lifting the finger clears both flags in one frame.
		Input.TouchUp();
		run.Frames(1);
		Assert.Equal(0f, CarMain.cm.tf);
		Assert.False(CarMain.cm.sr);

		Touch("forward");
		Touch("left");
		run.Seconds(0.5f);
		Assert.True(CarMain.cm.sl);
		// Left steering turns the yaw back by more than 10 degrees in half a second.
		Assert.True(car.rotation.eulerAngles.y < yaw - 10f);
		Input.TouchUp();
		run.Frames(1);
		Assert.False(CarMain.cm.sl);

		Touch("handBrake");
		run.Frames(2);
		Assert.True(CarMain.cm.inBrake);
		Input.TouchUp();
		run.Frames(2);
		Assert.False(CarMain.cm.inBrake);

		// A finger slid off the handbrake before it lifts releases it too.
		Touch("handBrake");
		run.Frames(2);
		Input.TouchMove(640f, 400f);
		run.Frames(1);
		Assert.True(CarMain.cm.inBrake);
		Input.TouchUp();
		run.Frames(2);
		Assert.False(CarMain.cm.inBrake);
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void NitroTurnsOnDrainsStopsAndRefills()
	{
		Run run = Run.At(2, RuntimePlatform.Android, "difficultyData\tint\t2\n");
		run.Seconds(2.1f);
		nitro_bgTextureGUI nitro = Run.Find<nitro_bgTextureGUI>("nitro");
		Assert.Equal(96f, nitro.nitroCapacity);
		Vector2 at = Center("nitro");
		// A tap toggles nitro, and the foreground bar's width follows the capacity.
		run.Tap(at.x, at.y);
		Assert.True(CarMain.cm.nitroOn);
		run.Seconds(1f);
		// 30 px/s at difficulty 2 over the tap's two frames and one second.
		Assert.Equal(96f - 31f, nitro.nitroCapacity, 0.5f);
		Assert.Equal(nitro.nitroCapacity, nitro.nitroFG.pixelInset.width);
		Camera camera = Run.Find<Camera>("Main Camera");
		// The field of view is 80 with nitro on and 60 once it is off.
		Assert.Equal(80f, camera.fieldOfView);

		run.Tap(at.x, at.y);
		Assert.False(CarMain.cm.nitroOn);
		// With nitro off the bar refills at 1 per second: the remaining amount plus 2 after two
		// seconds.
		float left = nitro.nitroCapacity;
		run.Seconds(2f);
		Assert.Equal(left + 2f, nitro.nitroCapacity, 0.05f);
		Assert.Equal(60f, camera.fieldOfView);
		Assert.Empty(run.Errors());

		// On keys at the default difficulty, holding Nitro drains 20 in one second, and releasing
		// it turns nitro off on the next frame.
		run = Run.At(2);
		run.Seconds(2.1f);
		nitro = Run.Find<nitro_bgTextureGUI>("nitro");
		float full = nitro.nitroCapacity;
		Input.HoldButton("Nitro", true);
		run.Seconds(1f);
		Assert.True(CarMain.cm.nitroOn);
		Assert.Equal(full - 20f, nitro.nitroCapacity, 0.5f);
		Input.HoldButton("Nitro", false);
		run.Frames(1);
		Assert.False(CarMain.cm.nitroOn);
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void RadioCyclesThreeTracksAndOffAndStaysOffWithMusicOff()
	{
		Run run = Run.At(2, RuntimePlatform.Android);
		run.Frames(2);
		AudioSource music = Run.Find<AudioSource>("playMusic");
		GUITexture radio = Run.Find<GUITexture>("radio");
		Vector2 at = Center("radio");
		// Presses cycle track1, track2, track3, off and track1 again. trackIndexData is saved as
		// press mod 4: 0, 1, 2, 3, 0.
		string[] expected = { "track1", "track2", "track3", null, "track1" };
		for (int press = 0; press < expected.Length; press++)
		{
			run.Tap(at.x, at.y);
			Assert.Equal(expected[press] != null, music.isPlaying);
			if (expected[press] != null) Assert.Equal(expected[press], music.clip.name);
			Assert.Equal(expected[press] != null ? "radioOn" : "radioOff", radio.texture.name);
			Assert.Equal(press % 4, PlayerPrefs.GetInt("trackIndexData", -1));
		}
		// The radio-pause button's left edge, clear of the radio button.
		Rect pause = Run.Find<GUITexture>("radioPause").pixelInset;
		run.Tap(pause.x + 1, pause.y + pause.height / 2);
		Assert.False(music.isPlaying);
		Assert.Empty(run.Errors());

		// With musicData 0, two presses of the Radio key leave the music off with no clip and save
		// no trackIndexData.
		run = Run.At(2, prefs: "musicData\tint\t0\n");
		run.Frames(2);
		music = Run.Find<AudioSource>("playMusic");
		for (int press = 0; press < 2; press++)
		{
			Input.HoldButton("Radio", true);
			run.Frames(1);
			Input.HoldButton("Radio", false);
			run.Frames(1);
			Assert.False(music.isPlaying);
			Assert.Null(music.clip);
			Assert.Equal("radioOff", Run.Find<GUITexture>("radio").texture.name);
		}
		Assert.False(PlayerPrefs.HasKey("trackIndexData"));
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void EscapeAndThePauseButtonPauseTheRaceAndItsMenuResumesRestartsOrLeaves()
	{
		Run run = Run.At(2);
		run.Seconds(0.5f);
		Transform car = Engine.Find("car01").transform;
		// Escape sets timeScale to 0 and shows the menu. Thirty frames of throttle then leave the
		// car at z 0, while ten frames after the second Escape move it.
		Input.PressKey("escape");
		run.Frames(1);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Run.Find<GUITexture>("ingameMenu").enabled);
		Assert.Equal(new List<string> { "Continue", "Restart", "Main menu" }, Run.Buttons());
		Input.SetAxis("Vertical", 1f);
		run.Frames(30);
		Assert.Equal(0f, car.position.z);
		Input.PressKey("escape");
		run.Frames(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Run.Find<GUITexture>("ingameMenu").enabled);
		Assert.Empty(Run.Buttons());
		run.Frames(10);
		Assert.True(car.position.z > 0f);

		Input.PressKey("escape");
		run.Frames(1);
		// Continue resumes the race just as Escape does.
		run.Click("Continue");
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Run.Buttons());

		Input.PressKey("escape");
		run.Frames(1);
		// Main menu stores sceneToLoadData -1 and passes through level 22.
		run.Click("Main menu");
		Assert.Equal(-1, PlayerPrefs.GetInt("sceneToLoadData"));
		Assert.Equal(22, Application.loadedLevel);
		Assert.Empty(run.Errors());

		// On Android the pause texture is tapped instead. Restart in level 5 stores 3, the level
		// minus two, so the race is loaded again.
		run = Run.At(5, RuntimePlatform.Android);
		run.Seconds(0.5f);
		Vector2 at = Center("pause");
		run.Tap(at.x, at.y);
		Assert.Equal(0f, Time.timeScale);
		run.Click("Restart");
		Assert.Equal(3, PlayerPrefs.GetInt("sceneToLoadData"));
		Assert.Equal(22, Application.loadedLevel);
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void FinishStopsTheCarAndTheEndScreenAndWinKeysFollowThePosition()
	{
		Run run = Run.At(2);
		run.Frames(1);
		// Before the finish the nitro bar, speed text and minimap are on, and the lap reads 1/1.
		Assert.True(Run.Find<GUITexture>("nitro").enabled);
		Assert.True(Run.Find<GUIText>("playerSpeed").enabled);
		Assert.True(Run.Find<Camera>("miniMapCamera").enabled);
		Assert.Equal("1/1", Run.Find<GUIText>("playerLap").text);
		Assert.Equal("1", Run.Find<GUIText>("playerPositionBack").text);
		// A win on level 2 stops the car, hides the HUD and offers Continue. It saves wasWonData 2
		// and sets the level, car and pruhy unlock indices to 1.
		Drive(run);
		Assert.True(CarMain.cm.carStopped);
		Assert.Equal(0f, CarMain.cm.speed);
		Assert.False(Run.Find<GUITexture>("nitro").enabled);
		Assert.False(Run.Find<GUIText>("playerSpeed").enabled);
		Assert.False(Run.Find<Camera>("miniMapCamera").enabled);
		Assert.Equal(new List<string> { "Continue" }, Run.Buttons());
		Assert.Equal(1, PlayerPrefs.GetInt("wasWonData 2"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelUnlockedIndexData"));
		Assert.Equal("Game saved", Run.Find<GUIText>("gameSaveInfo").text);
		Assert.Equal(1, PlayerPrefs.GetInt("carUnlockedIndexData"));
		Assert.Equal(1, PlayerPrefs.GetInt("pruhyUnlockedIndexData"));
		Assert.Empty(run.Errors());

		run = Run.At(2);
		// When the AI finishes first, only Restart is offered and no win or unlock key is written.
		AIFinishesFirst(run);
		Drive(run);
		Assert.True(CarMain.cm.carStopped);
		Assert.Equal(new List<string> { "Restart" }, Run.Buttons());
		Assert.False(PlayerPrefs.HasKey("wasWonData 2"));
		Assert.False(PlayerPrefs.HasKey("levelUnlockedIndexData"));
		Assert.Equal("", Run.Find<GUIText>("gameSaveInfo").text);
		Assert.False(PlayerPrefs.HasKey("carUnlockedIndexData"));
		Assert.Empty(run.Errors());

		// A track won before unlocks nothing more.
		run = Run.At(2, prefs: "wasWonData 2\tint\t1\n");
		Drive(run);
		Assert.Equal(new List<string> { "Continue" }, Run.Buttons());
		Assert.False(PlayerPrefs.HasKey("carUnlockedIndexData"));
		Assert.False(PlayerPrefs.HasKey("kolaUnlockedIndexDataMenuInfo"));
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void HudShowsTheSpeedAndTheLapAndPositionAfterEachPassAndTheThirdPassEndsAThreeLapTrack()
	{
		// Track 3 races three laps.
		Run run = Run.At(4);
		run.Frames(1);
		GUIText speed = Run.Find<GUIText>("playerSpeed"), lap = Run.Find<GUIText>("playerLap");
		Assert.Equal("0", speed.text);
		Assert.Equal("1/3", lap.text);
		// Backwards shows the speed without its sign.
		Input.SetAxis("Vertical", -1f);
		run.Seconds(1.5f);
		// After 1.5 s in reverse the speed is −8 and the text shows 8.
		Assert.Equal(-8f, CarMain.cm.speed);
		Assert.Equal("8", speed.text);
		Input.SetAxis("Vertical", 1f);
		run.Seconds(2f);
		// The speed text matches the speed to within one unit, and its back label matches it.
		Assert.InRange(int.Parse(speed.text), CarMain.cm.speed - 1f, CarMain.cm.speed + 1f);
		Assert.True(CarMain.cm.speed > 5f);
		Assert.Equal(speed.text, Run.Find<GUIText>("playerSpeedBack").text);
		// Each Pass moves the lap text to 2/3 and then to 3/3, with the back label equal. The car
		// keeps racing until Drive crosses the line a third time.
		for (int pass = 2; pass <= 3; pass++)
		{
			Pass(run);
			Assert.Equal(pass + "/3", lap.text);
			Assert.Equal(lap.text, Run.Find<GUIText>("playerLapBack").text);
		}
		Assert.Equal("1", Run.Find<GUIText>("playerPosition").text);
		Assert.False(CarMain.cm.carStopped);
		Assert.Empty(Run.Buttons());
		Drive(run);
		Assert.True(CarMain.cm.carStopped);
		Assert.Equal(new List<string> { "Continue" }, Run.Buttons());
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void HudLabelsAndMinimapArePlacedForTheScreenAndTheMapFollowsTheCar()
	{
		Run run = Run.At(2, RuntimePlatform.Android, dpi: 320f);
		run.Frames(1);
		// fSize 40 at 320 dpi; the screen is under 2.5 inches tall, so the GUI ratio is 0.8.
		Assert.Equal(40, Run.Find<GUIText>("playerSpeed").fontSize);
		// The rows stack fSize 40 apart, from 715 down to 635, and the Back labels sit one pixel
		// right and one pixel down.
		Assert.Equal(new Vector2(70f, 715f), Run.Find<GUIText>("playerSpeed").pixelOffset);
		Assert.Equal(new Vector2(70f, 675f), Run.Find<GUIText>("playerPosition").pixelOffset);
		Assert.Equal(new Vector2(70f, 635f), Run.Find<GUIText>("playerLap").pixelOffset);
		Assert.Equal(new Vector2(71f, 634f), Run.Find<GUIText>("playerLapBack").pixelOffset);
		// lapInfo is 0.8 × 40 = 32, and startText is 2 × 40 = 80.
		Assert.Equal(32, Run.Find<GUIText>("lapInfo").fontSize);
		Assert.Equal(80, Run.Find<GUIText>("startText").fontSize);
		Assert.Equal(new Vector2(1f, -1f), Run.Find<GUIText>("startTextBack").pixelOffset);
		Rect map = Run.Find<Camera>("miniMapCamera").rect;
		// The minimap is 0.2 of the width, with its height scaled by 1280 / 720 and the 0.8 ratio.
		// It sits 5 pixels in from the top-right corner, in viewport units.
		float border = 5f / 1280f;
		Assert.Equal(0.2f, map.width, 4);
		Assert.Equal(0.2f * 1280f / 720f * 0.8f, map.height, 4);
		Assert.Equal(1f - map.width - border, map.x, 4);
		Assert.Equal(1f - map.height - border * 1280f / 720f, map.y, 4);
		Assert.Empty(run.Errors());

		// With car02 the layout changes: the text is fSize 14 near the bottom and the map is 0.09
		// wide in the bottom-right corner.
		run = Run.At(2, prefs: "carIndexIngameTrackData\tint\t1\n");
		run.Frames(1);
		Assert.Equal(14, Run.Find<GUIText>("playerSpeed").fontSize);
		Assert.Equal(10f, Run.Find<GUIText>("playerSpeed").pixelOffset.x);
		Assert.Equal(94.2f, Run.Find<GUIText>("playerSpeed").pixelOffset.y, 3);
		map = Run.Find<Camera>("miniMapCamera").rect;
		Assert.Equal(0.09f, map.width, 4);
		Assert.Equal(1f - map.width - border, map.x, 4);
		Assert.Equal(border * 1280f / 720f, map.y, 4);

		Input.SetAxis("Vertical", 1f);
		Input.SetAxis("Horizontal", 1f);
		run.Seconds(1.5f);
		Transform car = Engine.Find("car02").transform, camera = Engine.Find("miniMapCamera").transform;
		Assert.True(car.position.z > 1f && car.rotation.eulerAngles.y > 30f);
		// The minimap camera sits 60 above the car, looks straight down and turns with the car's
		// yaw.
		Assert.Equal(car.position + new Vector3(0f, 60f, 0f), camera.position);
		Assert.Equal(car.rotation.eulerAngles.y, camera.rotation.eulerAngles.y, 2);
		Assert.Equal(90f, camera.rotation.eulerAngles.x, 2);
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void StartGirlIdlesWavesTheStartAndLeavesWhenThePlayerPassesHerTrigger()
	{
		Run run = Run.At(2);
		// Away from the start grid, so only girlTrigger can remove her.
		Engine.Find("startGirl").transform.position = new Vector3(100f, 0f, 0f);
		raceManager race = Run.Find<raceManager>("finishLine");
		// The girl idles while raceManager is off for the first frame, and enabling it makes her
		// play start.
		race.enabled = false;
		run.Frames(1);
		Animation girl = Run.Find<Animation>("startGirl");
		Assert.Equal("idle", girl.playing);
		race.enabled = true;
		run.Frames(1);
		Assert.Equal("start", girl.playing);

		Input.SetAxis("Vertical", 1f);
		while (Engine.Find("car01").transform.position.z < 17f) run.Frames(1);
		Assert.NotNull(Engine.Find("startGirl"));
		run.Seconds(0.5f);
		Assert.Null(Engine.Find("startGirl"));
		Assert.Empty(run.Errors());
	}

	[Fact]
	public void EndScreenRestartsAfterALossGoesOnAfterAWinAndReturnsToTheMenuAfterTheLastTrack()
	{
		// After a loss, Restart clears raceWasWonMenu to 0 and sets sceneToLoadData to 1, which is
		// level 3 minus two.
		Run run = Run.At(3, prefs: "raceWasWonMenu\tint\t1\n");
		AIFinishesFirst(run);
		Drive(run);
		run.Click("Restart");
		Assert.Equal(0, PlayerPrefs.GetInt("raceWasWonMenu", -1));
		Assert.Equal(1, PlayerPrefs.GetInt("sceneToLoadData", -5));
		Assert.Equal(22, Application.loadedLevel);
		Assert.Empty(run.Errors());

		// A win on level 6 sets raceWasWonMenu to 1, and Continue returns to the menu through
		// sceneToLoadData -1.
		run = Run.At(6);
		Drive(run);
		run.Click("Continue");
		Assert.Equal(1, PlayerPrefs.GetInt("raceWasWonMenu", -1));
		Assert.Equal(-1, PlayerPrefs.GetInt("sceneToLoadData", -5));
		Assert.Equal(22, Application.loadedLevel);
		Assert.Empty(run.Errors());

		// Level 21 takes two Passes and then Drive to finish. As the last track it offers Main
		// menu and raises levelUnlockedIndexData to 20, one below the level, just as level 2 gave
		// 1.
		run = Run.At(21, prefs: "raceWasWonMenu\tint\t1\n");
		Pass(run);
		Pass(run);
		Drive(run);
		Assert.Equal(new List<string> { "Main menu" }, Run.Buttons());
		Assert.Equal(1, PlayerPrefs.GetInt("wasWonData 21"));
		Assert.Equal(20, PlayerPrefs.GetInt("levelUnlockedIndexData"));
		run.Click("Main menu");
		Assert.Equal(0, PlayerPrefs.GetInt("raceWasWonMenu", -1));
		Assert.Equal(-1, PlayerPrefs.GetInt("sceneToLoadData", -5));
		Assert.Equal(22, Application.loadedLevel);
		Assert.Empty(run.Errors());
	}

	// Full throttle on the keys until past the line at z 40, then lets the stopped car settle.
	internal static void Drive(Run run)
	{
		Input.SetAxis("Vertical", 1f);
		run.Seconds(5f);
		// The throttle is set back to 0 so that later steps do not keep driving.
		Input.SetAxis("Vertical", 0f);
	}

	// Full throttle over the line, then back to the start for the next lap.
	static void Pass(Run run)
	{
		Input.SetAxis("Vertical", 1f);
		Transform car = Engine.Find("car01").transform;
		// The 600-frame cap ends the loop even if the car does not reach z 43.
		for (int frame = 0; frame < 600 && car.position.z < 43f; frame++) run.Frames(1);
		// Moving the car to the origin puts it behind the line for the next lap, and one frame
		// applies the move.
		car.position = Vector3.zero;
		run.Frames(1);
	}

	// The AI car crosses the line for a frame and goes back to its place.
	static void AIFinishesFirst(Run run)
	{
		// The AI car stands on the line at z 40 for one frame, enough for the race to count it
		// first, and then returns to (5, 0, 0).
		run.Frames(1);
		Transform ai = Engine.Find("aiCar").transform;
		ai.position = new Vector3(5f, 0f, 40f);
		run.Frames(1);
		ai.position = new Vector3(5f, 0f, 0f);
	}

	static Vector2 Center(string name)
	{
		Rect r = Run.Find<GUITexture>(name).pixelInset;
		// Centre of a GUI texture's pixel inset: an inset of (100, 20, 80, 40) gives (140, 40).
		return new Vector2(r.x + r.width / 2, r.y + r.height / 2);
	}

	static void Touch(string name)
	{
		Vector2 at = Center(name);
		// The finger stays down until Input.TouchUp, as the braking steps rely on.
		Input.TouchDown(at.x, at.y);
	}

	static Renderer Part(GameObject car, string name)
	{
		// Inactive children are included, so hidden variants are found; the result is null when no
		// renderer has the name.
		foreach (Renderer part in car.GetComponentsInChildren<Renderer>(true)) if (part.name == name) return part;
		return null;
	}

	// The variant numbers of a part group whose renderers are shown.
	static List<int> Shown(GameObject car, string group)
	{
		List<int> shown = new List<int>();
		foreach (Renderer part in car.GetComponentsInChildren<Renderer>(true))
		{
			// The anchored pattern lets "hood" match hood2 but not hoodStripe4, and lets
			// "frontBumper" skip frontBumper1Grille.
			Match m = Regex.Match(part.name, "^" + group + "(\\d+)$");
			if (m.Success && part.enabled) shown.Add(int.Parse(m.Groups[1].Value));
		}
		return shown;
	}
}
