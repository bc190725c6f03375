/*
 * Places a pause button in the top-left corner and calls ingameMenu's pause when a touch ends on
 * it. Below platform 10 the object is switched off.
 */
using UnityEngine;

public class pauseButtonGUI : MonoBehaviour
{
	public GUITexture guiTextureObject;
	public bool show;
	public float screenDPI;
	public int screenWidth;
	public int screenHeight;
	public float guiW;
	public float guiH;
	public float fx;
	public float fy;
	
	public static pauseButtonGUI pbG;
	
	public float screenRatio;
	
	public int fSize;
	
	void Awake ()
	{
		pbG = this;
		
		guiTextureObject = gameObject.GetComponent<GUITexture>();
	}
	
	void Start ()
	{
		Rect insetRect = guiTexture.pixelInset;
		
		fSize = screenSizeAndDPI.ssd.fSize;
		
		// Three font sizes tall and half that wide, so fSize 20 gives 30 by 60 px. Inset y grows
		// upward, so fy leaves 5 px under the screen top.
		insetRect.height = fSize * 3;
		insetRect.width = fSize * 3 / 2;
		
		guiW = insetRect.width; guiH = insetRect.height;
		
		fx = 5;
		fy = screenSizeAndDPI.ssd.screenHeight - guiH - 5;
		
		insetRect.x = fx; insetRect.y = fy;
		
		guiTextureObject.pixelInset = insetRect;
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			guiTextureObject.gameObject.SetActive(false);
		}
	}
	
	void Update ()
	{
		int i = 0;
		while (i < Input.touchCount)
		{
			Touch t = Input.GetTouch(i);
			
			if(guiTextureObject.HitTest(t.position) && t.phase == TouchPhase.Ended)
			{
				ingameMenu.im.fcPauseGame();
			}
			
			i++;
		}
	}
}
