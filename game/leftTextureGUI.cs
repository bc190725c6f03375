/*
 * Left-steer touch button. Start publishes ltg and sizes and places the texture near the right
 * edge. Update sets CarMain.cm.sl while touches hit it, but only after fcDisplayGUI(true).
 */
using UnityEngine;

public class leftTextureGUI : MonoBehaviour {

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
	public float steerLeft;
	public static leftTextureGUI ltg;
	public bool GUIActivated=false;
	void Start () {
		ltg=this;
		guiTextureObject=gameObject.GetComponent<GUITexture>();
		
		Rect guiTextureNewDimension=guiTextureObject.guiTexture.pixelInset;
		guiTextureNewDimension.width = 	screenSizeAndDPI.ssd.guiW;
		guiTextureNewDimension.height= 	screenSizeAndDPI.ssd.guiH;
		guiW=guiTextureNewDimension.width;
		guiH=guiTextureNewDimension.height;
		// Leaves room for two buttons plus 10 pixels at the right edge. For example, screenWidth
		// 1280 and guiW 100 give x 1070.
		fx= 	screenSizeAndDPI.ssd.screenWidth - guiW*2 -10;
		fy=		screenSizeAndDPI.ssd.fy + 5;
		guiTextureNewDimension.x=fx;
		guiTextureNewDimension.y=fy;
		guiTextureObject.pixelInset=guiTextureNewDimension;
		
		if(runtimePlatform.fcGetPlatform()<10){guiTextureObject.gameObject.SetActive(false);}
	}
	
	void fcDisplayGUI(bool _active){
		guiTextureObject.enabled=_active;
		GUIActivated=_active;
	}
	
	void Update () {
			int i=0;
// GUIActivated starts false, so touches are ignored until fcDisplayGUI turns it on.
if(GUIActivated){
		while (i < Input.touchCount) {
			Touch t=Input.GetTouch(i);
				// GUI Buttons
				if(guiTextureObject.HitTest(t.position)){
CarMain.cm.sl=true;
				}
				// Any ending touch clears sl, even one outside this texture.
				if (t.phase == TouchPhase.Ended){
CarMain.cm.sl=false;
				}
				++i;
			}	}
	}
	
}
