/*
 * Turns a GUITexture into an on-screen forward pedal: Awake publishes the instance in ftG, Start
 * sizes and places the texture from the shared screenSizeAndDPI values, and Update turns touches
 * into CarMain.cm.tf.
 */
using UnityEngine;

public class forwardTextureGUI : MonoBehaviour {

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
	public static forwardTextureGUI ftG;
	
	public float screenRatio;
	
	void Awake () {
		ftG=this;
		guiTextureObject=gameObject.GetComponent<GUITexture>();
	}
	
	void Start () {
		Rect guiTextureNewDimension=guiTextureObject.guiTexture.pixelInset;
		guiTextureNewDimension.width = screenSizeAndDPI.ssd.guiW;
		guiTextureNewDimension.height= screenSizeAndDPI.ssd.guiH;
		guiW=guiTextureNewDimension.width;
		guiH=guiTextureNewDimension.height;
		fx=5;
		// Puts this button above the row at ssd.fy. For example, guiH 100 and ssd.fy 20 give y
		// 130.
		fy=(guiH)+screenSizeAndDPI.ssd.fy +10;
		guiTextureNewDimension.x=fx;
		guiTextureNewDimension.y=fy;
		guiTextureObject.pixelInset=guiTextureNewDimension;
		
		if(runtimePlatform.fcGetPlatform()<10){guiTextureObject.gameObject.SetActive(false);}
	}
	
	void fcDisplayGUI(bool _active){
		guiTextureObject.enabled=_active;
	}
	
	void Update () {
			int i=0;
	
		while (i < Input.touchCount) {
			Touch t=Input.GetTouch(i);
				// GUI Buttons
				if(guiTextureObject.HitTest(t.position)){
					CarMain.cm.tf=1;
				}
				// Any ending touch resets tf, even one outside the texture, and a hit that ends in
				// the same frame leaves tf at 0.
				if (t.phase == TouchPhase.Ended){
					CarMain.cm.tf=0;
				}
				++i;
			}	
	}
	
}
