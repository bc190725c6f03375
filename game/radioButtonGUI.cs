/*
 * Steps the music through musicTrack on the Radio button or a touch that ends on its texture. One
 * extra step past the last track turns the radio off. Start reads the saved step and the music
 * setting, and each change saves the new step.
 */
using UnityEngine;
/*
This Script provides the behaviour for the radio buttons
It also providea links to toggle the GUI visibility
*/
public class radioButtonGUI : MonoBehaviour
{
	public AudioClip[] musicTrack;
	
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
	
	public static radioButtonGUI rbg;
	
	public bool GUIActivated;
	
	public int trackIndex;
	
	public Texture2D radionOn;
	public Texture2D radionOff;
	
	//PlayerPrefs.GetInt("musicData", 1) turns the radio on (1) or off (0)
	public int music = 1;
	
	void Start ()
	{
		// rbg is only set once this Start has run.
		rbg = this;
		
		guiTextureObject = gameObject.GetComponent<GUITexture>();
		
		Rect insetRect = guiTexture.pixelInset;
		
		insetRect.width = screenSizeAndDPI.ssd.guiW * screenSizeAndDPI.ssd.sizeGUIRatio;
		insetRect.height = screenSizeAndDPI.ssd.guiH * screenSizeAndDPI.ssd.sizeGUIRatio;
		
		guiW = insetRect.width; guiH = insetRect.height;
		
		fx = screenSizeAndDPI.ssd.screenWidth - guiW - 5f;
		
		fy = screenSizeAndDPI.ssd.fy + screenSizeAndDPI.ssd.guiH + guiH / 2f + 15f;
		
		insetRect.x = fx; insetRect.y = fy;
		
		guiTextureObject.pixelInset = insetRect;
		
		trackIndex = PlayerPrefs.GetInt("trackIndexData", 0);
		music = PlayerPrefs.GetInt("musicData", 1);
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			guiTextureObject.enabled = false;
		}
	}
	
	void fcDisplayGUI (bool _active)
	{
		guiTextureObject.enabled = _active;
		GUIActivated = _active;
		
		// The texture stays hidden below platform 10, but GUIActivated is still set, so the Radio
		// key keeps working.
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			guiTextureObject.enabled = false;
		}
	}
	
	void Update ()
	{
		if (GUIActivated)
		{
			if (Input.GetButtonDown("Radio"))
			{
				fcSelectTrack();
			}
			
			int i = 0;
			while (i < Input.touchCount)
			{
				Touch t = Input.GetTouch(i);

				if(guiTextureObject.HitTest(t.position) && t.phase == TouchPhase.Ended)
				{
					fcSelectTrack();
				}
				i++;
			}
		}
	}
	
	public void fcSelectTrack ()
	{
		if (music == 1)
		{
			// trackIndex counts from 1, Length + 1 means off, and from there it wraps to 1. With 3
			// tracks, 0 goes to 1 and plays musicTrack[0], 3 goes to 4 and turns the radio off,
			// and 4 goes to 1.
			if (trackIndex < musicTrack.Length+1)
			{
				trackIndex = trackIndex + 1;
			}
			
			else
			{
				trackIndex = 1;
			}
			
			if (trackIndex < musicTrack.Length+1)
			{
				guiTextureObject.texture = radionOn;
				playMusic.pm.fcSetMusicTrack(musicTrack[trackIndex - 1]);
			}
		
			if (trackIndex == musicTrack.Length+1)
			{
				playMusic.pm.fcRadioOff();
				guiTextureObject.texture = radionOff;
			}
		
			PlayerPrefs.SetInt("trackIndexData", trackIndex - 1);
		}
		
		if (music == 0)
		{
			// With music off, each press keeps the radio off and parks the index on the off step.
			trackIndex = musicTrack.Length+1;
			playMusic.pm.fcRadioOff();
			guiTextureObject.texture = radionOff;
		}
	}
}
