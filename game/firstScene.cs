using UnityEngine;
using System.Collections;

public class firstScene : MonoBehaviour {

/// <summary>
/// Holds the stored "wasSeOptionstData" flag: 0 means no option preset has been written yet, so
/// fcStartGame calls fcSetPlatformOptions.
/// </summary>
public int wasSet;
public GUITexture gameIcon;
public Rect gameIconPosition;
public float gameIconWith;
	
	// Use this for initialization
	IEnumerator Start () {
		
		wasSet = PlayerPrefs.GetInt("wasSeOptionstData", 0);
		
		
		// The icon is a square whose side equals the screen height.
		gameIconWith = screenSizeAndDPI.ssd.screenHeight;
		gameIconPosition.width = gameIconWith;
		gameIconPosition.height = gameIconWith;
		// The square is centred on screen; for a 1920x1080 screen the side is 1080, so x = 960 -
		// 540 = 420 and y = 540 - 540 = 0.
		gameIconPosition.x = screenSizeAndDPI.ssd.screenWidth/2-gameIconWith/2;
		gameIconPosition.y = screenSizeAndDPI.ssd.screenHeight/2-gameIconWith/2;
		
		gameIcon.pixelInset = gameIconPosition;
		
		// Order of the intro: hold 1.5 s, run the fade and wait for it to finish (yielding on
		// StartCoroutine), pause 0.1 s, then start the game.
		yield return new WaitForSeconds(1.5f);
		
		yield return StartCoroutine("fcEndBlackOutShort");
		
		yield return new WaitForSeconds(0.1f);
		                            
        StartCoroutine("fcStartGame");
	}
	
	
	
	IEnumerator fcStartGame(){
		
		// Defaults are written only on a first run, because fcSetPlatformOptions stores 1 under
		// the same key that Start reads.
		if(wasSet==0){
			fcSetPlatformOptions();
		}
		
		yield return new WaitForSeconds(0.25f);
		
		PlayerPrefs.SetInt("sceneToLoadData", -1);
		// Loads the last scene in build order (index levelCount - 1), after storing -1 under
		// "sceneToLoadData".
		Application.LoadLevel(Application.levelCount - 1);
	}
	
	
	IEnumerator fcEndBlackOutShort(){
		gameIcon.enabled = true;
		// Color.gray starts at alpha 1, and alpha drops by deltaTime each frame, so the fade takes
		// about one second; the last alpha may dip slightly below zero.
		Color blackColor = Color.gray;
		while(blackColor.a>0){
			blackColor.a-= Time.deltaTime*1.0f;
			gameIcon.color = blackColor;
			yield return null;
		}
	}

    void Update() {

    }
	
	void fcSetPlatformOptions(){
		// The flag is saved before the platform check, so it is set even when no branch writes any
		// options.
		PlayerPrefs.SetInt ("wasSeOptionstData", 1);
		
		// Platform values below 8 get the standalone preset; the android and ipad values are
		// checked only after that, and the iphone branches write nothing.
		if(runtimePlatform.fcGetPlatform() < 8){
			fcSetUpStandAlone();
		}
		else if(runtimePlatform.fcGetPlatform()== (int)runtimePlatform.sPlatform.android){
			fcSetAndroid();
		}
		else if(runtimePlatform.fcGetPlatform()== (int)runtimePlatform.sPlatform.ipad){
			fcSetIOs();
		}
		else if(runtimePlatform.fcGetPlatform()== (int)runtimePlatform.sPlatform.iphone4){
		}
		else if(runtimePlatform.fcGetPlatform()== (int)runtimePlatform.sPlatform.iphone5){
		}
		
	}
	
	void fcSetIOs(){
		
	
	
	}
	
