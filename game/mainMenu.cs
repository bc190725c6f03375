/*
 * Drives a Unity main menu drawn with immediate-mode GUI. OnGUI picks one drawing method per
 * currentPage, and the button handlers change currentPage, start camera moves between fixed
 * transforms, and read or write PlayerPrefs. A car chosen from carList is tuned through its
 * ingameTuningManager: the arrows change a previewed SelectedIndex that the car shows at once,
 * Select copies it into the matching IndexLoad field and saves it under a key ending in carName,
 * and Back restores the saved index. Camera moves run as coroutines that keep canMove false until
 * arrival, and most handlers ignore input meanwhile. Choosing a track saves it and loads the last
 * scene in the build.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Start and the page methods index the inspector arrays directly, so all of them must be filled.
/// cameraPoints needs at least 13 entries, because indices 0 to 12 are used, and the icon arrays
/// need eight.
/// </summary>
public class mainMenu : MonoBehaviour
{	
	public GUISkin skin;
	float savedTimeScale;
	/// <summary>
	/// Every value except None has a case in OnGUI, so setting None leaves the screen with no
	/// controls. VideoOptions, VideoOptions2 and VideoOptions3 are three screens in a row, joined
	/// by Next and Back.
	/// </summary>
	public enum Page{ None, Main, Options, Credits, Play, SelectTrack, selectKolo, Colors, pNaraznik, zNaraznik, pKridlo, zKridlo, kapota, pruhy, prahy, SoundOptions, VideoOptions, DifOptions, LanguageOptions, VideoOptions2, VideoOptions3 };
	public Page currentPage;
	/// <summary>
	/// Written only when the palette opens from outside the pruhy flow. fcBackButtonLogic restores
	/// the body colour from Colors only when this value is Play.
	/// </summary>
	public Page previousPage;
	
	/// <summary>
	/// Moved by MoveObject between cameraPoints and cameraPointsTrackPosters. A move ends when this
	/// camera's position equals the target position.
	/// </summary>
	public Transform camera;
	
	public Transform[] carList;
	/// <summary>
	/// carIndexMenu is the car previewed with the arrows. carIndexToLoad is the car committed with
	/// Select and saved under carIndexMenuData, which Start reads back into both fields.
	/// </summary>
	public int carIndexMenu = 0;
	public int carIndexToLoad = 0;
	/// <summary>
	/// Highest car index that can be selected; any carIndexMenu above it marks the car as locked.
	/// This file only reads it from PlayerPrefs and never raises it.
	/// </summary>
	public int carUnlockedIndex = 0;
	public Color currentColor;
	public Color newColor;
	public Color newStripeColor;
	/// <summary>
	/// colorIndex is the body swatch (0 to 11) being previewed, and previousColorIndex is the value
	/// Back restores. pruhyColorIndex and pruhyColorPreviousColorIndex play the same roles for the
	/// colour passed to fcSetStripeColor.
	/// </summary>
	public int colorIndex;
	public int previousColorIndex;
	public int pruhyColorIndex;
	public int pruhyColorPreviousColorIndex;
	
	/// <summary>
	/// Tuning component of the car being shown, replaced by fcSelectCar. Every part and colour
	/// handler calls into it, so it must be bound before the first page is drawn.
	/// </summary>
	public ingameTuningManager tunMan;
	/// <summary>
	/// Name of the active car's GameObject, appended to every per-car PlayerPrefs key. Each car
	/// therefore keeps its own parts and colours, and renaming the object leaves the earlier saves
	/// unread.
	/// </summary>
	public string carName;
	
	/// <summary>
	/// Only fcSelectTrack uses this list; it activates one entry and deactivates the rest.
	/// </summary>
	public Transform[] mapList;
	/// <summary>
	/// selectedLevelToLoad follows the track arrows. On Play it is copied to levelToLoad and saved
	/// under both levelToLoadData and sceneToLoadData with the same value.
	/// </summary>
	public int sceneToLoad = 0;
	public int levelToLoad = 0;
	public int selectedLevelToLoad = 0;
	/// <summary>
	/// Tracks above this index are shown as locked and cannot be started.
	/// </summary>
	public int levelUnlockedIndex = 0;
	
	/// <summary>
	/// After fcWasTrackComplted runs, this holds the flag of the last poster that was read.
	/// </summary>
	public int wasTrackCompleted = 0;
	
	/// <summary>
	/// Fixed camera stops. Stop 0 is the Play page view, stops 1, 2 and 4 to 9 belong to the part
	/// pages, 10 to options and credits, 11 to the main menu, and 12 is the waypoint between the
	/// car and the track posters.
	/// </summary>
	public Transform[] cameraPoints;
	/// <summary>
	/// One stop per track. Its length bounds the right arrow on SelectTrack, so trackTexts needs at
	/// least that many entries.
	/// </summary>
	public Transform[] cameraPointsTrackPosters;
	/// <summary>
	/// Markers that fcWasTrackComplted shows or hides, one per poster.
	/// </summary>
	public Transform[] trackPostersCompleted;
	
	/// <summary>
	/// Text meshes indexed by track. Only the selected one is filled, one second after a change,
	/// from trackTextsMenuInfo.
	/// </summary>
	public TextMesh[] trackTexts;
	public string[] trackTextsMenuInfo;
	public string trackText;
	/// <summary>
	/// oldDestinationPoint is the poster stop the camera is at or is heading to. Every poster move
	/// and the return trip start from it, so it must always match where the camera is.
	/// </summary>
	public int newDestinationPoint;
	public int oldDestinationPoint;
	
	/// <summary>
	/// One lock flag shared by whatever item the current page shows. When true, Select does nothing
	/// and the tuning and palette buttons are hidden.
	/// </summary>
	public bool carPartLocked = false;
	
	/// <summary>
	/// Button size set once in Start. guiW is twice guiH, and the square icons and swatches use
	/// guiH for both sides.
	/// </summary>
	public float guiW;
	public float guiH;
	
	/// <summary>
	/// Static reference to the menu, set in Start.
	/// </summary>
	public static mainMenu mm;
	
	float startTime = 0.1f;
	/// <summary>
	/// Interpolation progress of the running MoveObject, from 0 to at least 1. The field is shared
	/// by every run and reset to 0 at the start of each run.
	/// </summary>
	public float i;
	/// <summary>
	/// False while a camera move runs and for 0.1 seconds after it arrives. Most handlers check it,
	/// so no new move or page change starts during a move.
	/// </summary>
	public bool canMove = true;
	/// <summary>
	/// Label of the bottom-right button; it shows lockedLclText whenever carPartLocked is set.
	/// </summary>
	public string selectButtonText;
	
	/// <summary>
	/// Each tuning part has three fields. IndexLoad is the saved choice, SelectedIndex is the one
	/// previewed with the arrows, and UnlockedIndex is the highest selectable one. Select copies
	/// SelectedIndex into IndexLoad, and Back copies IndexLoad back into SelectedIndex.
	/// </summary>
	public int kolaIndexLoad;
	public int kolaSelectedIndex;
	public int kolaUnlockedIndex;
	public int pNaraznikIndexLoad;
	public int pNaraznikSelectedIndex;
	public int pNaraznikUnlockedIndex;
	public int zNaraznikIndexLoad;
	public int zNaraznikSelectedIndex;
	public int zNaraznikUnlockedIndex;
	public int pKridloIndexLoad;
	public int pKridloSelectedIndex;
	public int pKridloUnlockedIndex;
	public int zKridloIndexLoad;
	public int zKridloSelectedIndex;
	public int zKridloUnlockedIndex;
	public int kapotaIndexLoad;
	public int kapotaSelectedIndex;
	public int kapotaUnlockedIndex;
	public int pruhyIndexLoad;
	public int pruhySelectedIndex;
	public int pruhyUnlockedIndex;
	/// <summary>
	/// True on the pruhy page and in the palette opened from it, so palette picks go to
	/// pruhyColorIndex instead of colorIndex. fcSelectPruhy sets it on every call, and Select or
	/// Back on pruhy clears it.
	/// </summary>
	public bool inColorPruhy = false;
	public int prahyIndexLoad;
	public int prahySelectedIndex;
	public int prahyUnlockedIndex;
	
	/// <summary>
	/// Read in Start. When it is 1 the menu opens on the Play page, and the flag is saved back as 0
	/// so this happens only once.
	/// </summary>
	public int raceWasWonMenu;
	
	public Cubemap menuCubeMap;
	
	public Texture2D texture1;
	public bool mute = false;
	/// <summary>
	/// Gap in pixels between buttons and the screen edges, used by every layout rectangle.
	/// </summary>
	public int buttonBorder = 5;
	public Texture2D barTexture;
	
	/// <summary>
	/// Volume from 0 to 1, kept even while muted and saved under VolumeData.
	/// </summary>
	public float volumeValue = 0.5f;
	/// <summary>
	/// Passed straight to QualitySettings.masterTextureLimit, so 0 is full resolution and each step
	/// up halves it, down to 3.
	/// </summary>
	public int textureQuality;
	public string textureQualityBar;
	public string lightingQualityBar;
	public int lightingQuality;
	public string shadingQualityBar;
	public int shadingQuality;
	public string shadowQualityBar;
	public int shadowQuality;
	
	/// <summary>
	/// distanceValue moves in steps of 45, and drawBar is its bar width on screen, which reaches
	/// guiW at 660.
	/// </summary>
	public float drawBar;
	public int distanceValue;
	/// <summary>
	/// Index 0 to 3 that selects 0, 2, 4 or 8 antialiasing samples.
	/// </summary>
	public int aa;
	public string aaBar;
	/// <summary>
	/// 1 or 0; this file only stores it under musicData.
	/// </summary>
	public int music = 1;
	
	/// <summary>
	/// Each of these four is 1 or 0; the toggles on VideoOptions3 store bloom, cameraMotion and fog
	/// in PlayerPrefs.
	/// </summary>
	public int bloom;
	public int cameraMotion;
	public int haloLights;
	public int fog;
	
	public string difBar;
	/// <summary>
	/// Difficulty index from 0 to 2, default 1.
	/// </summary>
	public int dif = 1;
	
	/// <summary>
	/// 0 or 1, bounded by the arrows on the language page.
	/// </summary>
	public int language;
	public string languageBar;
	
	//texts
	public string continueLclText;
	public string restartLclText;
	public string mainMenuLclText;
	public string playLclText;
	public string backLclText;
	public string optionsLclText;
	public string selectTrackLclText;
	public string quitLclText;
	public string selectLclText;
	public string lockedLclText;
	public string creditsLclText;
	public string creditsPageLclText;
	public string completedLclText;
	
	public string soundLclText;
	public string videoLclText;
	public string LanguageLclText;
	public string muteLclText;
	public string musicLclText;
	public string volumeLclText;
	public string trueLclText;
	public string falseLclText;
	public string nextLclText;
	public string lowLclText;
	public string mediumLclText;
	public string highLclText;
	public string ultraLclText;
	public string veryhighLclText;
	public string texturesLclText;
	public string lightingLclText;
	public string disableLclText;
	public string hardLclText;
	public string softLclText;
	public string shadowsLclText;
	public string shadingLclText;
	public string drawLclText;
	public string aaLclText;
	public string aa0xLclText;
	public string aa2xLclText;
	public string aa4xLclText;
	public string aa8xLclText;
	public string difLclText;
	public string normalLclText;
	public string easyLclText;
	public string englishLclText;
	public string bloomLclText;
	public string cameraMotionLclText;
	public string haloLightsLclText;
	public string fogLclText;
	public string lapsLclText;
	

	
	/// <summary>
	/// baseTuningIcons holds the eight textures drawn on the tuning buttons. fcLoadTuningIcons
	/// fills each slot from tuningIcons or tuningIconsOn, using the flag it stores in
	/// tuningIconsOnInfo.
	/// </summary>
	public Texture2D[] baseTuningIcons;
	public Texture2D[] tuningIcons;
	public Texture2D[] tuningIconsOn;
	public int[] tuningIconsOnInfo;
	/// <summary>
	/// Twelve swatches, one per palette button. The button's index is the colour index passed to
	/// carColorManager.
	/// </summary>
	public Texture2D[] colorsPalete;
	public Texture2D colorsPaleteIcon;
	
	public AudioSource menuClick;
	/// <summary>
	/// True while backFromTrackToPoint runs. It keeps the tuning and palette buttons hidden during
	/// that two-leg move, even in the moment canMove turns true at the waypoint.
	/// </summary>
	public bool inTwoMotionPoint = false;
	
	/// <summary>
	/// hideGUIText mirrors hideGUI as the text true or false.
	/// </summary>
	public string hideGUIText;
	public int hideGUI = 0;
	
	void Awake()
	{
	}
	/// <summary>
	/// The call order matters. fcLoadTexts must run before loadOptions and fcSetInfoTrackTexts,
	/// because those copy localized strings into labels. fcSelectCar must run before anything uses
	/// tunMan or carName.
	/// </summary>
	void Start()
	{
		mm = this;
		Screen.lockCursor = false;
		Screen.showCursor = true;
		
		
		currentPage = Page.Main;
		
		raceWasWonMenu = PlayerPrefs.GetInt("raceWasWonMenu", 0);
		
		// Picks the icon textures before the first OnGUI draws the tuning buttons.
		fcLoadTuningIcons();
		
		// Poster markers are set once from saved completion flags.
		fcWasTrackComplted();
		
		// Unlock progress for cars, tracks and every part; with no saved data only index 0 of each
		// list is open.
		carUnlockedIndex 		= PlayerPrefs.GetInt("carUnlockedIndexData", 0);
		levelUnlockedIndex		= PlayerPrefs.GetInt("levelUnlockedIndexData", 0);
		
		kolaUnlockedIndex		= PlayerPrefs.GetInt("kolaUnlockedIndexData", 0);
		pNaraznikUnlockedIndex 	= PlayerPrefs.GetInt("pNaraznikUnlockedIndexData", 0);
		zNaraznikUnlockedIndex	= PlayerPrefs.GetInt("zNaraznikUnlockedIndexData", 0);
		pKridloUnlockedIndex	= PlayerPrefs.GetInt("pKridloUnlockedIndexData", 0);
		zKridloUnlockedIndex	= PlayerPrefs.GetInt("zKridloUnlockedIndexData", 0);
		kapotaUnlockedIndex		= PlayerPrefs.GetInt("kapotaUnlockedIndexData", 0);
		pruhyUnlockedIndex		= PlayerPrefs.GetInt("pruhyUnlockedIndexData", 0);
		prahyUnlockedIndex		= PlayerPrefs.GetInt("prahyUnlockedIndexData", 0);
		
		hideGUI = PlayerPrefs.GetInt("hiddenGUIData", 0);
		
		hideGUI=1;
		
		// The camera starts at the main-menu stop. Later moves interpolate from the stop they
		// name, not from the camera's current position.
		camera.transform.position = cameraPoints[11].transform.position;
		camera.transform.rotation = cameraPoints[11].transform.rotation;
		
		// Buttons and labels share one font size taken from screenSizeAndDPI.
		skin.button.fontSize = screenSizeAndDPI.ssd.fSize;
		skin.label.fontSize = screenSizeAndDPI.ssd.fSize;
		
		// guiW is twice guiH. For example, a base width of 100 with ratio 1 gives buttons of 200
		// by 100.
		guiW = screenSizeAndDPI.ssd.guiW*screenSizeAndDPI.ssd.sizeGUIRatio*2;
		guiH = screenSizeAndDPI.ssd.guiW*screenSizeAndDPI.ssd.sizeGUIRatio;
		
		// With timeScale at 0, Time.deltaTime is zero and scaled WaitForSeconds never ends, so
		// camera moves and delayed texts would stall; resetting it here keeps them running.
		Time.timeScale = 1;
		
		fcLoadTexts();
		
		// Shows the saved car and binds tunMan. fcSelectCar also loads that car's saved parts.
		carIndexToLoad = PlayerPrefs.GetInt("carIndexMenuData", 0);
		carIndexMenu = carIndexToLoad;
		fcSelectCar(carIndexToLoad);
		
		
		// selectedLevelToLoad starts at the saved track, and oldDestinationPoint matches it,
		// because the first poster move starts from that stop.
		levelToLoad = PlayerPrefs.GetInt("levelToLoadData", 0);
		sceneToLoad = PlayerPrefs.GetInt("sceneToLoadData", 0);
		
		selectedLevelToLoad = levelToLoad;
		oldDestinationPoint = selectedLevelToLoad;
		
		// Loads the parts again for the same carName; the values equal the ones fcSelectCar just
		// loaded.
		fcLoadTuningParts();
		
		
		
		// After a won race the flag is cleared on disk so the next start opens on Main. The camera
		// then moves to the Play stop and the Play page is shown.
		if(raceWasWonMenu == 1){
			raceWasWonMenu = 0;
			PlayerPrefs.SetInt("raceWasWonMenu", 0);
			fcStartMovingTuningCam(cameraPoints[11].transform,cameraPoints[0].transform);
			currentPage = Page.Play;
		}
		
		
		// Applies the saved quality settings and volume and fills the option labels.
		loadOptions();
		
		fcSetInfoTrackTexts();
		
		if(hideGUI==1)hideGUIText = "true";
		else hideGUIText = "false";
		
		
		
	}
	
	/// <summary>
	/// Reads every saved part and colour index for carName and sets each previewed index to the
	/// saved one. The keys must stay identical to the ones fcSelectButton writes, including
	/// pKridloIndexLoad, kridlaIndexData, kapotyIndex and kapotyPruhyIndex. A missing key gives 0,
	/// or 11 for the pruhy colour.
	/// </summary>
	void fcLoadTuningParts()
	{
		colorIndex = PlayerPrefs.GetInt("colorIndexData" + carName, 0);
		
		// The default 11 is the last of the twelve palette swatches.
		pruhyColorIndex = PlayerPrefs.GetInt("colorPruhyIndexData" + carName, 11);
		kolaIndexLoad = PlayerPrefs.GetInt("kolaIndexData" + carName, 0);
		kolaSelectedIndex = kolaIndexLoad;
		
		pNaraznikIndexLoad = PlayerPrefs.GetInt("pNaraznikIndexData" + carName, 0);
		pNaraznikSelectedIndex = pNaraznikIndexLoad;
		
		zNaraznikIndexLoad = PlayerPrefs.GetInt("zNaraznikIndexData" + carName, 0);
		zNaraznikSelectedIndex = zNaraznikIndexLoad;
		
		pKridloIndexLoad = PlayerPrefs.GetInt("pKridloIndexLoad" + carName, 0);
		pKridloSelectedIndex = pKridloIndexLoad;
		
		zKridloIndexLoad = PlayerPrefs.GetInt("kridlaIndexData" + carName, 0);
		zKridloSelectedIndex = zKridloIndexLoad;
		
		kapotaIndexLoad = PlayerPrefs.GetInt("kapotyIndex" + carName, 0);
		kapotaSelectedIndex = kapotaIndexLoad;
		
		pruhyIndexLoad = PlayerPrefs.GetInt("kapotyPruhyIndex" + carName, 0);
		pruhySelectedIndex = pruhyIndexLoad;

		prahyIndexLoad = PlayerPrefs.GetInt("prahyIndexData" + carName, 0);
		prahySelectedIndex = prahyIndexLoad;
		
	}
	
	void Update()
	{	
	}
	

	/// <summary>
	/// Unity calls this once per GUI event, so it can run several times per frame. Each page method
	/// therefore redraws its controls and reapplies its state on every call, and GUI.Button reports
	/// a click on only one of those calls.
	/// </summary>
	void OnGUI() {
		
		// Without a skin, the current GUI.skin stays in use.
		if(skin != null) GUI.skin = skin;
		
		switch(currentPage)
		{
		
		case Page.Main:
			MainMenu();
			break;
		case Page.Play:
			fcPlayScreen();
			break;
		case Page.Options:
			fcPlayOptions();
			break;
		case Page.Credits:
			fcPlayCredits();
			break;
		case Page.SelectTrack:
			fcTrackScreen();
			break;
		case Page.selectKolo:
			fcSelectKolo();
			break;
		case Page.pNaraznik:
			fcSelectpNaraznik();
			break;
		case Page.zNaraznik:
			fcSelectzNaraznik();
			break;		
		case Page.pKridlo:
			fcSelectpKridlo();
			break;
		case Page.zKridlo:
			fcSelectzKridlo();
			break;
		case Page.kapota:
			fcSelectKapota();
			break;
		case Page.pruhy:
			fcSelectPruhy();
			break;
		case Page.prahy:
			fcSelectPrahy();
			break;
			
		case Page.Colors:
			fcColorPanel();
			break;
		case Page.SoundOptions:
			fcSoundOptions();
			break;
		case Page.VideoOptions:
			fcVideoOptionsPart1();
			break;
		case Page.VideoOptions2:
			fcVideoOptionsPart2();
			break;
		case Page.VideoOptions3:
			fcVideoOptionsPart3();
			break;
		case Page.DifOptions:
			fcDifOptions();
			break;
		case Page.LanguageOptions:
			fcLanguageOptions();
			break;
		}
		
	}
	
	
	
	/// <summary>
	/// Four buttons stacked around mid-screen with one buttonBorder between them. With screen
	/// height 1080, guiH 100 and border 5, their tops are at 335, 440, 545 and 650.
	/// </summary>
	void MainMenu()
	{
		
		if(GUI.Button(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH*2 - buttonBorder, guiW, guiH), playLclText))
		{
			// The click plays even when canMove blocks the action.
			fcPlayMenuCLickSound();
			// Entering Play moves the camera from the main stop (11) to stop 0.
			if(canMove){
				canMove = false;
				currentPage = Page.Play;
				
				fcStartMovingTuningCam(cameraPoints[11].transform,cameraPoints[0].transform);
			}
		} 
		
		
		if(GUI.Button(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiW, guiH), optionsLclText))
		{
			fcPlayMenuCLickSound();
			if(canMove){
				// Options and Credits share stop 10, and Back from either moves from 10 to 11.
				fcStartMovingTuningCam(cameraPoints[11].transform,cameraPoints[10].transform);
				currentPage = Page.Options;
			}
		} 
		
		
		//for creditsButton
		if(GUI.Button(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) + buttonBorder, guiW, guiH), creditsLclText))
		{
			fcPlayMenuCLickSound();
			
			if(canMove){
				
				fcStartMovingTuningCam(cameraPoints[11].transform,cameraPoints[10].transform);
				currentPage = Page.Credits;
			}
		}	
		
		// The Quit button is drawn only when runtimePlatform.fcGetPlatform() returns less than 10.
		if(runtimePlatform.fcGetPlatform() < 10)
		{
			if(GUI.Button(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) + buttonBorder*2 + guiH, guiW, guiH), quitLclText))
			{
				fcPlayMenuCLickSound();
				Application.Quit();
			}	
		}
		
	}

	
	
	/// <summary>
	/// Draws the palette icon and opens the Colors page. It is hidden while the item is locked,
	/// during the two-leg track return and while the camera moves, and on the pruhy page it also
	/// needs pruhySelectedIndex above 0. Before switching it stores the index that Back will
	/// restore: colorIndex together with the calling page for the body, or pruhyColorIndex for
	/// pruhy.
	/// </summary>
	void fcColorButton()
	{
		
		if(carPartLocked == false && inTwoMotionPoint == false){
			bool showPaletteButton;
			if(currentPage == Page.pruhy){
				if(pruhySelectedIndex >0)
					showPaletteButton = true;
				else
					showPaletteButton = false;
			}
			else
			{
				showPaletteButton = true;
			}
			
			if( showPaletteButton == true && canMove)
			{
				// A guiH square in the top-right corner, inset by buttonBorder.
				if(GUI.Button(new Rect(screenSizeAndDPI.ssd.screenWidth-guiH - buttonBorder, buttonBorder, guiH,guiH), colorsPaleteIcon)){
					
					if(inColorPruhy == false){
						fcPlayMenuCLickSound();
						previousColorIndex = colorIndex;
						previousPage = currentPage;
					}else{
						pruhyColorPreviousColorIndex = pruhyColorIndex;
					}
					currentPage = Page.Colors;
				}
			}
		}

	}
	
	/// <summary>
	/// Moves from the Play stop through stop 12 to the poster at oldDestinationPoint. Each leg
	/// waits for fcMoveTuningCamera to finish. canMove is cleared between the legs because arriving
	/// at stop 12 schedules canMoveAfterEnd, and the second leg then sets it false again on every
	/// frame until it reaches the poster.
	/// </summary>
	IEnumerator fcMoveFromCarToSelectTrackOverTwoPoints()
	{
		yield return StartCoroutine(fcMoveTuningCamera(cameraPoints[0].transform, cameraPoints[12].transform));
		canMove = false;
		yield return StartCoroutine(fcMoveTuningCamera(cameraPoints[12].transform, cameraPointsTrackPosters[oldDestinationPoint].transform));
	}
	
	/// <summary>
	/// Bottom-right Select/Play button that commits whatever the current page previews. The pages
	/// are tested as an else-if chain, so one click commits one page. Apart from the click sound,
	/// nothing happens while canMove is false or carPartLocked is set.
	/// </summary>
	public void fcSelectButton()
	{
		if(GUI.Button(new Rect(screenSizeAndDPI.ssd.screenWidth-guiW - buttonBorder , screenSizeAndDPI.ssd.screenHeight-guiH - buttonBorder, guiW ,guiH ), selectButtonText))
		{
			
			fcPlayMenuCLickSound();
			
			if(canMove){
				
				if( currentPage == Page.Play)
				{
					if(carPartLocked == false){
						
						// Gives the button its Play label for the track page; fcTrackScreen also
						// recomputes the label on each call.
						selectButtonText = playLclText;
						
						carIndexToLoad = carIndexMenu;
						
						// The same value is saved under two keys; Start reads carIndexMenuData.
						PlayerPrefs.SetInt("carIndexMenuData", carIndexToLoad);
						PlayerPrefs.SetInt("carIndexIngameTrackData", carIndexToLoad);
						
						currentPage = Page.SelectTrack;
						
						// This move does not go through fcStartMovingTuningCam, so canMove is
						// first cleared by MoveObject on the move's first frame.
						StartCoroutine(fcMoveFromCarToSelectTrackOverTwoPoints());
						
						// Clears all track texts and writes the selected one after one second,
						// while the camera is on its way.
						fcSetTrackTextFade();
					}
					
				} //end
				
				else if( currentPage == Page.SelectTrack)
				{
					if(carPartLocked == false){
						
						levelToLoad = selectedLevelToLoad;
						
						PlayerPrefs.SetInt("levelToLoadData", levelToLoad);
						// Both keys receive the track index.
						PlayerPrefs.SetInt("sceneToLoadData", levelToLoad);
						
						// Loads the last scene in the build for every track; the chosen track is
						// passed on only through PlayerPrefs.
						Application.LoadLevel(Application.levelCount-1);
					}
				} //end
				else if(currentPage == Page.Colors)
				{
					if(carPartLocked == false){
						
						// inColorPruhy decides which index is committed and saved, and which page
						// follows: the body colour returns to Play, and the pruhy colour returns
						// to the pruhy page.
						if(inColorPruhy == false){
							
							previousColorIndex = colorIndex;
							PlayerPrefs.SetInt("colorIndexData" + carName , colorIndex);
							currentPage = Page.Play;
						}else{
							
							pruhyColorPreviousColorIndex = pruhyColorIndex;
							PlayerPrefs.SetInt("colorPruhyIndexData" + carName , pruhyColorIndex);
							currentPage = Page.pruhy;
						}
					}
				}//end
				else if(currentPage == Page.selectKolo)
				{
					// Every tuning page commits the same way. The preview becomes the saved index
					// and is written under the carName key that fcLoadTuningParts reads. The icons
					// are then reread, and the camera returns from the part's stop to stop 0.
					if(carPartLocked == false){
						
						kolaIndexLoad = kolaSelectedIndex;
						PlayerPrefs.SetInt("kolaIndexData" + carName, kolaIndexLoad);
						
						fcLoadTuningIcons();
						
						currentPage = Page.Play;
						fcStartMovingTuningCam(cameraPoints[1].transform,cameraPoints[0].transform);
					}
				}//end
				else if(currentPage == Page.pNaraznik)
				{
					if(carPartLocked == false){
						
						pNaraznikIndexLoad = pNaraznikSelectedIndex;
						PlayerPrefs.SetInt("pNaraznikIndexData" + carName, pNaraznikIndexLoad);
						
						fcLoadTuningIcons();
						
						
						currentPage = Page.Play;
						fcStartMovingTuningCam(cameraPoints[4].transform,cameraPoints[0].transform);
					}
				}//end
				else if(currentPage == Page.zNaraznik)
				{
					if(carPartLocked == false){
						
						zNaraznikIndexLoad = zNaraznikSelectedIndex;
						PlayerPrefs.SetInt("zNaraznikIndexData" + carName, zNaraznikIndexLoad);
						
						fcLoadTuningIcons();
						
						currentPage = Page.Play;
						fcStartMovingTuningCam(cameraPoints[5].transform,cameraPoints[0].transform);
					}
				}//end
				else if(currentPage == Page.pKridlo)
				{
					if(carPartLocked == false){
						
						pKridloIndexLoad = pKridloSelectedIndex;
						PlayerPrefs.SetInt("pKridloIndexLoad" + carName, pKridloIndexLoad);
						
						fcLoadTuningIcons();
						
						currentPage = Page.Play;
						fcStartMovingTuningCam(cameraPoints[6].transform,cameraPoints[0].transform);
					}
				}//end
				else if(currentPage == Page.zKridlo)
				{
					if(carPartLocked == false){
						
						zKridloIndexLoad = zKridloSelectedIndex;
						PlayerPrefs.SetInt("kridlaIndexData" + carName, zKridloIndexLoad);
						
						fcLoadTuningIcons();
						
						currentPage = Page.Play;
						fcStartMovingTuningCam(cameraPoints[7].transform,cameraPoints[0].transform);
					}
				}//end
				else if(currentPage == Page.kapota)
				{
					if(carPartLocked == false){
						
						kapotaIndexLoad = kapotaSelectedIndex;
						PlayerPrefs.SetInt("kapotyIndex" + carName, kapotaIndexLoad);
						
						fcLoadTuningIcons();
						
						currentPage = Page.Play;
						fcStartMovingTuningCam(cameraPoints[2].transform,cameraPoints[0].transform);
					}
				}//end
				else if(currentPage == Page.pruhy)
				{
					if(carPartLocked == false){
						
						pruhyIndexLoad = pruhySelectedIndex;
						PlayerPrefs.SetInt("kapotyPruhyIndex" + carName, pruhyIndexLoad);
						
						fcLoadTuningIcons();
						
						// Leaving pruhy clears inColorPruhy, so the next palette opened from Play
						// edits the body colour.
						inColorPruhy = false;
						
						currentPage = Page.Play;
						fcStartMovingTuningCam(cameraPoints[8].transform,cameraPoints[0].transform);
					}
				}//end
				else if(currentPage == Page.prahy)
				{
					if(carPartLocked == false){
						
						prahyIndexLoad = prahySelectedIndex;
						PlayerPrefs.SetInt("prahyIndexData" + carName, prahyIndexLoad);
						
						fcLoadTuningIcons();
						currentPage = Page.Play;
						fcStartMovingTuningCam(cameraPoints[9].transform,cameraPoints[0].transform);
					}
				}//end
				
				
			}
		}//end
	}
	
	/// <summary>
	/// Draws the &gt; and &lt; buttons above the bottom corners and steps the preview index of the
	/// current page. After each step the lock state is recomputed: an index above the page's
	/// unlocked index sets carPartLocked and the locked label. Part steps also pass the index to
	/// tunMan and call its activate method, so the car shows the part at once.
	/// </summary>
	void fcSelectArrow()
	{
		
		//RIGHT-------------------------
		if(GUI.Button(new Rect(screenSizeAndDPI.ssd.screenWidth-guiW - buttonBorder , screenSizeAndDPI.ssd.screenHeight-(guiH)*2 - buttonBorder*2, guiW,guiH), ">"))
		{

			fcPlayMenuCLickSound();
			
			if(currentPage == Page.Play)
			{
				// Switching cars moves no camera, so it does not check canMove. For example, with
				// carUnlockedIndex 1, pressing > from car 1 shows car 2 as locked.
				if(carIndexMenu < carList.Length-1)
				{
					carIndexMenu = carIndexMenu + 1;
					fcSelectCar(carIndexMenu);

					
					if(carIndexMenu > carUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else
					{
						carPartLocked = false;
						selectButtonText = selectLclText;
					}


				}
			} //end
			else if(currentPage == Page.SelectTrack)
			{
				// Switching tracks moves the camera between posters, so it needs canMove and
				// clears it at once, which blocks a second step during the same move.
				if(selectedLevelToLoad < cameraPointsTrackPosters.Length-1 && canMove)
				{
					canMove = false;
					selectedLevelToLoad = selectedLevelToLoad + 1;
					fcSetTrackTextFade();
					fcSetCameraTargetTracksPosters(selectedLevelToLoad);
					
					if(selectedLevelToLoad > levelUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else 
					{
						carPartLocked = false;
						selectButtonText = playLclText;
					}
				}
			} //end
			else if(currentPage == Page.selectKolo)
			{
				if(kolaSelectedIndex<tunMan.kolaA.Length-1)
				{
					kolaSelectedIndex = kolaSelectedIndex + 1;
					tunMan.kolaIndex = kolaSelectedIndex;
					tunMan.fcActiveKolaA();
					if(kolaSelectedIndex > kolaUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else 
					{
						carPartLocked = false;
						selectButtonText = selectLclText;
					}
				}
			}//end
			else if(currentPage == Page.pNaraznik)
			{
				if(pNaraznikSelectedIndex<tunMan.predNarazniky.Length-1)
				{
					pNaraznikSelectedIndex = pNaraznikSelectedIndex + 1;
					tunMan.pNaraznikIndex = pNaraznikSelectedIndex;
					tunMan.fcActivepNaraznik();
					if(pNaraznikSelectedIndex > pNaraznikUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else 
					{
						carPartLocked = false;
						selectButtonText = selectLclText;
					}
				}
			}//end
			else if(currentPage == Page.zKridlo)
			{
				print(tunMan.kridla.Length);
				if(zKridloSelectedIndex<tunMan.kridla.Length)
				{
					print("right");
					zKridloSelectedIndex = zKridloSelectedIndex + 1;
					tunMan.kridlaIndex = zKridloSelectedIndex;
					tunMan.fcActiveKridla();
					if(zKridloSelectedIndex > zKridloUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else 
					{
						carPartLocked = false;
						selectButtonText = selectLclText;
					}
				}
			}//end
			else if(currentPage == Page.zNaraznik)
			{
				if(zNaraznikSelectedIndex<tunMan.predNarazniky.Length-1)
				{
					zNaraznikSelectedIndex = zNaraznikSelectedIndex + 1;
					tunMan.zNaraznikIndex = zNaraznikSelectedIndex;
					tunMan.fcActivezNaraznik();
					if(zNaraznikSelectedIndex > zNaraznikUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else 
					{
						carPartLocked = false;
						
						selectButtonText = selectLclText;
					}
				}
			}//end
			else if(currentPage == Page.pKridlo)
			{
				if(pKridloSelectedIndex<tunMan.predKridla.Length)
				{
					pKridloSelectedIndex = pKridloSelectedIndex + 1;
					tunMan.predKridlaIndex = pKridloSelectedIndex;
					tunMan.fcActivezpredKridla();
					if(pKridloSelectedIndex > pKridloUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else 
					{
						carPartLocked = false;
						
						selectButtonText = selectLclText;
					}
				}
			}//end
			else if(currentPage == Page.kapota)
			{
				if(kapotaSelectedIndex<tunMan.kapoty.Length -1)
				{
					kapotaSelectedIndex = kapotaSelectedIndex + 1;
					tunMan.kapotyIndex = kapotaSelectedIndex ;
					tunMan.fcActiveKapoty();
					// Changing kapota also refreshes the pruhy on the car through
					// fcActiveKapotyPruhy.
					tunMan.fcActiveKapotyPruhy();
					
					if(kapotaSelectedIndex > kapotaUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else 
					{
						carPartLocked = false;
						
						selectButtonText = selectLclText;
					}
				}
			}//end	
			else if(currentPage == Page.pruhy)
			{
				// pruhy indices run from 0 to 2; this limit is a fixed number, not read from
				// tunMan.
				if(pruhySelectedIndex<2)
				{
					pruhySelectedIndex = pruhySelectedIndex + 1;
					tunMan.kapotyPruhyIndex = pruhySelectedIndex ;
					tunMan.fcActiveKapotyPruhy();
					
					if(pruhySelectedIndex > pruhyUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else 
					{
						carPartLocked = false;
						selectButtonText = selectLclText;
					}
				}
			}//end	
			else if(currentPage == Page.prahy)
			{
				if(prahySelectedIndex<tunMan.prahy.Length)
				{
					prahySelectedIndex = prahySelectedIndex + 1;
					tunMan.prahyIndex = prahySelectedIndex ;
					tunMan.fcActivePrahy();
					
					if(prahySelectedIndex > prahyUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else 
					{
						carPartLocked = false;
						selectButtonText = selectLclText;
					}
				}
			}//end
			
		}
		
		//LEFT--------------------
		if(GUI.Button(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight)-(guiH)*2 - buttonBorder*2, guiW,guiH), "<"))
		{
			
			fcPlayMenuCLickSound();
			
			// Up to zKridlo the left-arrow checks are separate ifs, followed by an else-if chain.
			// Each block changes only an index, never currentPage, so at most one block acts per
			// click.
			if(currentPage == Page.Play && carIndexMenu > 0)
			{
				carIndexMenu = carIndexMenu - 1;
				fcSelectCar(carIndexMenu);
				
				if(carIndexMenu > carUnlockedIndex)
				{
					carPartLocked = true;
					selectButtonText = lockedLclText;
				}
				else
				{
					carPartLocked = false;
					selectButtonText = selectLclText;
				}
			}
			if(currentPage == Page.SelectTrack && selectedLevelToLoad > 0 && canMove)
			{
				canMove = false;
				selectedLevelToLoad = selectedLevelToLoad - 1;
				fcSetTrackTextFade();
				fcSetCameraTargetTracksPosters(selectedLevelToLoad);
				
				if(selectedLevelToLoad > levelUnlockedIndex)
				{
					carPartLocked = true;
					selectButtonText = lockedLclText;
				}
				else
				{
					carPartLocked = false;
					selectButtonText = playLclText;
				}
			}
			if(currentPage == Page.selectKolo &&kolaSelectedIndex >0)
			{
				kolaSelectedIndex = kolaSelectedIndex - 1;
				tunMan.kolaIndex = kolaSelectedIndex;
				tunMan.fcActiveKolaA();
				if(kolaSelectedIndex > kolaUnlockedIndex)
				{
					carPartLocked = true;
					selectButtonText = lockedLclText;
				}
				else
				{
					carPartLocked = false;
					selectButtonText = selectLclText;
				}
			}
			if(currentPage == Page.pNaraznik &&pNaraznikSelectedIndex >0)
			{
				pNaraznikSelectedIndex = pNaraznikSelectedIndex - 1;
				tunMan.pNaraznikIndex = pNaraznikSelectedIndex;
				tunMan.fcActivepNaraznik();
				if(pNaraznikSelectedIndex > pNaraznikUnlockedIndex)
				{
					carPartLocked = true;
					selectButtonText = lockedLclText;
				}
				else
				{
					carPartLocked = false;
					selectButtonText = selectLclText;
				}
			}
			
			if(currentPage == Page.zNaraznik &&zNaraznikSelectedIndex >0)
			{
				zNaraznikSelectedIndex = zNaraznikSelectedIndex - 1;
				tunMan.zNaraznikIndex = zNaraznikSelectedIndex;
				tunMan.fcActivezNaraznik();
				if(zNaraznikSelectedIndex > zNaraznikUnlockedIndex)
				{
					carPartLocked = true;
					selectButtonText = lockedLclText;
				}
				else
				{
					carPartLocked = false;
					selectButtonText = selectLclText;
				}
			}
			if(currentPage == Page.pKridlo &&pKridloSelectedIndex >0)
			{
				pKridloSelectedIndex = pKridloSelectedIndex - 1;
				tunMan.predKridlaIndex = pKridloSelectedIndex;
				tunMan.fcActivezpredKridla();
				if(pKridloSelectedIndex > pKridloUnlockedIndex)
				{
					carPartLocked = true;
					selectButtonText = lockedLclText;
				}
				else
				{
					carPartLocked = false;
					selectButtonText = selectLclText;
				}
			}
			if(currentPage == Page.zKridlo)
			{
				if(zKridloSelectedIndex >0)
				{
					zKridloSelectedIndex = zKridloSelectedIndex - 1;
					tunMan.kridlaIndex = zKridloSelectedIndex;
					tunMan.fcActiveKridla();
					if(zKridloSelectedIndex > zKridloUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else
					{
						carPartLocked = false;
						selectButtonText = selectLclText;
					}
				}
			}
			else if(currentPage == Page.kapota)
			{
				if(kapotaSelectedIndex >0)
				{
					kapotaSelectedIndex = kapotaSelectedIndex - 1;
					tunMan.kapotyIndex = kapotaSelectedIndex ;
					tunMan.fcActiveKapoty();
					tunMan.fcActiveKapotyPruhy();
					
					if(kapotaSelectedIndex > kapotaUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else
					{
						carPartLocked = false;
						selectButtonText = selectLclText;
					}
				}
			}//end		
			else if(currentPage == Page.pruhy)
			{
				if(pruhySelectedIndex >0)
				{
					pruhySelectedIndex = pruhySelectedIndex - 1;
					tunMan.kapotyPruhyIndex = pruhySelectedIndex ;
					tunMan.fcActiveKapotyPruhy();
					
					if(pruhySelectedIndex > pruhyUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else
					{
						carPartLocked = false;
						selectButtonText = selectLclText;
					}
				}
			}//end	
			else if(currentPage == Page.prahy)
			{
				if(prahySelectedIndex >0)
				{
					prahySelectedIndex = prahySelectedIndex - 1;
					tunMan.prahyIndex = prahySelectedIndex ;
					tunMan.fcActivePrahy();
					
					if(prahySelectedIndex > prahyUnlockedIndex)
					{
						carPartLocked = true;
						selectButtonText = lockedLclText;
					}
					else
					{
						carPartLocked = false;
						selectButtonText = selectLclText;
					}
				}
			}//end
		}
		
	}
	
	/// <summary>
	/// Draws the eight part buttons as two rows of four guiH squares from the top-left corner.
	/// Column k starts at buttonBorder*(k+1) + guiH*k, so with guiH 100 and border 5 the columns
	/// sit at x 5, 110, 215 and 320 and the rows at y 5 and 110. The buttons are hidden while the
	/// car is locked, while the camera moves and during the two-leg return.
	/// </summary>
	void fcTunningButtons()
	{

		
		if(inTwoMotionPoint == false && canMove && carPartLocked ==false){
			//0 kolo
			if(GUI.Button(new Rect(buttonBorder , buttonBorder, guiH,guiH),baseTuningIcons[0]))
			{
				
				// Each button moves the camera from stop 0 to its part's stop and clears that
				// part's MenuInfo flag. fcLoadTuningIcons then shows the plain icon once the page
				// is left.
				fcPlayMenuCLickSound();
				
				fcStartMovingTuningCam(cameraPoints[0].transform, cameraPoints[1].transform);
				
				//for information to the menu HUD
				PlayerPrefs.SetInt("kolaUnlockedIndexDataMenuInfo", 0);
				// The baseTuningIcons slot of each button must match the key fcLoadTuningIcons
				// reads for that slot.
				currentPage = Page.selectKolo;
			}
			
			//1 predni naraznik
			if(GUI.Button(new Rect(buttonBorder*2 + guiH , buttonBorder, guiH,guiH),baseTuningIcons[1]))
			{
				
				fcPlayMenuCLickSound();
				
				fcStartMovingTuningCam(cameraPoints[0].transform, cameraPoints[4].transform);
				
				PlayerPrefs.SetInt("pNaraznikUnlockedIndexDataMenuInfo", 0);
				currentPage = Page.pNaraznik;
			}
			
			//2 zadni naraznik
			if(GUI.Button(new Rect(buttonBorder*3 + guiH*2 , buttonBorder, guiH,guiH),baseTuningIcons[2]))
			{
				
				fcPlayMenuCLickSound();
				
				fcStartMovingTuningCam(cameraPoints[0].transform, cameraPoints[5].transform);
				
				PlayerPrefs.SetInt("zNaraznikUnlockedIndexDataMenuInfo", 0);
				currentPage = Page.zNaraznik;
			}
			
			//3 prahy
			if(GUI.Button(new Rect(buttonBorder*4 + guiH*3, buttonBorder,guiH,guiH),baseTuningIcons[3]))
			{
				fcPlayMenuCLickSound();
				
				fcStartMovingTuningCam(cameraPoints[0].transform, cameraPoints[9].transform);
				
				PlayerPrefs.SetInt("prahyUnlockedIndexDataMenuInfo", 0);
				
				currentPage = Page.prahy;
			}
			
			//4 pKridlo
			if(GUI.Button(new Rect(buttonBorder, buttonBorder*2 + guiH,guiH,guiH),baseTuningIcons[4]))
			{
				fcPlayMenuCLickSound();
				
				fcStartMovingTuningCam(cameraPoints[0].transform, cameraPoints[6].transform);
				
				PlayerPrefs.SetInt("pKridloUnlockedIndexDataMenuInfo", 0);
				
				currentPage = Page.pKridlo;
			}
			//5 zKridlo
			if(GUI.Button(new Rect(buttonBorder*2 + guiH, buttonBorder*2 + guiH,guiH,guiH),baseTuningIcons[5]))
			{
				fcPlayMenuCLickSound();
				
				fcStartMovingTuningCam(cameraPoints[0].transform, cameraPoints[7].transform);
				
				PlayerPrefs.SetInt("zKridloUnlockedIndexDataMenuInfo", 0);
				
				currentPage = Page.zKridlo;
			}
			//6 Kapota
			if(GUI.Button(new Rect(buttonBorder*3 + guiH*2, buttonBorder*2 + guiH,guiH,guiH),baseTuningIcons[6]))
			{
				fcPlayMenuCLickSound();
				
				fcStartMovingTuningCam(cameraPoints[0].transform, cameraPoints[2].transform);
				
				PlayerPrefs.SetInt("kapotaUnlockedIndexDataMenuInfo", 0);
				
				currentPage = Page.kapota;
			}
			//7 Pruhy
			if(GUI.Button(new Rect(buttonBorder*4 + guiH*3, buttonBorder*2 + guiH,guiH,guiH),baseTuningIcons[7]))
			{
				fcPlayMenuCLickSound();
				
				fcStartMovingTuningCam(cameraPoints[0].transform, cameraPoints[8].transform);
				
				PlayerPrefs.SetInt("pruhyUnlockedIndexDataMenuInfo", 0);
				
				currentPage = Page.pruhy;
			}
		}
		
		
		
	}
	
	/// <summary>
	/// Centres a label of 4 guiW by 2 guiH on the screen with the credits text.
	/// </summary>
	public void fcPlayCredits()
	{
		
		GUI.Label(new Rect((screenSizeAndDPI.ssd.screenWidth)/2 - guiW*4/2, (screenSizeAndDPI.ssd.screenHeight)/2 - guiH, guiW*4, guiH*2), creditsPageLclText);
		
		
		fcBackButton();
	}
	
	/// <summary>
	/// Bottom-left Back button; all of its behaviour is in fcBackButtonLogic.
	/// </summary>
	public void fcBackButton()
	{
			
		if(GUI.Button(new Rect(buttonBorder , screenSizeAndDPI.ssd.screenHeight-guiH - buttonBorder, guiW ,guiH ), backLclText))
		{
			
			fcPlayMenuCLickSound();

			fcBackButtonLogic();

		}
	}
	
	/// <summary>
	/// The same Back at the bottom right, where other pages put Select or Next; the Options page
	/// uses it.
	/// </summary>
	public void fcBackButtonRight()
	{

		if(GUI.Button(new Rect(screenSizeAndDPI.ssd.screenWidth-guiW - buttonBorder , screenSizeAndDPI.ssd.screenHeight-guiH - buttonBorder, guiW ,guiH ), backLclText))
		{
				
			fcPlayMenuCLickSound();

			fcBackButtonLogic();
			
		}
	}
	
	
	/// <summary>
	/// Recomputes the car lock and label on every call before drawing, so a value left by another
	/// page is overwritten before fcSelectButton reads it.
	/// </summary>
	public void fcPlayScreen()
	{
		selectButtonText = selectLclText;
		
		if(carIndexMenu > carUnlockedIndex)
		{
			selectButtonText = lockedLclText;
			carPartLocked = true;
		}
		else
		{
			selectButtonText = selectLclText;
			carPartLocked = false;
		}
		
		fcBackButton();
		
		fcSelectButton();
		
		fcSelectArrow();
		
		fcTunningButtons();
		
		fcColorButton();
		
	}
	
	/// <summary>
	/// On the track page, tracks above levelUnlockedIndex are locked; both other branches unlock
	/// and show the Play label.
	/// </summary>
	private void fcTrackScreen()
	{
		
		if(selectedLevelToLoad > levelUnlockedIndex)
		{
			selectButtonText = lockedLclText;
			carPartLocked = true;
		}
		else if(wasTrackCompleted == 0)
		{
			selectButtonText = playLclText;
			carPartLocked = false;
		}
		else{
			
			selectButtonText = playLclText;
			carPartLocked = false;
		}
		
		fcBackButton();
		
		fcSelectButton();
			
		fcSelectArrow();
		
	}
	
	/// <summary>
	/// The part pages differ only in currentPage, which fcSelectButton, fcSelectArrow and
	/// fcBackButtonLogic branch on.
	/// </summary>
	private void fcSelectKolo()
	{
		fcBackButton();
		
		fcSelectButton();
		
		fcSelectArrow();
	}
	private void fcSelectpNaraznik()
	{
		fcBackButton();
		
		fcSelectButton();
		
		fcSelectArrow();
	}
	private void fcSelectzNaraznik()
	{
		fcBackButton();
		
		fcSelectButton();
		
		fcSelectArrow();
	}
	private void fcSelectpKridlo()
	{
		fcBackButton();
		
		fcSelectButton();
		
		fcSelectArrow();
	}
	private void fcSelectzKridlo()
	{
		fcBackButton();
		
		fcSelectButton();
		
		fcSelectArrow();
	}
	private void fcSelectKapota()
	{
		fcBackButton();
		
		fcSelectButton();
		
		fcSelectArrow();
	}
	
	/// <summary>
	/// Sets inColorPruhy on every call, so the palette opened from this page works on
	/// pruhyColorIndex. fcColorButton is drawn after the flag is set and reads it.
	/// </summary>
	private void fcSelectPruhy()
	{
		inColorPruhy = true;
		
		fcColorButton();
		
		fcBackButton();
		
		fcSelectButton();
		
		fcSelectArrow();
	}
	
	private void fcSelectPrahy()
	{
		fcBackButton();
		
		fcSelectButton();
		
		fcSelectArrow();
	}
	
	/// <summary>
	/// Shows only carList[_index] and passes it the menu cubemap. It then binds tunMan and carName
	/// to that car and reloads the car's saved parts. _index must lie within carList, and the lock
	/// check is left to the callers.
	/// </summary>
	private void fcSelectCar(int _index)
	{
		for(int i = 0; i < carList.Length; i ++)
		{
			carList[i].gameObject.SetActive(false);
		}
			
			carList[_index].gameObject.SetActive(true);
		
		// SendMessage needs a setMenuCubeMap receiver on the car; with its default options Unity
		// logs an error when there is none.
		carList[_index].SendMessage("setMenuCubeMap", menuCubeMap);
		
		tunMan = carList[_index].gameObject.GetComponent<ingameTuningManager>();
		carName = carList[_index].gameObject.name;
		fcLoadTuningParts();
	}
	
	/// <summary>
	/// Activates mapList[_index] and deactivates every other entry.
	/// </summary>
	private void fcSelectTrack(int _index)
	{
		for(int i = 0; i < mapList.Length; i ++)
		{
			mapList[i].gameObject.SetActive(false);
		}
		
		mapList[_index].gameObject.SetActive(true);
	}
	
	
	
	/// <summary>
	/// Twelve swatches in two rows of six guiH squares; a click only sets colorIndex or
	/// pruhyColorIndex, depending on inColorPruhy. After Back and Select are drawn, the current
	/// index is applied to the car on every call, so the car previews the swatch before Select
	/// saves it. Nothing is drawn while canMove is false.
	/// </summary>
	void fcColorPanel()
	{
		
		if(canMove)
		{
			if(GUI.Button(new Rect(buttonBorder, buttonBorder,guiH,guiH),colorsPalete[0]))
			{
				fcPlayMenuCLickSound();
				if(inColorPruhy == false)colorIndex = 0;
				else pruhyColorIndex = 0;
			}
			if(GUI.Button(new Rect(buttonBorder*2 + guiH, buttonBorder,guiH,guiH),colorsPalete[1]))
			{
				fcPlayMenuCLickSound();
				if(inColorPruhy == false)colorIndex = 1;
				else pruhyColorIndex = 1;
			}
			if(GUI.Button(new Rect(buttonBorder*3 + guiH*2 , buttonBorder,guiH,guiH),colorsPalete[2]))
			{
				fcPlayMenuCLickSound();
				if(inColorPruhy == false)colorIndex = 2;
				else pruhyColorIndex = 2;
			}
			
			if(GUI.Button(new Rect(buttonBorder*4 + guiH*3, buttonBorder,guiH,guiH),colorsPalete[3]))
			{
				fcPlayMenuCLickSound();
				if(inColorPruhy == false)colorIndex = 3;
				else pruhyColorIndex = 3;
			}
			if(GUI.Button(new Rect(buttonBorder*5 + guiH*4, buttonBorder,guiH,guiH),colorsPalete[4]))
			{
				fcPlayMenuCLickSound();
				if(inColorPruhy == false)colorIndex = 4;
				else pruhyColorIndex = 4;
			}
			
			if(GUI.Button(new Rect(buttonBorder*6 + guiH*5, buttonBorder,guiH,guiH),colorsPalete[5]))
			{
				fcPlayMenuCLickSound();
				if(inColorPruhy == false)colorIndex = 5;
				else pruhyColorIndex = 5;
			}
			if(GUI.Button(new Rect(buttonBorder, buttonBorder*2 + guiH,guiH,guiH),colorsPalete[6]))
			{
				fcPlayMenuCLickSound();
				if(inColorPruhy == false)colorIndex = 6;
				else pruhyColorIndex = 6;
			}
			if(GUI.Button(new Rect(buttonBorder*2 + guiH*1, buttonBorder*2 + guiH, guiH,guiH),colorsPalete[7]))
			{
				fcPlayMenuCLickSound();
				if(inColorPruhy == false)colorIndex = 7;
				else pruhyColorIndex = 7;
			}
			if(GUI.Button(new Rect(buttonBorder*3 + guiH*2, buttonBorder*2 + guiH,guiH,guiH),colorsPalete[8]))
			{
				fcPlayMenuCLickSound();
				if(inColorPruhy == false)colorIndex = 8;
				else pruhyColorIndex = 8;
			}
			
			if(GUI.Button(new Rect(buttonBorder*4 + guiH*3, buttonBorder*2 + guiH,guiH,guiH),colorsPalete[9]))
			{
				fcPlayMenuCLickSound();
				
				if(inColorPruhy == false)colorIndex = 9;
				else pruhyColorIndex = 9;
			}
			
			if(GUI.Button(new Rect(buttonBorder*5 + guiH*4, buttonBorder*2 + guiH,guiH,guiH),colorsPalete[10]))
			{
				fcPlayMenuCLickSound();
				
				if(inColorPruhy == false)colorIndex = 10;
				else pruhyColorIndex = 10;
			}
			if(GUI.Button(new Rect(buttonBorder*6 + guiH*5, buttonBorder*2 + guiH,guiH,guiH),colorsPalete[11]))
			{
				fcPlayMenuCLickSound();
				
				if(inColorPruhy == false)colorIndex = 11;
				else pruhyColorIndex = 11;
			}
			
			fcBackButton();
			
			fcSelectButton();
			
			// Runs after fcBackButton, so when Back has just restored the index, this applies the
			// restored colour again.
			if(inColorPruhy == false){
				
				newColor = carColorManager.ccm.getCarColor(colorIndex);
				
				fcSetCarColorAllParts();
			}else{
				
				newStripeColor = carColorManager.ccm.getCarColor(pruhyColorIndex);
				tunMan.fcSetStripeColor(newStripeColor);
			}
			
		}
	}



	
	/// <summary>
	/// Applies newColor through tunMan, so newColor must be set first.
	/// </summary>
	void fcSetCarColorAllParts()
	{
		tunMan.fcSetCarColor(newColor);
	}
	
	/// <summary>
	/// Reverses the two-leg move, going from the current poster through stop 12 to stop 0.
	/// inTwoMotionPoint stays set for the whole trip.
	/// </summary>
	IEnumerator backFromTrackToPoint()
	{
		inTwoMotionPoint = true;
		
		yield return StartCoroutine(fcMoveTuningCamera(cameraPointsTrackPosters[oldDestinationPoint].transform , cameraPoints[12].transform));
		canMove = false;
		yield return StartCoroutine(fcMoveTuningCamera( cameraPoints[12].transform, cameraPoints[0].transform));
		
		inTwoMotionPoint = false;
	}
	
	/// <summary>
	/// Undoes the current page: it returns to the parent page, moves the camera back and reverts
	/// previews to the saved indices. The blocks are separate ifs checked in sequence, so any page
	/// a block switches to must be tested earlier. SelectTrack switches to Play and Colors switches
	/// to pruhy, and both targets are tested above them; moving a block could make one click go
	/// back two pages.
	/// </summary>
	void fcBackButtonLogic()
	{
		if(canMove)
		{
			if(currentPage == Page.Options)
			{
				currentPage = Page.Main;
				
				fcStartMovingTuningCam(cameraPoints[10].transform, cameraPoints[11].transform);
			}
			
			if(currentPage == Page.Play)
			{	
				// When the player leaves Play, the label is recomputed for the next time Play is
				// shown.
				fcStartMovingTuningCam(cameraPoints[0].transform, cameraPoints[11].transform);
				
				
				if(carIndexMenu > carUnlockedIndex)
				{
					selectButtonText = lockedLclText;
				}
				else
				{
					selectButtonText = selectLclText;
				}
				currentPage = Page.Main;
			}
			if(currentPage == Page.Credits)
			{
				fcStartMovingTuningCam(cameraPoints[10].transform, cameraPoints[11].transform);
				currentPage = Page.Main;
			}

			
			if(currentPage == Page.SelectTrack )
			{
				if(selectedLevelToLoad > levelUnlockedIndex)
				{
					selectButtonText = lockedLclText;
				}
				else
				{
					selectButtonText = playLclText;
				}
				currentPage = Page.Play;
				
				// The return trip starts from oldDestinationPoint, the poster the camera last
				// moved to.
				StartCoroutine(backFromTrackToPoint());
				
				// Empties the track texts so no poster text remains after leaving.
				fcClearTrackTextInfo();
			}
			
			if(currentPage == Page.selectKolo)
			{
				// Each part block reverts its preview: the saved IndexLoad goes back into
				// SelectedIndex and tunMan, the icons are reread, and the camera returns from the
				// part's stop to stop 0.
				fcLoadTuningIcons();
				
				selectButtonText = selectLclText;
				kolaSelectedIndex = kolaIndexLoad;
				tunMan.kolaIndex = kolaSelectedIndex;
				tunMan.fcActiveKolaA();
				currentPage = Page.Play;
				fcStartMovingTuningCam(cameraPoints[1].transform,cameraPoints[0].transform);
			}//end
			if(currentPage == Page.pNaraznik)
			{
				fcLoadTuningIcons();
				
				selectButtonText = selectLclText;
				pNaraznikSelectedIndex = pNaraznikIndexLoad;
				tunMan.pNaraznikIndex = pNaraznikSelectedIndex;
				tunMan.fcActivepNaraznik();
				currentPage = Page.Play;
				fcStartMovingTuningCam(cameraPoints[4].transform,cameraPoints[0].transform);
			}//end
			
			if(currentPage == Page.zNaraznik)
			{
				fcLoadTuningIcons();
				
				selectButtonText = selectLclText;
				zNaraznikSelectedIndex = zNaraznikIndexLoad;
				tunMan.zNaraznikIndex = zNaraznikSelectedIndex;
				tunMan.fcActivezNaraznik();
				currentPage = Page.Play;
				fcStartMovingTuningCam(cameraPoints[5].transform,cameraPoints[0].transform);
			}//end
			
			if(currentPage == Page.pKridlo)
			{
				fcLoadTuningIcons();
				
				selectButtonText = selectLclText;
				pKridloSelectedIndex = pKridloIndexLoad;
				tunMan.predKridlaIndex = pKridloSelectedIndex;
				tunMan.fcActivezpredKridla();
				currentPage = Page.Play;
				fcStartMovingTuningCam(cameraPoints[6].transform,cameraPoints[0].transform);
			}//end
			if(currentPage == Page.zKridlo)
			{
				fcLoadTuningIcons();
				
				selectButtonText = selectLclText;
				zKridloSelectedIndex = zKridloIndexLoad;
				tunMan.kridlaIndex = zKridloSelectedIndex;
				tunMan.fcActiveKridla();
				currentPage = Page.Play;
				fcStartMovingTuningCam(cameraPoints[7].transform,cameraPoints[0].transform);
			}//end
			if(currentPage == Page.kapota)
			{
				fcLoadTuningIcons();
				
				selectButtonText = selectLclText;
				kapotaSelectedIndex = kapotaIndexLoad;
				tunMan.kapotyIndex = kapotaSelectedIndex;
				tunMan.fcActiveKapoty();
				tunMan.fcActiveKapotyPruhy();
				currentPage = Page.Play;
				fcStartMovingTuningCam(cameraPoints[2].transform,cameraPoints[0].transform);
			}//end
			if(currentPage == Page.pruhy)
			{
				fcLoadTuningIcons();
				
				inColorPruhy = false;
				
				selectButtonText = selectLclText;
				
				pruhySelectedIndex =  pruhyIndexLoad;
				tunMan.kapotyPruhyIndex = pruhySelectedIndex;
				tunMan.fcActiveKapotyPruhy();
				currentPage = Page.Play;
				fcStartMovingTuningCam(cameraPoints[8].transform,cameraPoints[0].transform);
			}//end
			
		
			if(currentPage == Page.prahy)
			{
				fcLoadTuningIcons();
				
				selectButtonText = selectLclText;
				prahySelectedIndex =  prahyIndexLoad;
				tunMan.prahyIndex = prahySelectedIndex;
				tunMan.fcActivePrahy();
				currentPage = Page.Play;
				fcStartMovingTuningCam(cameraPoints[9].transform,cameraPoints[0].transform);
			}//end
			
			if(currentPage == Page.Colors)
			{
				if(inColorPruhy == false)
				{
					// previousPage is written only when the palette opens outside the pruhy flow,
					// so the body colour is restored only when Play was the page it was opened
					// from.
					if(previousPage == Page.Play)
					{
						colorIndex = previousColorIndex;
						
						newColor = carColorManager.ccm.getCarColor(colorIndex);
						
						fcSetCarColorAllParts();
						
						currentPage = Page.Play;
					}
				}
				else
				{
					currentPage = Page.pruhy;
					
					// The stripe index and colour are restored and applied to the stripes again.
					pruhyColorIndex = pruhyColorPreviousColorIndex;
					
					newStripeColor = carColorManager.ccm.getCarColor(pruhyColorIndex);
					tunMan.fcSetStripeColor(newStripeColor);
					
				}
			}
		}
		
		// The option sub-pages move no camera, so these checks run even while canMove is false.
		// VideoOptions2 and VideoOptions3 are tested after the first block, so each click steps
		// back exactly one screen.
		if( currentPage == Page.SoundOptions || currentPage == Page.VideoOptions || currentPage == Page.DifOptions || currentPage == Page.LanguageOptions)
		{
			currentPage = Page.Options;
		}
		if(currentPage == Page.VideoOptions2)
		{
			currentPage = Page.VideoOptions;
		}
		if(currentPage == Page.VideoOptions3)
		{
			currentPage = Page.VideoOptions2;
		}
		
		
	}
	
	


		/// <summary>
		/// Clears canMove before starting, so a second click in the same GUI pass cannot start
		/// another move. The move begins at _start, not at the camera's current position.
		/// </summary>
		void fcStartMovingTuningCam(Transform _start, Transform _end)
		{
			canMove = false;
			StartCoroutine(fcMoveTuningCamera(_start,  _end));
		}
		
		
		/// <summary>
		/// Repeats one-second MoveObject runs until the camera position equals endTran, using
		/// Vector3's approximate equality. The interpolation ends exactly on the target, so one run
		/// ends the loop unless the target itself moved.
		/// </summary>
		IEnumerator fcMoveTuningCamera(Transform startTran, Transform endTran)
		{
			while(camera.transform.position != endTran.transform.position)
			{
				yield return StartCoroutine(MoveObject(camera.transform, startTran.transform, endTran, 1));
				canMove = false;
			}
			
		}
		
		/// <summary>
		/// Interpolates position and rotation from startPos to endPos over time seconds using
		/// Time.deltaTime, so a one-second move at 60 frames per second takes about 60 frames. Lerp
		/// clamps i above 1, so the last frame lands on endPos. Until then canMove is cleared on
		/// every frame, and on the frame the camera equals endPos, canMoveAfterEnd is started.
		/// </summary>
		IEnumerator MoveObject(Transform thisTransform, Transform startPos, Transform endPos, float time)
		{
			i = 0.0f;
			// rate is 1/time, so time must not be zero.
			float rate = 1.0f/time;
			
			while(i < 1.0f)
			{
				i += Time.deltaTime * rate;
				thisTransform.position = Vector3.Lerp(startPos.position, endPos.position, i);
				thisTransform.rotation = Quaternion.Lerp(startPos.rotation, endPos.rotation, i);
				if(camera.transform.position != endPos.position)
				{
					canMove = false;
				}
				else
				{
					StartCoroutine(canMoveAfterEnd());
				}
				
				yield return null;
			}
		}
		
		/// <summary>
		/// Turns input back on 0.1 scaled seconds after arrival.
		/// </summary>
		IEnumerator canMoveAfterEnd()
		{
			yield return new WaitForSeconds(0.1f);
			canMove = true;
		}
	
	/// <summary>
	/// Shows the completed marker for each poster whose flag is 1. Poster i reads the key
	/// wasWonData followed by a space and i+2, so poster 0 reads "wasWonData 2".
	/// </summary>
	private void fcWasTrackComplted()
	{
		for(int i = 0; i < trackPostersCompleted.Length; i++)
		{
			trackPostersCompleted[i].gameObject.SetActive(false);
			
			wasTrackCompleted = PlayerPrefs.GetInt("wasWonData "+(i+2),0);
			if(wasTrackCompleted == 1)
			{
				trackPostersCompleted[i].gameObject.SetActive(true);
			}
		}		
	}
	
	/// <summary>
	/// Moves from the previous poster stop to the one at _index and records _index as the new
	/// origin. For example, at poster 2, pressing &gt; moves from posters[2] to posters[3] and
	/// leaves oldDestinationPoint at 3.
	/// </summary>
	private void fcSetCameraTargetTracksPosters(int _index)
	{
		newDestinationPoint = _index;
		fcStartMovingTuningCam(	cameraPointsTrackPosters[oldDestinationPoint].transform, cameraPointsTrackPosters[newDestinationPoint].transform);
		oldDestinationPoint = _index;
		
		oldDestinationPoint = newDestinationPoint;
	}
	
	
	//texts
	void fcLoadTexts()
	{
		// Each field takes the localized string at a fixed part number from
		// textLocalizationReader.tr. fcLanguage calls this again after reloading the asset, so the
		// fields follow the chosen language.
		continueLclText 		= textLocalizationReader.tr.fcGetTextPart(3);
		restartLclText 			= textLocalizationReader.tr.fcGetTextPart(4);
		mainMenuLclText 		= textLocalizationReader.tr.fcGetTextPart(5);
		playLclText 			= textLocalizationReader.tr.fcGetTextPart(22);
		backLclText 			= textLocalizationReader.tr.fcGetTextPart(24);
		optionsLclText 			= textLocalizationReader.tr.fcGetTextPart(25);
		creditsLclText 			= textLocalizationReader.tr.fcGetTextPart(26);
		selectTrackLclText 		= textLocalizationReader.tr.fcGetTextPart(27);
		quitLclText 			= textLocalizationReader.tr.fcGetTextPart(28);
		selectLclText 			= textLocalizationReader.tr.fcGetTextPart(29);
		lockedLclText 			= textLocalizationReader.tr.fcGetTextPart(30);
		
		soundLclText 			= textLocalizationReader.tr.fcGetTextPart(34);
		videoLclText 			= textLocalizationReader.tr.fcGetTextPart(35);
		difLclText 				= textLocalizationReader.tr.fcGetTextPart(36);
		LanguageLclText			= textLocalizationReader.tr.fcGetTextPart(37);
		
		muteLclText 			= textLocalizationReader.tr.fcGetTextPart(38);
		musicLclText 			= textLocalizationReader.tr.fcGetTextPart(39);
		volumeLclText 			= textLocalizationReader.tr.fcGetTextPart(40);
		trueLclText 			= textLocalizationReader.tr.fcGetTextPart(41);
		falseLclText 			= textLocalizationReader.tr.fcGetTextPart(42);
		nextLclText 			= textLocalizationReader.tr.fcGetTextPart(43);
		creditsPageLclText 		= textLocalizationReader.tr.fcGetTextPart(44);
		lowLclText 				= textLocalizationReader.tr.fcGetTextPart(45);
		mediumLclText 			= textLocalizationReader.tr.fcGetTextPart(46);
		highLclText 			= textLocalizationReader.tr.fcGetTextPart(47);
		veryhighLclText 		= textLocalizationReader.tr.fcGetTextPart(48);
		texturesLclText 		= textLocalizationReader.tr.fcGetTextPart(49);
		lightingLclText 		= textLocalizationReader.tr.fcGetTextPart(50);
		
		disableLclText 			= textLocalizationReader.tr.fcGetTextPart(51);
		hardLclText 			= textLocalizationReader.tr.fcGetTextPart(52);
		softLclText 			= textLocalizationReader.tr.fcGetTextPart(53);
		shadowsLclText 			= textLocalizationReader.tr.fcGetTextPart(54);
		shadingLclText 			= textLocalizationReader.tr.fcGetTextPart(55);
		ultraLclText 			= textLocalizationReader.tr.fcGetTextPart(56);
		
		drawLclText 			= textLocalizationReader.tr.fcGetTextPart(57);
		aaLclText 				= textLocalizationReader.tr.fcGetTextPart(58);
		aa0xLclText 			= textLocalizationReader.tr.fcGetTextPart(59);
		aa2xLclText 			= textLocalizationReader.tr.fcGetTextPart(60);
		aa4xLclText 			= textLocalizationReader.tr.fcGetTextPart(61);
		aa8xLclText 			= textLocalizationReader.tr.fcGetTextPart(62);
		
		// difLclText is assigned a second time here, so this part's text is the one shown on the
		// options button.
		difLclText 				= textLocalizationReader.tr.fcGetTextPart(63);
		normalLclText 			= textLocalizationReader.tr.fcGetTextPart(64);
		easyLclText 			= textLocalizationReader.tr.fcGetTextPart(65);
		
		englishLclText			= textLocalizationReader.tr.fcGetTextPart(66);
		
		bloomLclText			= textLocalizationReader.tr.fcGetTextPart(67);
		cameraMotionLclText		= textLocalizationReader.tr.fcGetTextPart(68);
		haloLightsLclText		= textLocalizationReader.tr.fcGetTextPart(69);
		fogLclText				= textLocalizationReader.tr.fcGetTextPart(70);
		
		completedLclText		= textLocalizationReader.tr.fcGetTextPart(72);
		lapsLclText				= textLocalizationReader.tr.fcGetTextPart(73);
		
	}
	
	/// <summary>
	/// The same four-button column as MainMenu, leading to the option sub-pages, with Back drawn on
	/// the right.
	/// </summary>
	public void fcPlayOptions()
	{
		
		if(GUI.Button(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH*2 - buttonBorder, guiW, guiH), soundLclText))
		{
			
			fcPlayMenuCLickSound();
			currentPage = Page.SoundOptions;
		}
		
		if(GUI.Button(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiW, guiH), videoLclText))
		{
			
			fcPlayMenuCLickSound();
			currentPage = Page.VideoOptions;
		}
		
		if(GUI.Button(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) + buttonBorder, guiW, guiH), difLclText))
		{
			fcPlayMenuCLickSound();
			
			currentPage = Page.DifOptions;
		}
		
		
		if(GUI.Button(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) + buttonBorder*2 + guiH, guiW, guiH), LanguageLclText))
		{
			fcPlayMenuCLickSound();
			
			currentPage = Page.LanguageOptions;
		}
		
		fcBackButtonRight();
		
	}
	
	/// <summary>
	/// Draws a label, a &lt; button, the current value and a &gt; button in one row. With guiW 200,
	/// guiH 100 and border 5 they start at x 5, 205, 305 and 505. language stays within 0 to 1, and
	/// each change goes through fcLanguage.
	/// </summary>
	void fcLanguageOptions()
	{
		GUI.Label(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiW, guiH), LanguageLclText);
		
		
		if(GUI.Button(new Rect(buttonBorder + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiH, guiH), "<"))
		{
			
			fcPlayMenuCLickSound();
			if(language >0)
			{
				language --;
				fcLanguage();
			}
			
		}
		GUI.Label(new Rect(buttonBorder + guiW +guiH, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiW, guiH), languageBar);
		if(GUI.Button(new Rect(buttonBorder + guiW + guiH + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiH, guiH), ">"))
		{
			
			fcPlayMenuCLickSound();
			if(language <1)
			{
				language ++;
				fcLanguage();
			}
		}
		
		fcBackButton();
		
		
	}
	
	/// <summary>
	/// Same row layout as the language page; dif stays within 0 to 2, and each change updates the
	/// label and saves.
	/// </summary>
	void fcDifOptions()
	{
		GUI.Label(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiW, guiH), difLclText);
		
		
		if(GUI.Button(new Rect(buttonBorder + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiH, guiH), "<"))
		{
			
			fcPlayMenuCLickSound();
			if(dif >0)
			{
				dif --;
				fcDifficulty();
			}
			
		}
		GUI.Label(new Rect(buttonBorder + guiW +guiH, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiW, guiH), difBar);
		if(GUI.Button(new Rect(buttonBorder + guiW + guiH + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiH, guiH), ">"))
		{
			
			fcPlayMenuCLickSound();
			if(dif <2)
			{
				dif ++;
				fcDifficulty();
			}
		}
		
		fcBackButton();
		
	}
	
	
	/// <summary>
	/// Three rows: a mute toggle, volume with &lt; and &gt; steps of 0.1 and a bar, and a music
	/// toggle. Every change is saved to PlayerPrefs at once.
	/// </summary>
	void fcSoundOptions()
	{
		string muteText;
			
		// The bar width grows with the volume, so 0.5 gives guiW/2.
		float volumeBarWidth = Mathf.Lerp(0, guiW, volumeValue);
		
		if(mute == true)
		{
			muteText = trueLclText;
		}
		else
		{
			muteText = falseLclText;
		}
		
		GUI.Label(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH*2 - buttonBorder, guiW, guiH), muteLclText);
		if(GUI.Button(new Rect(buttonBorder + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH*2 - buttonBorder, guiH, guiH), muteText))
		{
			fcPlayMenuCLickSound();
			
			if(mute == true)
			{
				mute = false;
				PlayerPrefs.SetInt("muteData", 0);
				// Unmuting restores the stored volume. The volume arrows below apply it only while
				// not muted.
				AudioListener.volume = volumeValue;
				
			}
			
			else
			{
				mute = true;
				PlayerPrefs.SetInt("muteData", 1);
				AudioListener.volume = 0.0f;
				
			}
		}
		
		GUI.Label(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiW, guiH), volumeLclText);
		
		
		if(GUI.Button(new Rect(buttonBorder + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiH, guiH), "<"))
		{
			
			fcPlayMenuCLickSound();
			if(volumeValue >0)
			{
				volumeValue -= 0.1f;
				// Clamp absorbs float drift from the 0.1 steps; for example, 0.95 + 0.1 gives
				// 1.05, which is stored as 1.
				volumeValue = Mathf.Clamp(volumeValue, 0, 1);
				PlayerPrefs.SetFloat("VolumeData", volumeValue);
				if(!mute){AudioListener.volume = volumeValue;}
			}
			
		}
		
		GUI.DrawTexture(new Rect(buttonBorder + guiW + guiH , (screenSizeAndDPI.ssd.screenHeight/2) - guiH, volumeBarWidth, guiH), barTexture, ScaleMode.StretchToFill, true);
		
		if(GUI.Button(new Rect(buttonBorder + guiW + guiH + guiW , (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiH, guiH), ">"))
		{
			
			fcPlayMenuCLickSound();
			
			if(volumeValue <1)
			{
				volumeValue += 0.1f;
				volumeValue = Mathf.Clamp(volumeValue, 0, 1);
				PlayerPrefs.SetFloat("VolumeData", volumeValue);
				if(!mute){AudioListener.volume = volumeValue;}
			}
			
		}
		
		
		string musicText;
		
		if(music == 1)
		{
			musicText = trueLclText;
		}
		else
		{
			musicText = falseLclText;
		}
		
		GUI.Label(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) + buttonBorder, guiW, guiH), musicLclText);
		if(GUI.Button(new Rect(buttonBorder + guiW, (screenSizeAndDPI.ssd.screenHeight/2) + buttonBorder, guiH, guiH), musicText))
		{
			
			fcPlayMenuCLickSound();
			// The music flag is only stored here; nothing in this file starts or stops music.
			if(music == 1)
			{
				music = 0; 
				PlayerPrefs.SetInt("musicData", 0);
			}
			else{
				music = 1;
				PlayerPrefs.SetInt("musicData", 1);
			}
		}
		
		fcBackButton();
		
	}
	
	/// <summary>
	/// Texture, lighting and shading rows, followed by Next to VideoOptions2.
	/// </summary>
	void fcVideoOptionsPart1()
	{
		
		GUI.Label(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH*2 - buttonBorder, guiW, guiH), texturesLclText);
		if(GUI.Button(new Rect(buttonBorder + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH*2 - buttonBorder, guiH, guiH), "<"))
		{
			
			fcPlayMenuCLickSound();
			// < raises textureQuality, which is the masterTextureLimit, so it lowers texture
			// resolution, just as < lowers the other settings. The value stays within 0 to 3.
			if(textureQuality <3)
			{
				textureQuality ++;
				fcTextureKvalitySetup();
			}
			
		}
		
		GUI.Label(new Rect(buttonBorder + guiW +guiH, (screenSizeAndDPI.ssd.screenHeight/2) - guiH*2 - buttonBorder, guiW, guiH), textureQualityBar);
		if(GUI.Button(new Rect(buttonBorder + guiW + guiH + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH*2 - buttonBorder, guiH, guiH), ">"))
		{
			
			fcPlayMenuCLickSound();
			if(textureQuality >0)
			{
				textureQuality --;
				fcTextureKvalitySetup();
			}
		}
		
		
		//lighting quality
		GUI.Label(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiW, guiH), lightingLclText);
		if(GUI.Button(new Rect(buttonBorder + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiH, guiH), "<"))
		{
			
			fcPlayMenuCLickSound();
			if(lightingQuality >0)
			{
				lightingQuality --;
				fcLightingQvalitySetup();
			}
			
		}
		
		GUI.Label(new Rect(buttonBorder + guiW +guiH, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiW, guiH), lightingQualityBar);
		if(GUI.Button(new Rect(buttonBorder + guiW + guiH + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiH, guiH), ">"))
		{
			
			fcPlayMenuCLickSound();
			// Lighting runs from 0 to 4 and shading, below, from 0 to 1.
			if(lightingQuality <4)
			{
				lightingQuality ++;
				fcLightingQvalitySetup();
			}
		}
		
		
		
		//shading quality
		GUI.Label(new Rect(buttonBorder, screenSizeAndDPI.ssd.screenHeight/2 + buttonBorder, guiW, guiH), shadingLclText);
		if(GUI.Button(new Rect(buttonBorder + guiW, screenSizeAndDPI.ssd.screenHeight/2 + buttonBorder, guiH, guiH), "<"))
		{
			
			fcPlayMenuCLickSound();
			if(shadingQuality >0)
			{
				shadingQuality --;
				fcShadingQalitySetup();
			}
			
		}
		GUI.Label(new Rect(buttonBorder + guiW +guiH, screenSizeAndDPI.ssd.screenHeight/2 + buttonBorder, guiW, guiH), shadingQualityBar);
		if(GUI.Button(new Rect(buttonBorder + guiW + guiH + guiW, screenSizeAndDPI.ssd.screenHeight/2 + buttonBorder, guiH, guiH), ">"))
		{
			
			fcPlayMenuCLickSound();
			if(shadingQuality <1)
			{
				shadingQuality ++;
				fcShadingQalitySetup();
			}
		}
		
		
		if(GUI.Button(new Rect(screenSizeAndDPI.ssd.screenWidth - guiW - buttonBorder, screenSizeAndDPI.ssd.screenHeight-guiH - buttonBorder, guiW ,guiH ), nextLclText))
		{
			
			fcPlayMenuCLickSound();
			currentPage = Page.VideoOptions2;
			
		}
		
		fcBackButton();
		
	}
	
	/// <summary>
	/// Shadow, draw distance and antialiasing rows, followed by Next to VideoOptions3.
	/// </summary>
	void fcVideoOptionsPart2()
	{
		
		//shadow quality
		GUI.Label(new Rect(buttonBorder, screenSizeAndDPI.ssd.screenHeight/2 - guiH*2  - buttonBorder, guiW, guiH), shadowsLclText);
		if(GUI.Button(new Rect(buttonBorder + guiW, screenSizeAndDPI.ssd.screenHeight/2 - guiH*2 - buttonBorder, guiH, guiH), "<"))
		{
			
			fcPlayMenuCLickSound();
			if(shadowQuality >0)
			{
				shadowQuality --;
				fcShadowQalitySetup();
			}
			
		}
		GUI.Label(new Rect(buttonBorder + guiW +guiH, screenSizeAndDPI.ssd.screenHeight/2 - guiH*2 - buttonBorder, guiW, guiH), shadowQualityBar);
		if(GUI.Button(new Rect(buttonBorder + guiW + guiH + guiW, screenSizeAndDPI.ssd.screenHeight/2 - guiH*2 - buttonBorder, guiH, guiH), ">"))
		{
			
			fcPlayMenuCLickSound();
			if(shadowQuality <2)
			{
				shadowQuality ++;
				fcShadowQalitySetup();
			}
		}
		
		
		//draw distance
		GUI.Label(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiW, guiH), drawLclText);
		if(GUI.Button(new Rect(buttonBorder + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiH, guiH), "<"))
		{
			
			fcPlayMenuCLickSound();
			// Distance moves by 45 within these guards. From the default 300 it can reach 165 at
			// the low end and 660 at the top, where the bar is full width.
			if(distanceValue > 165)
			{
				distanceValue -= 45;
				fcDrawDistanceQuality();
			}
			
		}
		
		GUI.DrawTexture(new Rect(buttonBorder + guiW + guiH, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, drawBar, guiH), barTexture, ScaleMode.StretchToFill, true);
		
		if(GUI.Button(new Rect(buttonBorder + guiW + guiH + guiW, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiH, guiH), ">"))
		{
			
			fcPlayMenuCLickSound();
			
			if(distanceValue < 655)
			{
				distanceValue += 45;
				fcDrawDistanceQuality();
			}
		}
		
		
		//aa quality
		GUI.Label(new Rect(buttonBorder, screenSizeAndDPI.ssd.screenHeight/2 + buttonBorder, guiW, guiH), aaLclText);
		if(GUI.Button(new Rect(buttonBorder + guiW, screenSizeAndDPI.ssd.screenHeight/2 + buttonBorder, guiH, guiH), "<"))
		{
			
			fcPlayMenuCLickSound();
			if(aa >0)
			{
				aa --;
				fcAAQalitySetup();
			}
			
		}
		GUI.Label(new Rect(buttonBorder + guiW +guiH, screenSizeAndDPI.ssd.screenHeight/2 + buttonBorder, guiW, guiH), aaBar);
		if(GUI.Button(new Rect(buttonBorder + guiW + guiH + guiW, screenSizeAndDPI.ssd.screenHeight/2 + buttonBorder, guiH, guiH), ">"))
		{
			
			fcPlayMenuCLickSound();
			if(aa <3)
			{
				aa ++;
				fcAAQalitySetup();
			}
		}
		
		
		if(GUI.Button(new Rect(screenSizeAndDPI.ssd.screenWidth - guiW - buttonBorder, screenSizeAndDPI.ssd.screenHeight-guiH - buttonBorder, guiW ,guiH ), nextLclText))
		{
			
			fcPlayMenuCLickSound();
			currentPage = Page.VideoOptions3;
			
		}
		
		fcBackButton();
	}
	
	
	/// <summary>
	/// Bloom, camera motion and fog toggles, each flipping between 1 and 0 and saved. The texts are
	/// computed before the buttons, so they show the value from the start of the call.
	/// </summary>
	void fcVideoOptionsPart3()
	{

		//bloom
		string bloomText;
		
		if(bloom == 1)
		{
			bloomText = trueLclText;
		}
		else
		{
			bloomText = falseLclText;
		}
		
		//camera motion
		string cameraMotionText;
		
		if(cameraMotion == 1)
		{
			cameraMotionText = trueLclText;
		}
		else
		{
			cameraMotionText = falseLclText;
		}
		
		//fog
		string fogText;
		
		if(fog == 1)
		{
			fogText = trueLclText;
		}
		else
		{
			fogText = falseLclText;
		}
		
		GUI.Label(new Rect(buttonBorder, screenSizeAndDPI.ssd.screenHeight/2 - guiH*2 - buttonBorder, guiW, guiH), bloomLclText);
		if(GUI.Button(new Rect(buttonBorder + guiW , screenSizeAndDPI.ssd.screenHeight/2 - guiH*2 - buttonBorder, guiH, guiH), bloomText))
		{
			fcPlayMenuCLickSound();
			
			if(bloom == 1)
			{
				bloom = 0;
				PlayerPrefs.SetInt("bloomData", 0);
			}
			
			else
			{
				bloom = 1;
				PlayerPrefs.SetInt("bloomData", 1);
			}
		}
		
		GUI.Label(new Rect(buttonBorder, (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiW, guiH), cameraMotionLclText);
		if(GUI.Button(new Rect(buttonBorder + guiW , (screenSizeAndDPI.ssd.screenHeight/2) - guiH, guiH, guiH), cameraMotionText))
		{
			fcPlayMenuCLickSound();
			
			if(cameraMotion == 1)
			{
				cameraMotion = 0;
				PlayerPrefs.SetInt("cameraMotionData", 0);
			}
			
			else
			{
				cameraMotion = 1;
				PlayerPrefs.SetInt("cameraMotionData", 1);
			}
		}
		
		
		GUI.Label(new Rect(buttonBorder, screenSizeAndDPI.ssd.screenHeight/2 + buttonBorder, guiW, guiH), fogLclText);
		if(GUI.Button(new Rect(buttonBorder + guiW , screenSizeAndDPI.ssd.screenHeight/2 + buttonBorder, guiH, guiH), fogText))
		{
			fcPlayMenuCLickSound();
			
			if(fog == 1)
			{
				fog = 0;
				PlayerPrefs.SetInt("fogData", 0);
			}
			
			else
			{
				fog = 1;
				PlayerPrefs.SetInt("fogData", 1);
			}
		}
		
		
		fcBackButton();
		
	}
	
	/// <summary>
	/// Saves language, has the localization reader reload its asset, and rereads every text field.
	/// Then fcLoadTempText rebuilds the labels that hold copies of earlier texts; it must come
	/// last, because it copies from the fields fcLoadTexts has just filled.
	/// </summary>
	void fcLanguage()
	{
		
		if(language ==0)
		{
			languageBar = englishLclText;
		}
		else if (language ==1)
		{
			languageBar = englishLclText;
		}
		
		PlayerPrefs.SetInt("languageData", language);
		textLocalizationReader.tr.fcLoadLocalizationAsset();
		fcLoadTexts();
		
		
		fcLoadTempText();
		
	}
	
	/// <summary>
	/// Sets the difficulty label from dif and saves dif. A value outside 0 to 2 keeps the previous
	/// label but is still saved.
	/// </summary>
	void fcDifficulty()
	{
		if(dif ==0)
		{
			difBar = easyLclText;
		}
		else if (dif ==1)
		{
			difBar = normalLclText;
		}
		else if (dif ==2)
		{
			difBar = hardLclText;
		}
		
		PlayerPrefs.SetInt("difficultyData", dif);
		
	}
	/// <summary>
	/// Sets QualitySettings.antiAliasing and the label from aa, then saves aa. A value outside 0 to
	/// 3 changes neither the setting nor the label.
	/// </summary>
	void fcAAQalitySetup()
	{
		//AA//MSAA 2,4,8x samples.
		if(aa ==0)
		{
			QualitySettings.antiAliasing = 0;
			aaBar = aa0xLclText;
			
		}
		else if(aa == 1)
		{
			QualitySettings.antiAliasing = 2;
			aaBar = aa2xLclText;
		}
		else if(aa == 2)
		{
			QualitySettings.antiAliasing = 4;
			aaBar = aa4xLclText;
		}
		else if(aa == 3)
		{
			QualitySettings.antiAliasing = 8;
			aaBar = aa8xLclText;
		}
		
		PlayerPrefs.SetInt("AAData", aa);
	}
	
	/// <summary>
	/// Scales the bar by distanceValue/660, so 300 gives about 0.45 guiW. The distance itself is
	/// only saved here.
	/// </summary>
	void fcDrawDistanceQuality()
	{
		drawBar = Mathf.Lerp(0, guiW, distanceValue/660f);
		
		PlayerPrefs.SetInt("distanceValueData", distanceValue);
	}
	
	/// <summary>
	/// Only sets the label and saves the index; QualitySettings is not changed here.
	/// </summary>
	void fcShadowQalitySetup()
	{
		if(shadowQuality == 0)
		{
			shadowQualityBar = disableLclText;
		}
		else if(shadowQuality == 1)
		{
			shadowQualityBar = hardLclText;
		}
		else if(shadowQuality == 2)
		{
			shadowQualityBar = softLclText;
		}
		
		PlayerPrefs.SetInt("shadowQualityData", shadowQuality);
		
	}
	
	/// <summary>
	/// Only sets the label and saves the index; QualitySettings is not changed here.
	/// </summary>
	void fcShadingQalitySetup()
	{
		if(shadingQuality == 0)
		{
			shadingQualityBar = lowLclText;
		}
		else if(shadingQuality == 1)
		{
			shadingQualityBar = highLclText;
		}
		
		
		PlayerPrefs.SetInt("shadingQualityData", shadingQuality);
	}
	
	/// <summary>
	/// Maps lightingQuality 0 to 4 onto 0, 0, 1, 3 and 6 pixel lights; levels 0 and 1 differ only
	/// in their label.
	/// </summary>
	void fcLightingQvalitySetup()
	{
		if(lightingQuality == 0)
		{
			QualitySettings.pixelLightCount = 0;
			lightingQualityBar = lowLclText;
		}
		else if(lightingQuality == 1)
		{
			QualitySettings.pixelLightCount = 0;
			lightingQualityBar = mediumLclText;
		}
		else if(lightingQuality == 2)
		{
			QualitySettings.pixelLightCount = 1;
			lightingQualityBar = highLclText;
		}
		else if(lightingQuality == 3)
		{
			QualitySettings.pixelLightCount = 3;
			lightingQualityBar = veryhighLclText;
		}
		else if(lightingQuality == 4)
		{
			QualitySettings.pixelLightCount = 6;
			lightingQualityBar = ultraLclText;
		}
		
		PlayerPrefs.SetInt("lightingQualityData", lightingQuality);
		
	}
	
	
	/// <summary>
	/// Every branch passes textureQuality straight to masterTextureLimit and differs only in the
	/// label. 0 is full resolution, shown as very high, and 3 is one eighth, shown as low.
	/// </summary>
	void fcTextureKvalitySetup()
	{
		if(textureQuality == 3)
		{
			QualitySettings.masterTextureLimit = textureQuality;
			textureQualityBar = lowLclText;
		}
		else if(textureQuality == 2)
		{
			QualitySettings.masterTextureLimit = textureQuality;
			textureQualityBar = mediumLclText;
		}
		else if(textureQuality == 1)
		{
			QualitySettings.masterTextureLimit = textureQuality;
			textureQualityBar = highLclText;
		}
		else if(textureQuality == 0)
		{
			QualitySettings.masterTextureLimit = textureQuality;
			textureQualityBar = veryhighLclText;
		}
		
		PlayerPrefs.SetInt("textureQualityData", textureQuality);
	}
	
	/// <summary>
	/// Reads every option with its default and runs its setup method, which applies it, sets its
	/// label and writes it back. It must run after fcLoadTexts, because the labels are copied from
	/// the text fields.
	/// </summary>
	void loadOptions()
	{
		volumeValue = PlayerPrefs.GetFloat("VolumeData", 0.5f);
		// The volume is applied first and then overridden with 0 if mute is stored.
		AudioListener.volume = volumeValue;
		
		if(PlayerPrefs.GetInt("muteData", 0) == 0)
		{
			mute = false;
			AudioListener.volume = volumeValue;
		}
		else
		{
			mute = true;
			AudioListener.volume = 0.0f;
		}
		
		music = PlayerPrefs.GetInt("musicData", 1);
		
		textureQuality = PlayerPrefs.GetInt("textureQualityData", 0);
		fcTextureKvalitySetup();
		
		lightingQuality = PlayerPrefs.GetInt("lightingQualityData", 0);
		fcLightingQvalitySetup();
		
		shadingQuality = PlayerPrefs.GetInt("shadingQualityData", 0);
		fcShadingQalitySetup();
		
		shadowQuality = PlayerPrefs.GetInt("shadowQualityData", 1);
		fcShadowQalitySetup();
		
		distanceValue = PlayerPrefs.GetInt("distanceValueData", 300);
		fcDrawDistanceQuality();
		
		aa = PlayerPrefs.GetInt("AAData", 0);
		fcAAQalitySetup();
		
		dif = PlayerPrefs.GetInt("difficultyData", 1);
		fcDifficulty();
		
		// fcLanguage saves the value back and reloads the texts in that language.
		language = PlayerPrefs.GetInt("languageData", 0);
		fcLanguage();
		
		bloom = PlayerPrefs.GetInt("bloomData", 0);
		cameraMotion = PlayerPrefs.GetInt("cameraMotionData", 0);
		fog = PlayerPrefs.GetInt("fogData", 1);
		
		// When the platform value is below 10, shadow distance is fixed at 50 and vSyncCount 1
		// syncs every frame to the vertical blank.
		if(runtimePlatform.fcGetPlatform() < 10)
		{
			QualitySettings.shadowDistance = 50;
			QualitySettings.vSyncCount = 1;
		}
	}
	
	/// <summary>
	/// Sets the labels that hold a text of their own again from the reloaded texts.
	/// </summary>
	private void fcLoadTempText()
	{
		languageBar = englishLclText;
		fcTextureKvalitySetup();
		fcLightingQvalitySetup();
		fcShadingQalitySetup();
		fcShadowQalitySetup();
		fcAAQalitySetup();
		fcDifficulty();
		// The track info texts contain lapsLclText, so they are rebuilt as well.
		fcSetInfoTrackTexts();
	}
	
	private void fcPlayMenuCLickSound()
	{
		// menuClick must be assigned; every button calls this before its own checks.
		menuClick.Play();
	}
	
	/// <summary>
	/// For each of the eight parts, reads its MenuInfo flag: 0 selects the plain icon from
	/// tuningIcons, and any other value selects the one from tuningIconsOn. The slot order must
	/// match the buttons in fcTunningButtons, where slot 3 is prahy and slots 4 to 7 are pKridlo,
	/// zKridlo, kapota and pruhy.
	/// </summary>
	private void fcLoadTuningIcons()
	{
		
		tuningIconsOnInfo[0] =PlayerPrefs.GetInt("kolaUnlockedIndexDataMenuInfo", 0);
		if( tuningIconsOnInfo[0] == 0)
		{
			baseTuningIcons[0] = tuningIcons[0];
		}
		else
		{
			baseTuningIcons[0] = tuningIconsOn[0];
		}
		
		tuningIconsOnInfo[1] =PlayerPrefs.GetInt("pNaraznikUnlockedIndexDataMenuInfo", 0);
		if( tuningIconsOnInfo[1] == 0)
		{
			baseTuningIcons[1] = tuningIcons[1];
		}
		else
		{
			baseTuningIcons[1] = tuningIconsOn[1];
		}
		
		tuningIconsOnInfo[2] =PlayerPrefs.GetInt("zNaraznikUnlockedIndexDataMenuInfo", 0);
		if( tuningIconsOnInfo[2] == 0)
		{
			baseTuningIcons[2] = tuningIcons[2];
		}
		else
		{
			baseTuningIcons[2] = tuningIconsOn[2];
		}
		
		tuningIconsOnInfo[3] =PlayerPrefs.GetInt("prahyUnlockedIndexDataMenuInfo", 0);
		if( tuningIconsOnInfo[3] == 0)
		{
			baseTuningIcons[3] = tuningIcons[3];
		}
		else
		{
			baseTuningIcons[3] = tuningIconsOn[3];
		}
		
		tuningIconsOnInfo[4] =PlayerPrefs.GetInt("pKridloUnlockedIndexDataMenuInfo", 0);
		if( tuningIconsOnInfo[4] == 0)
		{
			baseTuningIcons[4] = tuningIcons[4];
		}
		else
		{
			baseTuningIcons[4] = tuningIconsOn[4];
		}
		
		tuningIconsOnInfo[5] =PlayerPrefs.GetInt("zKridloUnlockedIndexDataMenuInfo", 0);
		if( tuningIconsOnInfo[5] == 0)
		{
			baseTuningIcons[5] = tuningIcons[5];
		}
		else
		{
			baseTuningIcons[5] = tuningIconsOn[5];
		}
		
		tuningIconsOnInfo[6] =PlayerPrefs.GetInt("kapotaUnlockedIndexDataMenuInfo", 0);
		if( tuningIconsOnInfo[6] == 0)
		{
			baseTuningIcons[6] = tuningIcons[6];
		}
		else
		{
			baseTuningIcons[6] = tuningIconsOn[6];
		}
		
		tuningIconsOnInfo[7] =PlayerPrefs.GetInt("pruhyUnlockedIndexDataMenuInfo", 0);
		if( tuningIconsOnInfo[7] == 0)
		{
			baseTuningIcons[7] = tuningIcons[7];
		}
		else
		{
			baseTuningIcons[7] = tuningIconsOn[7];
		}
		
		
		
	}
	
	/// <summary>
	/// Builds each track's info from the localized laps word, a space, the lap count and " R" on
	/// tracks marked roundtrip. For example, with "Laps" entry 2 becomes "Laps 3 R".
	/// trackTextsMenuInfo needs at least 20 entries, and these texts must be rebuilt whenever
	/// lapsLclText changes.
	/// </summary>
	private void fcSetInfoTrackTexts()
	{
		trackTextsMenuInfo[0] = lapsLclText + " " + 1; //m1
		
		trackTextsMenuInfo[1] = lapsLclText + " " + 1 + " R"; //m2 roundtrip
		
		trackTextsMenuInfo[2] = lapsLclText + " " + 3 + " R"; //m3 roundtrip
		
		trackTextsMenuInfo[3] = lapsLclText + " " + 1; //m4
		
		trackTextsMenuInfo[4] = lapsLclText + " " + 1; //m5
		
		trackTextsMenuInfo[5] = lapsLclText + " " + 3; //m6
		
		trackTextsMenuInfo[6] = lapsLclText + " " + 3 + " R";  //m7 roundtrip
		
		trackTextsMenuInfo[7] = lapsLclText + " " + 3; //m8
		
		trackTextsMenuInfo[8] = lapsLclText + " " + 1 + " R";  //m9 roundtrip
		
		trackTextsMenuInfo[9] = lapsLclText + " " + 1;			//m10
		
		trackTextsMenuInfo[10] = lapsLclText + " " + 1 + " R"; //m11 roundtrip
		
		trackTextsMenuInfo[11] = lapsLclText + " " + 3 + " R";  //m12 roundtrip
		
		trackTextsMenuInfo[12] = lapsLclText + " " + 3;	    //m13
		
		trackTextsMenuInfo[13] = lapsLclText + " " + 3;			//m14
		
		trackTextsMenuInfo[14] = lapsLclText + " " + 1;			//m15
		
		trackTextsMenuInfo[15] = lapsLclText + " " + 1 + " R";	//m16 roundtrip
		
		trackTextsMenuInfo[16] = lapsLclText + " " + 3 + " R";  //m17 roundtrip
		
		trackTextsMenuInfo[17] = lapsLclText + " " + 3 +" R";   //m18	roundtrip
		
		trackTextsMenuInfo[18] = lapsLclText + " " + 1 + " R";	//m19	roundtrip
		
		trackTextsMenuInfo[19] = lapsLclText + " " + 3;			//m20
		
	}
	
	/// <summary>
	/// Empties all track texts at once and fills the selected one a second later.
	/// </summary>
	private void fcSetTrackTextFade()
	{
		fcClearTrackTextInfo();
		StartCoroutine(setText());
	}
	
	private void fcClearTrackTextInfo()
	{
		for(int i =0; i < trackTexts.Length; i ++)
		{
			trackTexts[i].text = string.Empty;
		}
	}
	
	/// <summary>
	/// Reads selectedLevelToLoad when the wait ends, not when it began, so quick steps only ever
	/// show the current track, and every pending call writes the same entry.
	/// </summary>
	private IEnumerator setText()
	{
		yield return new WaitForSeconds(1);
		trackTexts[selectedLevelToLoad].text = trackTextsMenuInfo[selectedLevelToLoad];
	}
}
