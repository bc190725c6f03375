/*
 * Applies scene rendering settings at load. Awake reads the engine quality level plus the fog and
 * detail values from PlayerPrefs. Then, when platformType is 0, Start darkens the listed materials
 * and sets fog, light shadows and camera HDR.
 */
using System;
using UnityEngine;

[Serializable]
public class qualitySettings : MonoBehaviour {
	public Camera mainCameraObject;
	public int platformType;
	public int detailyQuality;
	public GameObject[] objectToSpawn;
	public int fogON;
	public Material[] sceneMaterials;
	public Color colorDark;
	public Light sceneLight;
	public int qualityLevel;
	public virtual void Awake() 
	{
		qualityLevel = QualitySettings.GetQualityLevel();
		fcLoadSettings();
	}
	
	public virtual void Start() 
	{
		if (platformType == 0) {
			for (int i = 0; i < sceneMaterials.Length; i++) {
				if (sceneMaterials[i] != null) sceneMaterials[i].color = colorDark;
			}
			fcSetStandAloneQuality();
		}
	}
	
	public virtual void Update() 
	{
	}
	
	public virtual void fcSetUpiOSQuality() 
	{
	}
	
	public virtual void fcSetStandAloneQuality() 
	{
		RenderSettings.fog = true;
		sceneLight.shadowStrength = 1;
		sceneLight.shadowSoftness = 4;
		sceneLight.shadowSoftnessFade = 1;
		// Worked cases: qualityLevel 4 or more turns HDR on, 3 leaves HDR as it was, and 0 to 2
		// turn it off.
		if (qualityLevel > 2) {
			if (qualityLevel > 3) mainCameraObject.hdr = true;
			if (qualityLevel > 4) {
			}
		} else mainCameraObject.hdr = false;
	}
	
	public virtual void fcLoadSettings() 
	{
		// The current fogON value is the fallback when the key is absent, so an inspector value
		// holds until one is saved. With platformType 0, Start later forces fog on anyway.
		fogON = PlayerPrefs.GetInt("FogONData", fogON);
		if (fogON == 1) RenderSettings.fog = true; else RenderSettings.fog = false;
		detailyQuality = PlayerPrefs.GetInt("DetailQualityData", 0);
	}
	
	public virtual void fcSetObjectQaulity() 
	{
		if (detailyQuality == 1) {
		}
	}
	
	public virtual void Main() 
	{
	}
}
