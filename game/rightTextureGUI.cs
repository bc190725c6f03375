/*
 * Places a button 5 px in from the right edge and, while the GUI is shown, sets sr on CarMain.cm
 * and on this object while a touch is on it. Below platform 10 the object is switched off.
 */
using UnityEngine;
/*
This Script provides the behaviour for the right button
It also providea links to toggle the GUI visibility
*/
public class rightTextureGUI : MonoBehaviour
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
	public float steerRight;
	
	public static rightTextureGUI rtg;
	
	public bool sr;
	
	public bool GUIActivated;
	
	void Start ()
	{
		guiTextureObject = gameObject.GetComponent<GUITexture>();
		
		Rect insetRect = guiTexture.pixelInset;
		
		insetRect.width = screenSizeAndDPI.ssd.guiW;
		insetRect.height = screenSizeAndDPI.ssd.guiH;
		
		guiW = insetRect.width; guiH = insetRect.height;
		
		fx = screenSizeAndDPI.ssd.screenWidth - guiW - 5;
		// Same row as the reverseTextureGUI button, which uses the same fy.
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

				if(guiTextureObject.HitTest(t.position))
				{
					CarMain.cm.sr = true;
					sr = true;
				}
				// Any ending touch clears sr, even one off the button. It runs after the hit test,
				// so it wins in that frame.
				if(t.phase == TouchPhase.Ended)
				{
					sr = false;
					CarMain.cm.sr = false;
				}
				i++;
			}
		}
	}
}