	void fcSetiOSUltraLow(){
				// Each preset writes the same ten keys; this one differs from fcSetiOSLow in
				// texture (3), shadow (0), distance (165) and fog (0).
				PlayerPrefs.SetInt( "textureQualityData" ,3 );
				PlayerPrefs.SetInt( "lightingQualityData" ,0);
				PlayerPrefs.SetInt( "shadingQualityData" ,0 );
				PlayerPrefs.SetInt( "shadowQualityData" ,0 );
				PlayerPrefs.SetInt( "distanceValueData" ,165 );
				PlayerPrefs.SetInt( "AAData" ,0 );
				PlayerPrefs.SetInt( "difficultyData" ,1 );
				PlayerPrefs.SetInt( "bloomData" ,0 );
				PlayerPrefs.SetInt( "cameraMotionData" ,0 );
				PlayerPrefs.SetInt( "fogData" ,0 );		
	}
	
	void fcSetiOSLow(){
				PlayerPrefs.SetInt( "textureQualityData" ,0 );
				PlayerPrefs.SetInt( "lightingQualityData" ,0);
				PlayerPrefs.SetInt( "shadingQualityData" ,0 );
				PlayerPrefs.SetInt( "shadowQualityData" ,1 );
				PlayerPrefs.SetInt( "distanceValueData" ,300 );
				PlayerPrefs.SetInt( "AAData" ,0 );
				PlayerPrefs.SetInt( "difficultyData" ,1 );
				PlayerPrefs.SetInt( "bloomData" ,0 );
				PlayerPrefs.SetInt( "cameraMotionData" ,0 );
				PlayerPrefs.SetInt( "fogData" ,1 );
	}

	
	void fcSetiOSMedium(){
				PlayerPrefs.SetInt( "textureQualityData" ,0 );
				PlayerPrefs.SetInt( "lightingQualityData" ,1);
				PlayerPrefs.SetInt( "shadingQualityData" ,0 );
				PlayerPrefs.SetInt( "shadowQualityData" ,1 );
				PlayerPrefs.SetInt( "distanceValueData" ,570 );
				PlayerPrefs.SetInt( "AAData" ,1 );
				PlayerPrefs.SetInt( "difficultyData" ,1 );
				PlayerPrefs.SetInt( "bloomData" ,0 );
				PlayerPrefs.SetInt( "cameraMotionData" ,0 );
				PlayerPrefs.SetInt( "fogData" ,1 );	
	}

	void fcSetUpStandAlone(){
				// These values match fcSetiOSMedium.
				PlayerPrefs.SetInt( "textureQualityData" ,0 );
				PlayerPrefs.SetInt( "lightingQualityData" ,1);
				PlayerPrefs.SetInt( "shadingQualityData" ,0 );
				PlayerPrefs.SetInt( "shadowQualityData" ,1 );
				PlayerPrefs.SetInt( "distanceValueData" ,570 );
				PlayerPrefs.SetInt( "AAData" ,1 );
				PlayerPrefs.SetInt( "difficultyData" ,1 );
				PlayerPrefs.SetInt( "bloomData" ,0 );
				PlayerPrefs.SetInt( "cameraMotionData" ,0 );
				PlayerPrefs.SetInt( "fogData" ,1 );		
	}
	
	void fcSetAndroid(){
				// These values match fcSetiOSLow.
				PlayerPrefs.SetInt( "textureQualityData" ,0 );
				PlayerPrefs.SetInt( "lightingQualityData" ,0);
				PlayerPrefs.SetInt( "shadingQualityData" ,0 );
				PlayerPrefs.SetInt( "shadowQualityData" ,1 );
				PlayerPrefs.SetInt( "distanceValueData" ,300 );
				PlayerPrefs.SetInt( "AAData" ,0 );
				PlayerPrefs.SetInt( "difficultyData" ,1 );
				PlayerPrefs.SetInt( "bloomData" ,0 );
				PlayerPrefs.SetInt( "cameraMotionData" ,0 );
				PlayerPrefs.SetInt( "fogData" ,1 );	
	}
	
	

}
