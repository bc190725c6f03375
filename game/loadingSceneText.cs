/*
 * Shows loading text fetched in Start in a GUIText and animates it by coloring one character
 * magenta at a time, with already-passed characters wrapped in white rich-text tags. fcSetText
 * copies the text into two per-character arrays and schedules fcColorText. Update copies the
 * rebuilt string to the GUIText every frame.
 */
using UnityEngine;

public class loadingSceneText : MonoBehaviour {
	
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
		
		sceneToLoad = PlayerPrefs.GetInt("sceneToLoadData",0);
	
		Time.timeScale = 1f;//IMORTANT reset!!!
	}//Awake
	
	void Start () {
	
		loading.fontSize = screenSizeAndDPI.ssd.fSize*2;
		
		loadingText = textLocalizationReader.tr.fcGetTextPart(21);
		fcSetText();
	}//Start
	
	 	// Update is called once per frame
	void Update () {
	
		loading.text = loadingText;//loadingText is rebuilt by fcColorText
		
	}//Update
	
	
	//TEST setting up GUI Text -- Add color tags to text!
	public void fcSetText(){
		
		
		textChars = new string[loadingText.Length];
		// oringTextChars keeps the plain characters so that the tags are always wrapped around the
		// original character and never nested.
		oringTextChars = new string[loadingText.Length];
		for(int i = 0; i < loadingText.Length; i++){
			
			textChars[i] = string.Empty+loadingText[i];
			oringTextChars[i] = string.Empty+loadingText[i];
		}
		
		// First run after 0.2 seconds, then every 0.4 seconds while the component stays active.
		InvokeRepeating("fcColorText",0.2f,0.4f);
	}//fcSetText
	
	//call with invoke - test
	public void fcColorText(){
		loadingText = string.Empty;
		
		// At index 0, the last character was the one highlighted before, so it is reset to white;
		// for text "abc" the highlight cycles a, b, c, a.
		if(loadindCharColorIndex == 0){
			textChars[(textChars.Length-1)] = "<color=white>"+oringTextChars[(textChars.Length-1)]+"</color>";
		}
		if(loadindCharColorIndex > 0){
			textChars[(loadindCharColorIndex-1)] = "<color=white>"+oringTextChars[(loadindCharColorIndex-1)]+"</color>";
		}
		textChars[loadindCharColorIndex] = "<color=magenta>"+oringTextChars[loadindCharColorIndex]+"</color>";
		
		loadindCharColorIndex +=1;
		// Wraps back to 0 after the last character.
		if(loadindCharColorIndex == textChars.Length){
			loadindCharColorIndex = 0;
		}
		
		for(int i = 0; i < textChars.Length; i++){
			loadingText += textChars[i];
		}
		
		
	}//fcColorText

}//loadingSceneText
