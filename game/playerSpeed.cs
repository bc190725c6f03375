/*
 * Places the speed, race position and lap labels in Start from the shared screen values in
 * screenSizeAndDPI. Each frame it writes the player car's speed from CarMain. Above platform 10
 * the labels stack down from the top edge. Below it they stack up from the bottom, above half the
 * scaled gui height.
 */
using UnityEngine;

/// <summary>
/// Places the speed, position and lap labels and writes the speed. Each has a shadow copy drawn
/// 1 px right and 1 px down.
/// </summary>
public class playerSpeed : MonoBehaviour
{
	public GUIText pGUISpeed;
	public float speedPosx;
	public float speedPosy;
	public Vector2 posSpeedOffset;
	
	public GUIText pPosition;
	public float playerPositionx;
	public float playerPositiony;
	public Vector2 pPositionOffset;
	
	public GUIText pLap;
	public float lapPosx;
	public float lapPosy;
	public Vector2 pLabOffset;
	
	public int screenWidth;
	public int screenHeight;
	public float screenDPI;
	
	public int fSize;
	public float xPos;
	
	public GUIText pGUISpeedBack;
	public Vector2 posSpeedOffsetBack;
	public GUIText pPositionBack;
	public Vector2 pPositionOffsetBack;
	public GUIText pLapBack;
	public Vector2 pLabOffsetBack;
	
	void Awake ()
	{
	}

	void Start ()
	{
		screenWidth = Screen.width;
		screenHeight = Screen.height;

		pGUISpeed = gameObject.GetComponent<GUIText>();

		
		fSize = screenSizeAndDPI.ssd.fSize;
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			fSize = Mathf.RoundToInt(screenSizeAndDPI.ssd.fSize * 1.2f);
		}
		
		screenDPI = Screen.dpi;
		// Screen.dpi is 0 when the device does not report it, so 100 is used instead.
		if (screenDPI == 0)
		{
			screenDPI = 100;
		}
		
		// Leaves room for the pause button, which is fSize*3/2 px wide at x 5. With fSize 20 this
		// is 30 + 10 = 40 px, in integer math.
		xPos = fSize * 3 / 2 + 10;
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			xPos = 10;
		}
		
		posSpeedOffset = pGUISpeed.pixelOffset;
		pGUISpeed.fontSize = fSize;
		
		speedPosx = xPos;
		// Offset y grows upward, so speed sits 5 px below the top, position one font size lower
		// and lap two lower. At height 720 with fSize 20 they are at 715, 695 and 675.
		speedPosy = screenHeight;
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			speedPosy = fSize * 1.2f * 3 + 10f + screenSizeAndDPI.ssd.guiH * 1.2f / 2f + 10f;
		}
		
		posSpeedOffset.x = speedPosx;
		posSpeedOffset.y = speedPosy - 5;
		pGUISpeed.pixelOffset = posSpeedOffset;
	
		
		
		pPositionOffset = pPosition.pixelOffset;
		
		playerPositionx = xPos;
		playerPositiony = screenHeight - fSize - 5;
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			// Below platform 10 the order flips: lap is lowest, then position, then speed, each
			// about one scaled font size apart.
			playerPositiony = fSize * 1.2f * 2 + 5f + screenSizeAndDPI.ssd.guiH * 1.2f / 2f + 10f;
		}
		
		pPositionOffset.x = playerPositionx;
		pPositionOffset.y = playerPositiony;
		
		pPosition.pixelOffset = pPositionOffset;
		pPosition.fontSize = fSize;

		
		pLabOffset = pLap.pixelOffset;
		
		lapPosx = xPos;
		lapPosy = screenHeight - 2*fSize;
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			lapPosy = fSize * 1.2f + 10f + screenSizeAndDPI.ssd.guiH * 1.2f / 2f + 10f;
		}
		
		pLabOffset.x = lapPosx;
		pLabOffset.y = lapPosy - 5;
		
		pLap.pixelOffset = pLabOffset;
		pLap.fontSize = fSize;
		
		pGUISpeedBack.fontSize = fSize;
		posSpeedOffsetBack = pGUISpeed.pixelOffset;
		posSpeedOffsetBack.x = posSpeedOffsetBack.x + 1;
		posSpeedOffsetBack.y = posSpeedOffsetBack.y - 1;
		pGUISpeedBack.pixelOffset = posSpeedOffsetBack;
		
		pPositionBack.fontSize = fSize;
		pPositionOffsetBack = pPositionOffset;
		pPositionOffsetBack.x = pPositionOffsetBack.x + 1;
		pPositionOffsetBack.y = pPositionOffsetBack.y - 1;
		pPositionBack.pixelOffset = pPositionOffsetBack;
		
		pLapBack.fontSize = fSize;
		pLabOffsetBack = pLap.pixelOffset;
		pLabOffsetBack.x = pLabOffsetBack.x + 1;
		pLabOffsetBack.y = pLabOffsetBack.y - 1;
		pLapBack.pixelOffset = pLabOffsetBack;
		
	}

    void Update ()
    {
		// The player car's speed as a whole number without sign, in both copies.
		pGUISpeed.text = Mathf.RoundToInt(Mathf.Abs(CarMain.cm.speed)).ToString();
		// The shadow copy gets the same text so it stays under the main label.
		pGUISpeedBack.text = pGUISpeed.text;
    }
	
	
	void fcDisplayGUI (bool _active)
	{
		pGUISpeed.enabled = _active;
		pPosition.enabled = _active;
		
		pLap.enabled = _active;
		
		pGUISpeedBack.enabled = _active;
		pPositionBack.enabled = _active;
		
		pLapBack.enabled = _active;
	}
}
