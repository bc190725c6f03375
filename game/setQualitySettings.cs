/*
 * Applies the player's saved graphics, difficulty and audio settings from PlayerPrefs to the
 * current race scene. Awake silences the listener and runs loadOptions. loadOptions sets post
 * effects, the scene lights, shadows, draw distance, the difficulty colliders and fog. Start then
 * chooses the main light's look from the lighting quality and the platform code, and starts
 * fcLoadSounds. That coroutine restores the saved volume 0.12 s later, so the scene begins silent.
 */
using UnityEngine;
using System.Collections;

public class setQualitySettings : MonoBehaviour 
{
	public int controllType;//zmena na usporenie motora
	public Light mainLight;
	public int lightTypeShadow;//1 na busrt
	
	public Color mainLightColor;
	public Color mainLightColorLowEnd;//pouzite ak je lighting vypnuty
	public float mainLightIntensity;//hodnota svetla pri lighting zacapnuty
	public float mainLightIntensityLowEnd;//hodnota svetla po vypnuti lightingu, jas prostredia
	public float mobileShadowStrenght;
	public float standAloneShadowStrenght;	
	
	public Color ingameAmbientColorLowEnd;//zmena jasu prostredia	
	
	public Camera mainCamera;
		
	public GameObject lampLights; 
	public GameObject buildingColorLights;
	
	public GameObject lightingParent;//parent lampi
	public int lightingQuality;
	
	public Transform collidersToDisable;
	
	public int colliders;	//difuculty
	
	public bool mute;
	public float volumeValue;
	public int music;
	
	public Light[] sceneLights;//pole vsetkz svetiel na scene
	
	public int shadingQuality;
	public int shadowQuality; 	
	
	public int dif = 1;//difucilty
	
	//graphics options
	public int distanceValue;
	public int bloom;
	public int cameraMotion;
	public int haloLights;
	public int fog;
	public Color fogColor;
	public float fogDesnity;
	
	public GameObject haloPrefab;
	
	public Bloom BloomScript;
	public CameraMotionBlur CameraMotionBlurScript;
	
	void Awake()
	{
		// Stays at zero until fcLoadSounds runs, which keeps the first frames of the scene silent.
		AudioListener.volume = 0f;
		
		//nacita graficke nastavenia
		loadOptions();
	}
	
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(fcLoadSounds());
		
		RenderSettings.ambientLight = ingameAmbientColorLowEnd;//zmena jasu prostredia
		
		controllType = runtimePlatform.fcGetPlatform();//rozdelenie na mobilnu a PC verziu
		
		if(lightingQuality == 0)//zmena osvetlenia
		{
			mainLight.color = mainLightColorLowEnd;
			mainLight.intensity = mainLightIntensityLowEnd;
		}
		else
		{
			mainLight.color = mainLightColor;	
			mainLight.intensity = mainLightIntensity;
		}
		
		// Codes 10 and up come from Android, iOS, Windows Phone, BlackBerry and any unrecognised
		// platform, and all of them get the mobile shadow strength.
		if(controllType > 9)//zmena intenzity odrazu na mobile
		{
			mainLight.shadowStrength = mobileShadowStrenght;
			RenderSettings.ambientLight = ingameAmbientColorLowEnd;//zmena jasu prostredia
		}
		else
		{
			mainLight.shadowStrength = standAloneShadowStrenght;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void loadOptions()
	{
		//bloom
		bloom = PlayerPrefs.GetInt("bloomData",0);
		
		//cameramotion
		cameraMotion = PlayerPrefs.GetInt("cameraMotionData",0);
		
		//halolights
		haloLights = PlayerPrefs.GetInt("haloLightsData",0);
		// This assignment overrides the stored value, so a halo is spawned for every light named
		// "Spotlight" whatever the saved setting.
		haloLights = 1;
		
		if(bloom == 1)
		{
			BloomScript.enabled = true;
		}
		else
		{
			BloomScript.enabled = false;
		}
		
		if(cameraMotion == 1)
		{
			CameraMotionBlurScript.enabled = true;
		}
		else
		{
			CameraMotionBlurScript.enabled = false;
		}
		
		//lightingQuality
		lightingQuality = PlayerPrefs.GetInt("lightingQualityData",0);
		
		shadingQuality = PlayerPrefs.GetInt("shadingQualityData",1);

		// Passing true also collects lights on inactive children, so a light switched off in the
		// hierarchy is still configured.
		sceneLights = lightingParent.GetComponentsInChildren<Light>(true);
		
		foreach(Light currLight in sceneLights)
		{
			if(lightingQuality == 0)
			{
				currLight.enabled = false;				
			}
			else if(lightingQuality > 0)
			{
				currLight.enabled = true;				

				//Shading type nastavenie
				if(shadingQuality == 0)
				{
					// A shading value other than 0 or 1 leaves each light's render mode unchanged.
					currLight.renderMode = LightRenderMode.ForceVertex;
				}	
				else if(shadingQuality == 1)
				{
					currLight.renderMode = LightRenderMode.ForcePixel;
				}	
				
			}				
			
			//halo lights
			if(haloLights == 1 && currLight.gameObject.name == "Spotlight")
			{
				GameObject haloObject = Instantiate(haloPrefab, currLight.transform.position, currLight.transform.rotation) as GameObject;
				// Halos become children of this object, not of the light, so they stay at the
				// light's position at load time.
				haloObject.transform.parent = transform;
			}
		}
		
		//Shadows
		shadowQuality = PlayerPrefs.GetInt("shadowQualityData",2);

		// The saved default is 2, which gives soft shadows. Any value outside 0 to 2 keeps the
		// main light's existing shadow mode.
		if(shadowQuality == 0)
		{
			mainLight.shadows = LightShadows.None;
		}	
		if(shadowQuality == 1)
		{
			mainLight.shadows = LightShadows.Hard;
		}	
		if(shadowQuality == 2)
		{
			mainLight.shadows = LightShadows.Soft;
		}	
		
		//distance
		distanceValue = PlayerPrefs.GetInt("distanceValueData",300);
		// The stored integer is used directly as the camera's far clip distance, with a default of
		// 300.
		mainCamera.farClipPlane = distanceValue;
		
		//difficulty
		dif = PlayerPrefs.GetInt("difficultyData",1);//obracanie / nalietavanie
		// Difficulty 0 deactivates the whole collidersToDisable object and 1 activates it. Any
		// other value leaves it as it is in the scene.
		if(dif == 0)
		{
			collidersToDisable.gameObject.SetActive(false);
		}
		else if(dif == 1)
		{
			collidersToDisable.gameObject.SetActive(true);
		}
		
		//fog
		fog = PlayerPrefs.GetInt("fogData",1);
		if(fog == 1)
		{
			RenderSettings.fogColor = fogColor;
			RenderSettings.fogDensity = fogDesnity;
			RenderSettings.fog = true;
		}
		else
		{
			RenderSettings.fog = false;
		}		
	}
	
	IEnumerator fcLoadSounds()
	{			
		yield return new WaitForSeconds(0.12f);
		
		volumeValue = PlayerPrefs.GetFloat("VolumeData",0.5f);
		AudioListener.volume = volumeValue;
		
		// The mute flag wins over the saved volume. The volume is assigned first and then set back
		// to 0 when the game is muted.
		if(PlayerPrefs.GetInt("muteData",0) == 0)
		{
			mute = false;
			AudioListener.volume = volumeValue;
		}
		else
		{
			mute = true;
			AudioListener.volume = 0f;
		}
		
		music = PlayerPrefs.GetInt("musicData",1);
	}
}
