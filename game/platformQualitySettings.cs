/*
 * Stores graphics presets in PlayerPrefs: each non-empty fcSet method writes the same fourteen
 * integer keys, from textureQualityData to blendWeightsData, each with its own values. Nothing
 * here reads the keys back, so their effect depends on whatever later reads PlayerPrefs. Because
 * each preset overwrites every key, calling presets in sequence leaves the last one's values in
 * place. The Unity callbacks do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class platformQualitySettings : MonoBehaviour {
	public int wasLanguageSelected;
	public virtual void Awake() 
	{
	}
	
	public virtual void Start() 
	{
	}
	
	public virtual void Update() 
	{
	}
	
	/// <summary>
	/// This is the only preset with a nonzero pixelLightCountData (4) and with shadowCascadesData
	/// at 4. Like every preset, it keeps hdrData and bloomData at 0.
	/// </summary>
	public virtual void fcSetUpStandAlone() 
	{
		PlayerPrefs.SetInt("textureQualityData", 0);
		PlayerPrefs.SetInt("hdrData", 0);
		PlayerPrefs.SetInt("bloomData", 0);
		PlayerPrefs.SetInt("cameraBlurData", 1);
		PlayerPrefs.SetInt("pixelLightCountData", 4);
		PlayerPrefs.SetInt("lightTypeShadowData", 1);
		PlayerPrefs.SetInt("shadowResolutionData", 1);
		PlayerPrefs.SetInt("shadowProjectionData", 1);
		PlayerPrefs.SetInt("shadowCascadesData", 4);
		PlayerPrefs.SetInt("vSyncCountData", 2);
		PlayerPrefs.SetInt("softParticlesData", 1);
		PlayerPrefs.SetInt("anisotropicFilteringData", 2);
		PlayerPrefs.SetInt("fogData", 1);
		PlayerPrefs.SetInt("blendWeightsData", 2);
	}
	
	public virtual void fcSetIOs() 
	{
	}
	
	/// <summary>
	/// Same values as fcSetWP8 except softParticlesData 1 and fogData 0. Its textureQualityData of
	/// 3 is shared with fcSetiOSLowEnd and fcSetWP8.
	/// </summary>
	public virtual void fcSetAndroid() 
	{
		PlayerPrefs.SetInt("textureQualityData", 3);
		PlayerPrefs.SetInt("hdrData", 0);
		PlayerPrefs.SetInt("bloomData", 0);
		PlayerPrefs.SetInt("cameraBlurData", 0);
		PlayerPrefs.SetInt("pixelLightCountData", 0);
		PlayerPrefs.SetInt("lightTypeShadowData", 0);
		PlayerPrefs.SetInt("shadowResolutionData", 0);
		PlayerPrefs.SetInt("shadowProjectionData", 1);
		PlayerPrefs.SetInt("shadowCascadesData", 2);
		PlayerPrefs.SetInt("vSyncCountData", 2);
		PlayerPrefs.SetInt("softParticlesData", 1);
		PlayerPrefs.SetInt("anisotropicFilteringData", 2);
		PlayerPrefs.SetInt("fogData", 0);
		PlayerPrefs.SetInt("blendWeightsData", 2);
	}
	
	/// <summary>
	/// Writes 0 to every key except textureQualityData (3) and blendWeightsData (2). That makes it
	/// the only preset with vSyncCountData and shadowProjectionData at 0.
	/// </summary>
	public virtual void fcSetiOSLowEnd() 
	{
		PlayerPrefs.SetInt("textureQualityData", 3);
		PlayerPrefs.SetInt("hdrData", 0);
		PlayerPrefs.SetInt("bloomData", 0);
		PlayerPrefs.SetInt("cameraBlurData", 0);
		PlayerPrefs.SetInt("pixelLightCountData", 0);
		PlayerPrefs.SetInt("lightTypeShadowData", 0);
		PlayerPrefs.SetInt("shadowResolutionData", 0);
		PlayerPrefs.SetInt("shadowProjectionData", 0);
		PlayerPrefs.SetInt("shadowCascadesData", 0);
		PlayerPrefs.SetInt("vSyncCountData", 0);
		PlayerPrefs.SetInt("softParticlesData", 0);
		PlayerPrefs.SetInt("anisotropicFilteringData", 0);
		PlayerPrefs.SetInt("fogData", 0);
		PlayerPrefs.SetInt("blendWeightsData", 2);
	}
	
	/// <summary>
	/// Differs from fcSetiOSMediumIpod5 only in textureQualityData, which is 0 here and 2 there.
	/// </summary>
	public virtual void fcSetiOSMedium() 
	{
		PlayerPrefs.SetInt("textureQualityData", 0);
		PlayerPrefs.SetInt("hdrData", 0);
		PlayerPrefs.SetInt("bloomData", 0);
		PlayerPrefs.SetInt("cameraBlurData", 0);
		PlayerPrefs.SetInt("pixelLightCountData", 0);
		PlayerPrefs.SetInt("lightTypeShadowData", 1);
		PlayerPrefs.SetInt("shadowResolutionData", 2);
		PlayerPrefs.SetInt("shadowProjectionData", 1);
		PlayerPrefs.SetInt("shadowCascadesData", 2);
		PlayerPrefs.SetInt("vSyncCountData", 2);
		PlayerPrefs.SetInt("softParticlesData", 0);
		PlayerPrefs.SetInt("anisotropicFilteringData", 2);
		PlayerPrefs.SetInt("fogData", 1);
		PlayerPrefs.SetInt("blendWeightsData", 2);
	}
	
	/// <summary>
	/// No other preset uses a textureQualityData of 2.
	/// </summary>
	public virtual void fcSetiOSMediumIpod5() 
	{
		PlayerPrefs.SetInt("textureQualityData", 2);
		PlayerPrefs.SetInt("hdrData", 0);
		PlayerPrefs.SetInt("bloomData", 0);
		PlayerPrefs.SetInt("cameraBlurData", 0);
		PlayerPrefs.SetInt("pixelLightCountData", 0);
		PlayerPrefs.SetInt("lightTypeShadowData", 1);
		PlayerPrefs.SetInt("shadowResolutionData", 2);
		PlayerPrefs.SetInt("shadowProjectionData", 1);
		PlayerPrefs.SetInt("shadowCascadesData", 2);
		PlayerPrefs.SetInt("vSyncCountData", 2);
		PlayerPrefs.SetInt("softParticlesData", 0);
		PlayerPrefs.SetInt("anisotropicFilteringData", 2);
		PlayerPrefs.SetInt("fogData", 1);
		PlayerPrefs.SetInt("blendWeightsData", 2);
	}
	
	/// <summary>
	/// Equals fcSetiOSMedium except that cameraBlurData and softParticlesData are both raised to 1.
	/// </summary>
	public virtual void fcSetiOSHight1() 
	{
		PlayerPrefs.SetInt("textureQualityData", 0);
		PlayerPrefs.SetInt("hdrData", 0);
		PlayerPrefs.SetInt("bloomData", 0);
		PlayerPrefs.SetInt("cameraBlurData", 1);
		PlayerPrefs.SetInt("pixelLightCountData", 0);
		PlayerPrefs.SetInt("lightTypeShadowData", 1);
		PlayerPrefs.SetInt("shadowResolutionData", 2);
		PlayerPrefs.SetInt("shadowProjectionData", 1);
		PlayerPrefs.SetInt("shadowCascadesData", 2);
		PlayerPrefs.SetInt("vSyncCountData", 2);
		PlayerPrefs.SetInt("softParticlesData", 1);
		PlayerPrefs.SetInt("anisotropicFilteringData", 2);
		PlayerPrefs.SetInt("fogData", 1);
		PlayerPrefs.SetInt("blendWeightsData", 2);
	}
	
	/// <summary>
	/// Shares textureQualityData 3 and shadowResolutionData 0 with fcSetAndroid, but keeps fogData
	/// at 1 and softParticlesData at 0.
	/// </summary>
	public virtual void fcSetWP8() 
	{
		PlayerPrefs.SetInt("textureQualityData", 3);
		PlayerPrefs.SetInt("hdrData", 0);
		PlayerPrefs.SetInt("bloomData", 0);
		PlayerPrefs.SetInt("cameraBlurData", 0);
		PlayerPrefs.SetInt("pixelLightCountData", 0);
		PlayerPrefs.SetInt("lightTypeShadowData", 0);
		PlayerPrefs.SetInt("shadowResolutionData", 0);
		PlayerPrefs.SetInt("shadowProjectionData", 1);
		PlayerPrefs.SetInt("shadowCascadesData", 2);
		PlayerPrefs.SetInt("vSyncCountData", 2);
		PlayerPrefs.SetInt("softParticlesData", 0);
		PlayerPrefs.SetInt("anisotropicFilteringData", 2);
		PlayerPrefs.SetInt("fogData", 1);
		PlayerPrefs.SetInt("blendWeightsData", 2);
	}
	
	public virtual void Main() 
	{
	}
}
