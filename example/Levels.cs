/*
 * Build turns a level index into a scene by handing it to one of four builders. Each builder first
 * calls Common for the objects every scene shares, then creates objects with Make and wires the
 * game's scripts to them by setting their fields directly. The helpers stack: Make creates and
 * places an object, Part adds a child with a grey Renderer, Parts makes a numbered row of those,
 * and Car gathers the rows under an ingameTuningManager. Image, Label, Button and Trigger add GUI
 * parts and trigger boxes. Later fields often point at objects built earlier in the same builder,
 * such as the cars the minimap and raceManager receive, so a step cannot move ahead of what it
 * refers to.
 */
using UnityEngine;

/// <summary>
/// Builds each level's objects in code, with the values the game's scripts expect from the
/// engine's inspector: 0 boot, 1 main menu, 2..21 the twenty tracks, 22 loading. Blank named
/// textures and clips stand in for the art.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Levels run from 0 to 22, and Count - 1, which is 22, is the loading level. Any other index
	/// above 1 is treated as a track, and indices past 22 are not rejected, so Build(25) would
	/// build track 24.
	/// </summary>
	public const int Count = 23;
	/// <summary>
	/// Each name becomes a showroom car in the menu and a player car on every track, in this order.
	/// The car built from index 0 is the only player car the minimap follows.
	/// </summary>
	public static readonly string[] CarNames = { "car01", "car02" };
	// The tracks that race three laps, as the menu's posters tell; the others race one.
	static readonly int[] ThreeLapTracks = { 3, 6, 7, 8, 12, 13, 14, 17, 18, 20 };

	public static string Name(int level)
	{
		// Track numbers run one below the level index: Name(2) gives "track 1" and Name(21) gives
		// "track 20", the same number Build passes to Track.
		return level == 0 ? "boot" : level == 1 ? "main menu" : level == Count - 1 ? "loading" : "track " + (level - 1);
	}

	public static void Build(int level)
	{
		// Example: level 4 reaches Track(3), and 3 is in ThreeLapTracks, so that race is set to
		// three laps.
		if (level == 0) Boot();
		else if (level == 1) Menu();
		else if (level == Count - 1) Loading();
		else Track(level - 1);
	}

	static void Boot()
	{
		// Passing false stops Common before it makes the carColorManager.
		Common(false);
		GameObject splash = Make("firstScene", null, Vector3.zero);
		GUITexture icon = Image(splash, "gameIcon");
		splash.AddComponent<firstScene>().gameIcon = icon;
		Make("platformQualitySettings", null, Vector3.zero).AddComponent<platformQualitySettings>();
		GameObject caption = Make("loadingText", null, Vector3.zero);
		// C# evaluates the assignment's target first, so loadingSceneText is added before the
		// GUIText it is handed. The same order holds for every line of this form below.
		caption.AddComponent<loadingSceneText>().loading = caption.AddComponent<GUIText>();
	}

	static void Loading()
	{
		Common(false);
		GameObject caption = Make("loading", null, Vector3.zero);
		caption.AddComponent<loadingScene>().loading = caption.AddComponent<GUIText>();
	}

	static void Menu()
	{
		Common(true);
		GameObject camera = Make("Main Camera", null, Vector3.zero);
		// MainCamera is the tag Unity's Camera.main searches for; the track camera is tagged the
		// same way.
		camera.tag = "MainCamera";
		Camera view = camera.AddComponent<Camera>();

		// The scene's own quality part, on the menu's camera, light and materials.
		qualitySettings sceneQuality = Make("qualitySettings", null, Vector3.zero).AddComponent<qualitySettings>();
		sceneQuality.mainCameraObject = view;
		// This is an empty array rather than null, so a loop over it finds no items instead of
		// failing.
		sceneQuality.objectToSpawn = new GameObject[0];
		sceneQuality.sceneMaterials = new Material[] { new Material { name = "garageFloor" } };
		sceneQuality.colorDark = new Color(0.3f, 0.3f, 0.3f);
		sceneQuality.sceneLight = Make("Directional light", null, new Vector3(0f, 50f, 0f)).AddComponent<Light>();

		mainMenu menu = Make("mainMenu", null, Vector3.zero).AddComponent<mainMenu>();
		menu.skin = new GUISkin();
		menu.camera = camera.transform;
		menu.cameraPoints = new Transform[13];
		// Thirteen points sit 3 units apart along x, 2 up and 6 back, each yawed 15 degrees more
		// than the last: point 12 sits at x 36 with a yaw of 180.
		for (int i = 0; i < 13; i++)
		{
			menu.cameraPoints[i] = Make("cameraPoint" + i, null, new Vector3(i * 3f, 2f, -6f)).transform;
			menu.cameraPoints[i].rotation = Quaternion.Euler(10f, i * 15f, 0f);
		}
		menu.cameraPointsTrackPosters = new Transform[20];
		menu.trackPostersCompleted = new Transform[20];
		menu.trackTexts = new TextMesh[20];
		// These entries start null; the loop below fills only the arrays of objects.
		menu.trackTextsMenuInfo = new string[20];
		// Poster i stands at x = 4i, z 40, and its camera point stands 4 units nearer at z 36, so
		// poster 19 is at x 76. The Completed mark and the track text are its children, 1 above
		// and 1 below it.
		for (int i = 0; i < 20; i++)
		{
			GameObject poster = Make("poster" + i, null, new Vector3(i * 4f, 1f, 40f));
			Part(poster, "posterImage" + i);
			menu.cameraPointsTrackPosters[i] = Make("posterPoint" + i, null, new Vector3(i * 4f, 1f, 36f)).transform;
			menu.trackPostersCompleted[i] = Make("posterCompleted" + i, poster, new Vector3(i * 4f, 2f, 40f)).transform;
			menu.trackPostersCompleted[i].gameObject.AddComponent<TextMesh>().text = "Completed";
			menu.trackTexts[i] = Make("posterText" + i, poster, new Vector3(i * 4f, 0f, 40f)).AddComponent<TextMesh>();
		}
		// These are eight null slots, while the two icon rows below get eight named textures each.
		menu.baseTuningIcons = new Texture2D[8];
		menu.tuningIcons = Textures("tuningIcon", 8);
		menu.tuningIconsOn = Textures("tuningIconOn", 8);
		menu.tuningIconsOnInfo = new int[8];
		// These are twelve swatches, the same count as the twelve carColors that Common gives the
		// menu's carColorManager.
		menu.colorsPalete = Textures("palette", 12);
		menu.colorsPaleteIcon = new Texture2D { name = "paletteIcon" };
		menu.barTexture = new Texture2D { name = "bar" };
		menu.menuCubeMap = new Cubemap { name = "menuCubeMap" };
		menu.mapList = new Transform[0];
		menu.menuClick = Make("menuClick", null, Vector3.zero).AddComponent<AudioSource>();
		menu.menuClick.clip = new AudioClip { name = "click" };

		menu.carList = new Transform[CarNames.Length];
		// Menu cars all stand at the origin and, with menu set to true, get no BoxCollider.
		for (int i = 0; i < CarNames.Length; i++) menu.carList[i] = Car(CarNames[i], new Vector3(0f, 0f, 0f), true, false).transform;
	}

	static void Track(int track)
	{
		Common(true);
		GameObject cameraObject = Make("Main Camera", null, new Vector3(0f, 3f, -8f));
		cameraObject.tag = "MainCamera";
		Camera camera = cameraObject.AddComponent<Camera>();
		// Bloom and motion blur sit on the camera object and are handed to setQualitySettings
		// below.
		Bloom bloom = cameraObject.AddComponent<Bloom>();
		CameraMotionBlur blur = cameraObject.AddComponent<CameraMotionBlur>();

		Light sun = Make("Directional light", null, new Vector3(0f, 50f, 0f)).AddComponent<Light>();
		// The spotlight and lamp are children of this object, which goes to setQualitySettings as
		// lightingParent. collidersToDisable is handed over as an empty parent.
		GameObject lighting = Make("lighting", null, Vector3.zero);
		Make("Spotlight", lighting, new Vector3(10f, 6f, 20f)).AddComponent<Light>();
		Make("Lamp", lighting, new Vector3(-10f, 6f, 30f)).AddComponent<Light>();
		GameObject colliders = Make("collidersToDisable", null, Vector3.zero);

		setQualitySettings quality = Make("setQualitySettings", null, Vector3.zero).AddComponent<setQualitySettings>();
		quality.mainLight = sun;
		quality.mainLightColor = new Color(1f, 0.95f, 0.85f);
		quality.mainLightColorLowEnd = new Color(0.8f, 0.8f, 0.8f);
		quality.mainLightIntensity = 0.6f;
		quality.mainLightIntensityLowEnd = 1f;
		quality.mobileShadowStrenght = 0.5f;
		quality.standAloneShadowStrenght = 0.8f;
		quality.ingameAmbientColorLowEnd = new Color(0.4f, 0.4f, 0.4f);
		quality.mainCamera = camera;
		quality.lightingParent = lighting;
		// The prefab is placed 100 units below the origin, away from the track objects here, which
		// stand at height 0 or above. The minimap arrow prefabs are placed the same way.
		quality.haloPrefab = Make("haloPrefab", null, new Vector3(0f, -100f, 0f));
		quality.collidersToDisable = colliders.transform;
		quality.fogColor = new Color(0.6f, 0.6f, 0.7f);
		quality.fogDesnity = 0.01f;
		quality.BloomScript = bloom;
		quality.CameraMotionBlurScript = blur;

		GameObject pause = Make("ingameMenu", null, Vector3.zero);
		ingameMenu menu = pause.AddComponent<ingameMenu>();
		menu.skin = new GUISkin();
		menu.fadeTexture = Image(pause, "fade");

		// Each player car gets every part, the Player tag and CarMain before SetActive(false), so
		// all of them start inactive. The AI car below is left active and untagged.
		GameObject[] playerCars = new GameObject[CarNames.Length];
		for (int i = 0; i < CarNames.Length; i++)
		{
			playerCars[i] = Car(CarNames[i], Vector3.zero, false, false);
			playerCars[i].tag = "Player";
			playerCars[i].AddComponent<CarMain>();
			playerCars[i].SetActive(false);
		}
		GameObject aiCar = Car("aiCar", new Vector3(5f, 0f, 0f), false, true);

		GameObject hud = Make("HUD", null, Vector3.zero);
		// This variable is shared: each Button call fills it through its out parameter, and the
		// same line gives it to that button's script. Each assignment must therefore stay beside
		// its own Button call.
		GUITexture image;
		Button<forwardTextureGUI>(hud, "forward", out image).guiTextureObject = image;
		Button<handBrakeTextureGUI>(hud, "handBrake", out image).guiTextureObject = image;
		Button<leftTextureGUI>(hud, "left", out image).guiTextureObject = image;
		Button<rightTextureGUI>(hud, "right", out image).guiTextureObject = image;
		Button<reverseTextureGUI>(hud, "reverse", out image).guiTextureObject = image;
		Button<pauseButtonGUI>(hud, "pause", out image).guiTextureObject = image;
		Button<radioPauseButtonGUI>(hud, "radioPause", out image).guiTextureObject = image;

		nitro_bgTextureGUI nitro = Button<nitro_bgTextureGUI>(hud, "nitro", out image);
		nitro.guiTextureObject = image;
		// The foreground image is a child object of the nitro button with its own GUITexture,
		// since Image adds to the object it is given.
		nitro.nitroFG = Image(Make("nitroForeground", nitro.gameObject, Vector3.zero), "nitroForeground");
		nitro.nitroActivatedColor = new Color(1f, 0.3f, 0.1f, 0.5f);
		nitro.mainCamera = camera;
		// This is 80 against the Camera's default field of view of 60.
		nitro.nitroFOV = 80f;

		radioButtonGUI radio = Button<radioButtonGUI>(hud, "radio", out image);
		radio.guiTextureObject = image;
		radio.musicTrack = new AudioClip[] { new AudioClip { name = "track1" }, new AudioClip { name = "track2" }, new AudioClip { name = "track3" } };
		radio.radionOn = new Texture2D { name = "radioOn" };
		radio.radionOff = new Texture2D { name = "radioOff" };

		GameObject speedObject = Make("playerSpeed", hud, Vector3.zero);
		playerSpeed speed = speedObject.AddComponent<playerSpeed>();
		// The speed GUIText sits on playerSpeed's own object. The position and lap labels and the
		// three back labels are children made by Label.
		speed.pGUISpeed = speedObject.AddComponent<GUIText>();
		speed.pPosition = Label(speedObject, "playerPosition");
		speed.pLap = Label(speedObject, "playerLap");
		speed.pGUISpeedBack = Label(speedObject, "playerSpeedBack");
		speed.pPositionBack = Label(speedObject, "playerPositionBack");
		speed.pLapBack = Label(speedObject, "playerLapBack");
		GameObject laps = Make("lapInfo", hud, Vector3.zero);
		laps.AddComponent<lapInfo>().lapInfoT = laps.AddComponent<GUIText>();
		GameObject start = Make("startText", hud, Vector3.zero);
		startText startCaption = start.AddComponent<startText>();
		startCaption.startT = start.AddComponent<GUIText>();
		startCaption.startTBack = Label(start, "startTextBack");

		GameObject map = Make("miniMapCamera", hud, new Vector3(0f, 60f, 0f));
		// Pitch 90 turns the camera to look straight down from 60 above the origin, the same
		// figure given as height.
		map.transform.rotation = Quaternion.Euler(90f, 0f, 0f);
		miniMapCamera miniMap = map.AddComponent<miniMapCamera>();
		miniMap.mapCamera = map.AddComponent<Camera>();
		miniMap.height = 60f;
		// Only car 0 of the player cars goes on the map, together with the AI car. The arrow array
		// is sized 2 to match these two entries.
		miniMap.allCars = new Transform[] { playerCars[0].transform, aiCar.transform };
		miniMap.allMiniMapsArrows = new GameObject[2];
		miniMap.playerArrowPrefab = Make("playerArrow", null, new Vector3(0f, -100f, 0f));
		miniMap.AIArrowPrefab = Make("AIArrow", null, new Vector3(0f, -100f, 0f));

		GameObject music = Make("playMusic", null, Vector3.zero);
		music.AddComponent<playMusic>().musicSource = music.AddComponent<AudioSource>();

		GameObject girl = Make("startGirl", null, new Vector3(3f, 0f, 2f));
		girlStart girlAnimation = girl.AddComponent<girlStart>();
		girlAnimation.animat = girl.AddComponent<Animation>();
		girlAnimation.idleAnimation = new AnimationClip { name = "idle" };
		girlAnimation.startAnimation = new AnimationClip { name = "start" };
		girlAnimation.girlBody = Make("girlBody", girl, new Vector3(3f, 0f, 2f)).AddComponent<SkinnedMeshRenderer>();
		girlAnimation.girlEyeOpen = new Texture2D { name = "girlEyeOpen" };
		girlAnimation.girlEyeClosed = new Texture2D { name = "girlEyeClosed" };
		// A trigger box 8 wide, 4 high and 8 deep surrounds the start girl. A second box, 20 wide
		// and 1 deep, stands 20 ahead and holds the girlTrigger that names her as its
		// destroyObject.
		Trigger(girl, new Vector3(8f, 4f, 8f));
		GameObject girlLine = Make("girlTrigger", null, new Vector3(0f, 0f, 20f));
		Trigger(girlLine, new Vector3(20f, 4f, 1f));
		girlLine.AddComponent<girlTrigger>().destroyObject = girl;

		GameObject barrier = Make("trackBarrier", null, new Vector3(8f, 0f, 10f));
		barrier.AddComponent<Renderer>();
		barrier.AddComponent<disableRenderer>();

		GameObject subtitles = Make("subtitles", null, Vector3.zero);
		subtitlesManager manager = subtitles.AddComponent<subtitlesManager>();
		manager.textGUI = Label(subtitles, "subtitleText");
		manager.gameSaveInfo = Label(subtitles, "gameSaveInfo");
		textReader reader = subtitles.AddComponent<textReader>();
		// There are 74 entries, the same count as the localization table built in Common. Every
		// slot is filled, so no entry stays null.
		reader.dialogues = new dialogueClass[74];
		for (int i = 0; i < reader.dialogues.Length; i++) reader.dialogues[i] = new dialogueClass();

		Make("FPSCounter", null, Vector3.zero).AddComponent<FPSCounter>();

		GameObject finish = Make("finishLine", null, new Vector3(0f, 0f, 40f));
		// This trigger is 30 wide, 5 high and 1 deep at z 40. It holds raceManager, which is
		// handed the HUD, nitro gauge, start girl, minimap and speed labels built above.
		Trigger(finish, new Vector3(30f, 5f, 1f));
		raceManager race = finish.AddComponent<raceManager>();
		race.playerCars = new Transform[playerCars.Length];
		for (int i = 0; i < playerCars.Length; i++) race.playerCars[i] = playerCars[i].transform;
		race.HUD = hud;
		race.nitroGauge = nitro.gameObject;
		race.startGirl = girl;
		race.miniMap = miniMap;
		race.playerLabels = speed;
		// IndexOf gives -1 for a track that is not in ThreeLapTracks, so track 1 gets 1 lap and
		// track 3 gets 3.
		race.laps = System.Array.IndexOf(ThreeLapTracks, track) < 0 ? 1 : 3;
	}

	// screenSizeAndDPI and the localized texts, and on the menu and tracks the car palette.
	static void Common(bool palette)
	{
		Make("screenSizeAndDPI", null, Vector3.zero).AddComponent<screenSizeAndDPI>();
		textLocalizationReader texts = Make("textLocalizationReader", null, Vector3.zero).AddComponent<textLocalizationReader>();
		texts.dialogues = new textLocalizationReader.dialogueClass[74];
		// Every entry is constructed with its own index, so entry i carries i.
		for (int i = 0; i < texts.dialogues.Length; i++) texts.dialogues[i] = new textLocalizationReader.dialogueClass(i, string.Empty, 0f);
		// Boot and loading pass false and stop here, with no carColorManager.
		if (!palette) return;
		carColorManager colors = Make("carColorManager", null, Vector3.zero).AddComponent<carColorManager>();
		// There are twelve colors, one for each palette swatch made in Menu.
		colors.carColors = new Color[] {
			new Color(1f, 1f, 1f), new Color(0.8f, 0f, 0f), new Color(1f, 0.5f, 0f), new Color(1f, 0.9f, 0f),
			new Color(0f, 0.6f, 0.1f), new Color(0f, 0.8f, 0.9f), new Color(0f, 0.2f, 0.8f), new Color(0.5f, 0f, 0.6f),
			new Color(1f, 0.4f, 0.7f), new Color(0.4f, 0.25f, 0.1f), new Color(0.5f, 0.5f, 0.5f), new Color(0f, 0f, 0f) };
	}

	/// <summary>A car root with its tuning manager and every part group that it switches.</summary>
	static GameObject Car(string name, Vector3 position, bool menu, bool ai)
	{
		GameObject root = Make(name, null, position);
		ingameTuningManager tuning = root.AddComponent<ingameTuningManager>();
		tuning.menuTuning = menu;
		tuning.AICar = ai;
		tuning.carNameObject = root;
		// Each corner has five wheel variants, for example wheelFrontLeft0 to wheelFrontLeft4, all
		// children of the root at its position.
		tuning.kolaA = Parts(root, "wheelFrontLeft", 5);
		tuning.kolaB = Parts(root, "wheelFrontRight", 5);
		tuning.kolaC = Parts(root, "wheelRearLeft", 5);
		tuning.kolaD = Parts(root, "wheelRearRight", 5);
		tuning.predNarazniky = Parts(root, "frontBumper", 2);
		tuning.zadNarazniky = Parts(root, "rearBumper", 2);
		// Each bumper variant gets its own child with a carPartRenderer, named from the bumper,
		// for example frontBumper0Grille and rearBumper1Lights.
		foreach (Transform bumper in tuning.predNarazniky) Part(bumper.gameObject, bumper.name + "Grille").gameObject.AddComponent<carPartRenderer>();
		foreach (Transform bumper in tuning.zadNarazniky) Part(bumper.gameObject, bumper.name + "Lights").gameObject.AddComponent<carPartRenderer>();
		tuning.predKridla = Parts(root, "frontWing", 4);
		tuning.kridla = Parts(root, "wing", 4);
		tuning.kapoty = Parts(root, "hood", 5);
		tuning.kapotyPruhy = Parts(root, "hoodStripe", 10);
		tuning.prahy = Parts(root, "sill", 2);
		tuning.karoserie = Part(root, "body");
		tuning.chrom = Part(root, "chrome");
		root.AddComponent<stopCarAfterRace>().carRoot = root.transform;
		// Only track cars get a solid 2 by 1.5 by 4 box; menu cars have none.
		if (!menu) root.AddComponent<BoxCollider>().size = new Vector3(2f, 1.5f, 4f);
		return root;
	}

	static Transform[] Parts(GameObject parent, string name, int count)
	{
		Transform[] parts = new Transform[count];
		// Names are numbered from 0: Parts(root, "hood", 5) makes hood0 to hood4.
		for (int i = 0; i < count; i++) parts[i] = Part(parent, name + i);
		return parts;
	}

	static Transform Part(GameObject parent, string name)
	{
		// The part is placed at the parent's world position and given a dark grey material, 0.2 on
		// each channel.
		GameObject part = Make(name, parent, parent.transform.position);
		part.AddComponent<Renderer>().material.color = new Color(0.2f, 0.2f, 0.2f);
		return part.transform;
	}

	// A HUD button: its own object with a GUITexture, which the script also gets in the inspector.
	static T Button<T>(GameObject hud, string name, out GUITexture image) where T : Component, new()
	{
		GameObject button = Make(name, hud, Vector3.zero);
		// The texture takes the button's own name, for example "pause".
		image = Image(button, name);
		return button.AddComponent<T>();
	}

	static GUITexture Image(GameObject owner, string texture)
	{
		// The GUITexture goes on the object it is given, not on a new child, so callers pass a
		// fresh object when they need a separate image.
		GUITexture image = owner.AddComponent<GUITexture>();
		image.texture = new Texture2D { name = texture };
		return image;
	}

	static GUIText Label(GameObject parent, string name)
	{
		// This makes a child at the parent's world position and gives it a GUIText.
		return Make(name, parent, parent.transform.position).AddComponent<GUIText>();
	}

	static void Trigger(GameObject owner, Vector3 size)
	{
		BoxCollider box = owner.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = size;
	}

	static Texture2D[] Textures(string name, int count)
	{
		Texture2D[] textures = new Texture2D[count];
		// Names are numbered from 0: Textures("palette", 12) gives palette0 to palette11.
		for (int i = 0; i < count; i++) textures[i] = new Texture2D { name = name + i };
		return textures;
	}

	static GameObject Make(string name, GameObject parent, Vector3 position)
	{
		GameObject made = new GameObject(name);
		// The parent is set before the position, so the given position is a world position, not an
		// offset from the parent.
		if (parent != null) made.transform.parent = parent.transform;
		made.transform.position = position;
		return made;
	}
}
