/*
 * Handbrake touch button. Start sizes the texture from screenSizeAndDPI and places it, then Update
 * sets CarMain.cm.th to 1 while a touch hits it.
 */
using UnityEngine;

public class handBrakeTextureGUI : MonoBehaviour {

	//GUI TEXTURES for controling car
	public GUITexture guiTextureObject;
	public bool show;
	public float screenDPI;
	public int screenWidth;
	public int screenHeight;
	public float guiW;
	public float guiH;
	public float fx;
	public float fy;
	void Start () {
		guiTextureObject=gameObject.GetComponent<GUITexture>();
		
		Rect guiTextureNewDimension=guiTextureObject.guiTexture.pixelInset;
		guiTextureNewDimension.width = screenSizeAndDPI.ssd.guiW;
		guiTextureNewDimension.height= screenSizeAndDPI.ssd.guiH;
		guiW=guiTextureNewDimension.width;
		guiH=guiTextureNewDimension.height;
		// Sets x to one button width plus 10 from the left edge. With guiW 100 this gives x 110,
		// and y comes out as ssd.fy plus 5.
		fx=guiTextureNewDimension.width +10;
		fy= screenSizeAndDPI.ssd.fy + 5;
		guiTextureNewDimension.x=fx;
		guiTextureNewDimension.y=fy;
		guiTextureObject.pixelInset=guiTextureNewDimension;
		
		if(runtimePlatform.fcGetPlatform()<10){guiTextureObject.gameObject.SetActive(false); }
	}
	
	/// <summary>
	/// Only toggles drawing. Update keeps reading touches whatever this sets.
	/// </summary>
	void fcDisplayGUI(bool _active){
		guiTextureObject.enabled=_active;
	}
	
	void Update () {
			int i=0;
	
		while (i < Input.touchCount) {
			Touch t=Input.GetTouch(i);
				// GUI Buttons
				if(guiTextureObject.HitTest(t.position)){
					CarMain.cm.th=1;
				}
									// Any ending touch clears th, so lifting another finger also
									// releases the handbrake.
									if (t.phase == TouchPhase.Ended){
					CarMain.cm.th=0;
									}

				++i;
			}	
	}
	
}
