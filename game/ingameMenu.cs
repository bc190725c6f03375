/*
 * Runs the in-race pause menu and the end-of-race button for one scene, and publishes itself
 * through the static im. Escape in LateUpdate, or a call to fcPauseGame, switches between
 * PauseGame and UnPauseGame. Those two methods set the time scale, audio pause, cursor lock, the
 * fade overlay and currentPage together. OnGUI draws the pause buttons only while the time scale
 * is 0 and the page is Main. It draws the end button once fcEndScreen sets raceEndScreen. Every
 * navigation button stores a value under "sceneToLoadData" and then loads the last scene in the
 * build order.
 */
using UnityEngine;

public class ingameMenu : MonoBehaviour
{
	public GUISkin skin;
	
	float savedTimeScale;
	
	Page currentPage;
	
	public float guiW;
	public float guiH;
	
	public static ingameMenu im;
	
	public string continueLclText;
	public string restartLclText;
	public string mainMenuLclText;
	public string playLclText;
	public string nextRaceLclText;
	public string mainmenuLclText;	

	public bool raceEndScreen;
	public int playerPos;
	
	public GUITexture fadeTexture;
	
	public Rect fadeTextureSize;
	
	void Start()
	{
		im = this;
		
		// Stretches the fade overlay over the whole screen so that, once enabled on pause, it
		// covers the race view.
		fadeTextureSize.width = screenSizeAndDPI.ssd.screenWidth;
		fadeTextureSize.height = screenSizeAndDPI.ssd.screenHeight;
		fadeTexture.pixelInset = fadeTextureSize;

		skin.button.fontSize = screenSizeAndDPI.ssd.fSize;//font size
		
		// The buttons are twice as wide as they are tall, and both sizes scale with the same
		// screen-based factor.
		guiW = screenSizeAndDPI.ssd.guiW * screenSizeAndDPI.ssd.sizeGUIRatio * 2;
		guiH = screenSizeAndDPI.ssd.guiW * screenSizeAndDPI.ssd.sizeGUIRatio;
		
		// The time scale and audio pause carry over between scene loads, so a restart from the
		// pause menu would otherwise begin frozen and silent.
		Time.timeScale = 1;
		AudioListener.pause = false;
		
		//lokalizacia menu
		continueLclText = textLocalizationReader.tr.fcGetTextPart(3);
		restartLclText = textLocalizationReader.tr.fcGetTextPart(4);
		mainMenuLclText = textLocalizationReader.tr.fcGetTextPart(5);
		playLclText = textLocalizationReader.tr.fcGetTextPart(22);
		nextRaceLclText = textLocalizationReader.tr.fcGetTextPart(23);
		mainmenuLclText = textLocalizationReader.tr.fcGetTextPart(71);
		
		//fadetexture
		fadeTexture.enabled = false;
		
		//cursor hide and lock
		Screen.lockCursor = true;
		Screen.showCursor = false;
	}
	
	public enum Page
	{
		None,
		Main,
		Options,
		Credits
	}
	
	void LateUpdate()
	{
		// With no page open, Escape pauses. On Main it resumes, except in the first 0.1 s of the
		// scene. On any other page it returns to Main.
		if (Input.GetKeyDown ("escape"))
		{
			switch(currentPage)
			{
			case Page.None:
				PauseGame();
				break;
			case Page.Main:
				if (!IsBeginning())
					UnPauseGame();
				break;
			default:
				currentPage = Page.Main;
				break;
			}
		}	
	}	

