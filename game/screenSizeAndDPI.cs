/*
 * Records the screen size and DPI at Awake and derives font and GUI sizes from them, then exposes
 * itself through the static ssd field for other scripts. A DPI of 0, which Screen.dpi reports when
 * it is unknown, is replaced by 100.
 */
using UnityEngine;

public class screenSizeAndDPI : MonoBehaviour {
	
	public float screenDPI;
	public int screenWidth;
	public int screenHeight;
	
	public float guiW;
	public float guiH;
	public float fx;
	public float fy;
	
	public static forwardTextureGUI ftG;
	
	public float screenRatio;
	public float sizeGUIRatio;
	
	public static screenSizeAndDPI ssd;
	
	public float screenWidthInch;
	public float scrrenHeightInch;
	
	public int controllType;
	
	public int fSize;
	
	
	// Use this for initialization
	void Awake () {
		
		ssd = this;
		
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		screenDPI = Screen.dpi;
		if(screenDPI == 0){screenDPI = 100;}
		
		// For example, 160 DPI gives a font size of 20.
		fSize = Mathf.RoundToInt(screenDPI/8);
		
		screenWidthInch = screenWidth/screenDPI;
		scrrenHeightInch = screenHeight/screenDPI;
		
		screenRatio = (screenWidth*1f)/screenHeight;
		
		// A screen under 2.5 inches tall uses the smaller ratio; 400 px at 200 DPI is 2 inches
		// tall.
		if(scrrenHeightInch < 2.5f){
			
			sizeGUIRatio = 0.8f;
			
		}else{
			
			sizeGUIRatio = 1;
		}
		
		
		guiW = screenDPI*0.5f;
		guiH = screenDPI*0.5f;
		
		
		controllType = runtimePlatform.fcGetPlatform();
		
		// fy changes only in these branches; otherwise it keeps its serialized value.
		if(controllType>9){
			
			if(scrrenHeightInch > 5){
				
				fy = screenDPI*1.5f;
				
				
			}else{
				if(scrrenHeightInch > 3.4f){
					fy = screenDPI*0.8f;
				}
			}
		}
		
		
		
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}//Update
	
	
}
