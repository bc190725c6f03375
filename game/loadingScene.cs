using UnityEngine;
using System.Collections;

public class loadingScene : MonoBehaviour {
	
	public int sceneToLoad;
	public GUIText loading;
	public string loadingText;
	public Color textColor;
	public string htmlTagColor;
	AsyncOperation async;
	
	public string[] oringTextChars;
	public string[] textChars;
	public int loadindCharColorIndex;
	
	void Awake(){
		
		// The listener is unpaused but muted to zero volume.
		AudioListener.pause = false;//NOT STOP
		AudioListener.volume = 0;
		sceneToLoad = PlayerPrefs.GetInt("sceneToLoadData",0);
	
		// A scene left paused at timeScale 0 would stall InvokeRepeating and WaitForSeconds here.
		Time.timeScale = 1f;//IMORTANT reset!!!
	}//Awake
	
	void Start () {
	
		Screen.lockCursor = true;
		Screen.showCursor = false;
		
		loading.fontSize = screenSizeAndDPI.ssd.fSize*2;
		
		loadingText = textLocalizationReader.tr.fcGetTextPart(21);
		fcSetText();
		
		
		//game scene index+2 in Unity3D => 0 equal to menu game scene. In build setting, this number can be different.
		StartCoroutine(LoadALevel(sceneToLoad));
		
	}//Start
	
	IEnumerator LoadALevel (int levelName){
        // Pass in the level to Application.LoadLevelAsync and store it in 'async'
        async = Application.LoadLevelAsync(sceneToLoad+2);
        // Stop application from loading the scene instantaneously
        async.allowSceneActivation = false;
        // Stop this function until Application has finished loading the level
        yield return async;
    }//LoadALevel
 	// Update is called once per frame
	void Update () {
	
		loading.text = loadingText;//loadingText is rebuilt by fcColorText
		
	}//Update
	
	
	//TEST setting up GUI Text -- Add color tags to text!
	public void fcSetText(){
		
		
		// The original characters are kept separately, so each tick wraps a clean character and
		// tags never nest.
		textChars = new string[loadingText.Length];
		oringTextChars = new string[loadingText.Length];
		for(int i = 0; i < loadingText.Length; i++){
			
			textChars[i] = string.Empty+loadingText[i];
			oringTextChars[i] = string.Empty+loadingText[i];
		}
		
		InvokeRepeating("fcColorText",0.2f,0.4f);
	}//fcSetText
	
	//call with invoke - test
	public void fcColorText(){
		
		// Each tick turns the previous character white and the current one magenta, then advances.
		// For "Loading", after index 6 it wraps to 0 and index 6 turns white again.
		if(async.progress != 0.9f){
			
			loadingText = string.Empty;
			
			if(loadindCharColorIndex == 0){
				textChars[(textChars.Length-1)] = "<color=white>"+oringTextChars[(textChars.Length-1)]+"</color>";
			}
			if(loadindCharColorIndex > 0){
				textChars[(loadindCharColorIndex-1)] = "<color=white>"+oringTextChars[(loadindCharColorIndex-1)]+"</color>";
			}
			textChars[loadindCharColorIndex] = "<color=magenta>"+oringTextChars[loadindCharColorIndex]+"</color>";
			
			loadindCharColorIndex +=1;
			if(loadindCharColorIndex == textChars.Length){
				loadindCharColorIndex = 0;
			}
			
			for(int i = 0; i < textChars.Length; i++){
				loadingText += textChars[i];
			}
			
			
		}//if
		
		// Once loading reaches 0.9, the animation stops and the caption clears, and the scene
		// activates 0.3 s later.
		if(async.progress == 0.9f){
			CancelInvoke("fcColorText");
			loadingText = string.Empty;
			loading.text = string.Empty;
			StartCoroutine("startLevel");
		}
	}//fcColorText
	
	IEnumerator startLevel(){
		loading.text = string.Empty;
		yield return new WaitForSeconds(0.3f);
		async.allowSceneActivation = true;
	}//startLevel

}//loadingScene
