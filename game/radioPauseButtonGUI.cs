/*
 * Shows a small button near the radio button and turns the radio off through playMusic when a
 * touch ends on it, but only while the GUI is shown.
 */
using UnityEngine;

public class radioPauseButtonGUI : MonoBehaviour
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
	public float steerLeft;
	
	public static radioPauseButtonGUI rbpg;
	
	public bool GUIActivated;
	
	
	
	void Start ()
	{
		// rbpg is only set once this Start has run.
		rbpg = this;
		
		guiTextureObject = gameObject.GetComponent<GUITexture>();
		
		Rect insetRect = guiTexture.pixelInset;
		
		// Two thirds of the scaled gui width. fx leaves one button width of space to the right
		// edge.
		insetRect.width = screenSizeAndDPI.ssd.guiW * screenSizeAndDPI.ssd.sizeGUIRatio * 2/3;
		insetRect.height = screenSizeAndDPI.ssd.guiH * screenSizeAndDPI.ssd.sizeGUIRatio;
		
		guiW = insetRect.width; guiH = insetRect.height;
		
		fx = screenSizeAndDPI.ssd.screenWidth - guiW * 2;
		fy = screenSizeAndDPI.ssd.fy + 2*guiH;
		
		insetRect.x = fx; insetRect.y = fy;
		
		guiTextureObject.pixelInset = insetRect;
	}
	
	void fcDisplayGUI (bool _active)
	{
		guiTextureObject.enabled = _active;
		GUIActivated = _active;
	}
	
	void Update ()
	{
		if (GUIActivated)
		{
			int i = 0;
			while (i < Input.touchCount)
			{
				Touch t = Input.GetTouch(i);

				if(guiTextureObject.HitTest(t.position) && t.phase == TouchPhase.Ended)
				{
					playMusic.pm.fcRadioOff();
				}
				i++;
			}
		}
	}
}
