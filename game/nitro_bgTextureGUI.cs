/*
 * Runs the nitro gauge, a background texture and a foreground bar whose width is the nitro left,
 * in pixels. Start sets the drain speed from the saved difficulty, lays out both textures and
 * fills the gauge. While the race runs (startStarted), Update reads the Nitro button or a tap on
 * the gauge. It drains the gauge and pulls the main camera's field of view toward nitroFOV while
 * the car is not braking. When nitro is off it refills the gauge slowly and eases the view back.
 * When the race ends, car nitro goes off at once, and two seconds later the flag and the view are
 * reset.
 */
using System.Collections;
using UnityEngine;

public class nitro_bgTextureGUI : MonoBehaviour
{
	//public variables//
	public Color nitroOriginalColor;
	public Color nitroActivatedColor;
	
	public GUITexture guiTextureObject;
	public GUITexture nitroFG;
	public bool show;
	
	public float screenDPI;
	public int screenWidth;
	public int screenHeight;
	public float guiW;
	public float guiH;
	public float fx;
	public float fy;
	public bool nitroActivated;
	public float nitroCapacity;
	public Rect nitroGUI;
	public float amoutNitroOut;
	public bool touchNitroDown;
	
	public float origMPP;
	public Rect insetRect;
	public Camera mainCamera;
	public float origFOV;
	public float nitroFOV;
	public bool GUIActivated;
	public bool startStarted;
	
	public float nitroConsumptionSpeed;
	
	void Start ()
	{
		// Difficulty 0, 1 or 2 gives 10, 20 or 30 pixels of gauge per second, and any other value
		// keeps the inspector value.
		int diffLevel = PlayerPrefs.GetInt("difficultyData", 1);
		
		if (diffLevel == 0)
		{
			nitroConsumptionSpeed = 10f;
		}
		
		else if (diffLevel == 1)
		{
			nitroConsumptionSpeed = 20f;
		}
		
		else if (diffLevel == 2)
		{
			nitroConsumptionSpeed = 30f;
		}
		
		origFOV = mainCamera.fieldOfView;
		
		nitroOriginalColor = nitroFG.color;
		
		guiTextureObject = gameObject.GetComponent<GUITexture>();
		insetRect = guiTexture.pixelInset;
		
		insetRect.width = screenSizeAndDPI.ssd.guiW * screenSizeAndDPI.ssd.sizeGUIRatio;
		insetRect.height = screenSizeAndDPI.ssd.guiH * screenSizeAndDPI.ssd.sizeGUIRatio;
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			insetRect.width = screenSizeAndDPI.ssd.guiW * screenSizeAndDPI.ssd.sizeGUIRatio * 1.2f;
			insetRect.height = screenSizeAndDPI.ssd.guiH * screenSizeAndDPI.ssd.sizeGUIRatio * 1.2f;
		}
		
		// The box becomes twice as wide and half as tall, so 100 by 100 gives a 200 by 50 bar.
		guiW = insetRect.width * 2;
		guiH = insetRect.height / 2;
		
		insetRect.width = guiW; insetRect.height = guiH;
		
		// Right edge, 5 px in, above the gui-height row. Below platform 10 it moves to 10, 10.
		fx = screenSizeAndDPI.ssd.screenWidth - guiW - 5;
		fy = screenSizeAndDPI.ssd.guiH + screenSizeAndDPI.ssd.fy + 10;
		
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			
			fx = 10;
			fy = 10;
		}
		
		insetRect.x = fx; insetRect.y = fy;
		
		guiTextureObject.pixelInset = insetRect;
		nitroFG.pixelInset = insetRect;
		
		
		nitroGUI = insetRect;
		// Capacity starts full at the bar's width, so a 200 px bar drained at 20 per second lasts
		// 10 s.
		nitroCapacity = insetRect.width;
		
		GUIActivated = false;
	}
	
	void fcDisplayGUI (bool _active)
	{
		guiTextureObject.enabled = _active;
		nitroFG.enabled = _active;
		GUIActivated = _active;
	}
	
	void fcSStartStarted(bool _started)
	{
		startStarted = _started;
		// Only the end of the race stops nitro.
		if (!_started)
		{
			StartCoroutine(fcStopEndRaceNitro());
		}
	}
	
	void Update ()
	{
		if (startStarted)
		{
			if (Input.GetButton("Nitro") && nitroCapacity > 10)
			{
				nitroActivated = true;
				nitroFG.color = nitroActivatedColor;
			}
			
			// Releasing the key does not end nitro that a tap started.
			if (Input.GetButtonUp("Nitro") && !touchNitroDown)
			{
				nitroActivated = false;
				
				CarMain.cm.fcCarNitroOn(false);
				
				nitroFG.color = nitroOriginalColor;
			}
			
			int i = 0;
			while (i < Input.touchCount)
			{
				Touch t = Input.GetTouch(i);

				// A tap on the gauge toggles nitro, and it turns on only with more than 10 px
				// left.
				if(guiTextureObject.HitTest(t.position) && t.phase == TouchPhase.Began)
				{
					if(!nitroActivated)
					{
						if (nitroCapacity > 10)
						{
							nitroActivated = true;
							touchNitroDown = true;
							
							CarMain.cm.fcCarNitroOn(true);
							
							nitroFG.color = nitroActivatedColor;
						}
					}
					
					else
					{
						nitroActivated = false;
						touchNitroDown = false;
						
						CarMain.cm.fcCarNitroOn(false);
						
						nitroFG.color = nitroOriginalColor;
					}
				}
				i++;
			}
			
			
			// While braking the gauge neither drains nor refills, and the view holds still.
			if (nitroActivated && !CarMain.cm.inBrake)
			{
				if (nitroCapacity > 0)
				{
					nitroCapacity = Mathf.MoveTowards(nitroCapacity, 0, nitroConsumptionSpeed * Time.deltaTime);
					mainCamera.fieldOfView = Mathf.MoveTowards(mainCamera.fieldOfView, nitroFOV, 30f * Time.deltaTime);
					amoutNitroOut = 100f - nitroCapacity;
					CarMain.cm.fcCarNitroOn(true);
				}
				
				else
				{
					nitroActivated = false;
					nitroFG.color = nitroOriginalColor;
					touchNitroDown = false;
					
					CarMain.cm.fcCarNitroOn(false);
				}
			}
			
			// Without nitro the view widens back to the original field of view.
			if (!nitroActivated)
			{
				mainCamera.fieldOfView = Mathf.MoveTowards(mainCamera.fieldOfView, origFOV, 30f * Time.deltaTime);
			}
			
			if (!nitroActivated && nitroCapacity < insetRect.width)
			{
				// Refills at 1 px per second, so an empty 200 px bar takes 200 s.
				nitroCapacity = Mathf.MoveTowards(nitroCapacity, insetRect.width, 1.0f * Time.deltaTime);
			}
			
			nitroGUI.width = nitroCapacity;
			nitroFG.pixelInset = nitroGUI;
		}
	}
	
	IEnumerator fcStopEndRaceNitro ()
	{
		CarMain.cm.fcCarNitroOn(false);
		yield return new WaitForSeconds(2f);
		nitroActivated = false;
		// Update does nothing while startStarted is false, so this snap is what restores the view.
		mainCamera.fieldOfView = origFOV;
	}
}