	void OnGUI()
	{
		//Set the GUI skin
		if(skin != null)
		{
			GUI.skin = skin;
		}
		
		// IsGamePaused tests only the time scale, so the menu appears only when the time scale is
		// exactly 0 and the page is Main.
		if (IsGamePaused())		
		{
			switch(currentPage)
			{
				case Page.Main:
					MainPauseMenu();
					break;
			}
		}
		
		//race end screen////////////////////////////////////////////
		if(raceEndScreen == true)
		{	
			
			// Any place but first offers a restart. First place in scene 21 offers the main menu,
			// and first place elsewhere offers continue. Each button sits in the bottom-right
			// corner with a 5 px margin.
			if(playerPos > 1)//restart race
			{
				if(GUI.Button(new Rect(screenSizeAndDPI.ssd.screenWidth - guiW - 5, screenSizeAndDPI.ssd.screenHeight - guiH - 5,guiW,guiH), restartLclText))
				{
					PlayerPrefs.SetInt("raceWasWonMenu", 0);
					
					// For restart, the stored value is the current scene index minus 2, for
					// example 3 from scene 5. The other two buttons store -1.
					PlayerPrefs.SetInt("sceneToLoadData", Application.loadedLevel - 2);
					Application.LoadLevel(Application.levelCount - 1);
				}
			}
			else if(Application.loadedLevel == 21)//last race
			{
				if(GUI.Button(new Rect(screenSizeAndDPI.ssd.screenWidth - guiW - 5, screenSizeAndDPI.ssd.screenHeight - guiH - 5,guiW,guiH), mainmenuLclText))
				{
					PlayerPrefs.SetInt("raceWasWonMenu", 0);
					
					PlayerPrefs.SetInt("sceneToLoadData", -1);
					Application.LoadLevel(Application.levelCount - 1);
				}
			}
			else//next race
			{
				if(GUI.Button(new Rect(screenSizeAndDPI.ssd.screenWidth - guiW - 5, screenSizeAndDPI.ssd.screenHeight - guiH - 5,guiW,guiH), continueLclText))
				{
					PlayerPrefs.SetInt("raceWasWonMenu", 1);
					
					PlayerPrefs.SetInt("sceneToLoadData", -1);
					Application.LoadLevel(Application.levelCount - 1);
				}
			}
		}			
	}

	private void VolumeControl()
	{
		GUILayout.Label("Volume");
		// The slider writes straight into the global listener volume, over the range 0 to 1.
		AudioListener.volume = GUILayout.HorizontalSlider(AudioListener.volume, 0, 1); 
	}
	
	float startTime = 0.1f;
	
	bool IsBeginning()
	{
		return Time.time < startTime;
	}	
	
	private void MainPauseMenu()
	{	
		// The three buttons are stacked around the vertical centre with 5 px gaps. With a screen
		// height of 600 and guiH of 40, their tops are at 235, 280 and 325.
		if(GUI.Button(new Rect(5, screenSizeAndDPI.ssd.screenHeight/2 - guiH*3/2 - 5, guiW, guiH), IsBeginning() ? playLclText : continueLclText))
		{
			UnPauseGame();
		}
		
		if(GUI.Button(new Rect(5, screenSizeAndDPI.ssd.screenHeight/2 - guiH/2, guiW, guiH), restartLclText))
		{	
			PlayerPrefs.SetInt("sceneToLoadData", Application.loadedLevel - 2);
			Application.LoadLevel(Application.levelCount - 1);			
		}
		
		if(GUI.Button(new Rect(5, screenSizeAndDPI.ssd.screenHeight/2 + guiH/2 + 5, guiW, guiH), mainMenuLclText))
		{
			PlayerPrefs.SetInt("sceneToLoadData", -1);		
			Application.LoadLevel(Application.levelCount - 1);		
		}
	}
	
	public void fcPauseGame()
	{
		// Toggles by the current time scale, so an outside caller does not need to know the page
		// state.
		if(Time.timeScale == 0)
		{
			UnPauseGame();
		}
		else
		{
			PauseGame();
		}
	}
	
	void PauseGame()
	{
		fadeTexture.enabled = true;
		
		// Stores the previous scale so that UnPauseGame can restore it rather than forcing 1.
		savedTimeScale = Time.timeScale;
		Time.timeScale = 0;
		AudioListener.pause = true;
		
		Screen.lockCursor = false;
		Screen.showCursor = true;
		
		currentPage = Page.Main;
	}
	
	void UnPauseGame()
	{
		fadeTexture.enabled = false;
		
		Time.timeScale = savedTimeScale;
		AudioListener.pause = false;
		
		Screen.lockCursor = true;
		Screen.showCursor = false;
		
		currentPage = Page.None;
	}
	
	bool IsGamePaused()
	{
		return Time.timeScale == 0;
	}
	
	void OnApplicationPause(bool pause)
	{
		// Runs on both app pause and app resume, so returning to the app leaves audio silent while
		// the race is still paused.
		if (IsGamePaused())
		{
			AudioListener.pause = true;
		}
	}
	
	public void fcEndScreen()
	{
		raceEndScreen = true;
	}
	
	
}
