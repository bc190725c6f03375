/*
 * Places a button 5 px in from the left edge and sets CarMain.cm.tr to 1 while a touch is on it.
 * Below platform 10 the object is switched off.
 */
using UnityEngine;

public class reverseTextureGUI : MonoBehaviour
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
	
	void Start ()
	{
		guiTextureObject = gameObject.GetComponent<GUITexture>();
		
		Rect insetRect = guiTexture.pixelInset;
		
		insetRect.width = screenSizeAndDPI.ssd.guiW;
		insetRect.height = screenSizeAndDPI.ssd.guiH;
		
		guiW = insetRect.width; guiH = insetRect.height;
		
		fx = 5;
		fy = screenSizeAndDPI.ssd.fy + 5;
		
		insetRect.x = fx; insetRect.y = fy;
		
		guiTextureObject.pixelInset = insetRect;
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			guiTextureObject.gameObject.SetActive(false);
		}
	}
	
	void fcDisplayGUI (bool _active)
	{
		guiTextureObject.enabled = _active;
	}
	
	void Update ()
	{
		int i = 0;
		
        while (i < Input.touchCount) 
        {
            Touch t = Input.GetTouch (i);
			
			if (guiTextureObject.HitTest (t.position)) 
			{
				CarMain.cm.tr = 1;
			}
			
			// Any touch that ends, on the button or not, sets tr back to 0. This test runs after
			// the hit test, so it wins in that frame.
			if (t.phase == TouchPhase.Ended)
			{
				CarMain.cm.tr = 0;
			}
            i++;
        }
	}
}
