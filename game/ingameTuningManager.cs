/*
 * Shows one variant from each set of car part Transforms by enabling that variant's renderer and
 * disabling the rest, and colors the body and parts. Start calls fcLoadCarSetup. For a player car,
 * the color and part indexes are read from PlayerPrefs under keys suffixed with carNameObject's
 * name. For an AI car, the part indexes are chosen at random and colorIndex is used as already
 * set. Colors come from carColorManager.ccm, so that component's Awake must run before this Start.
 * Each fcActive method reads its index field, so set the field before calling it.
 */
using UnityEngine;

public class ingameTuningManager : MonoBehaviour {
	
	public bool AICar;
	
	public GameObject carNameObject;
	
	public bool menuTuning;
	
	public int colorIndex;
	public Color newColor;
	
	public int pruhyColorIndex;
	public Color newColorPruhy;
	
	
	public Transform[] allParts;
	public Transform[] kolaA;
	public Transform[] kolaB;
	public Transform[] kolaC;
	public Transform[] kolaD;
	public Transform[] predNarazniky;
	public Transform[] predKridla;
	public Transform[] zadNarazniky;
	
	public Transform[] prahy;
	
	public Transform[] kapoty;
	public Transform[] kapotyPruhy;
	public Transform[] kridla;
	
	public Transform karoserie;//main car body
	public Transform chrom;//windows
	
	/// <summary>
	/// For kolaIndex, pNaraznikIndex, zNaraznikIndex and kapotyIndex, 0 selects the first element;
	/// for predKridlaIndex, kridlaIndex and prahyIndex, 0 shows nothing and n shows element n-1.
	/// </summary>
	public int kolaIndex = 0;
	
	public int pNaraznikIndex = 0;
	public int zNaraznikIndex = 0;
	public int predKridlaIndex = 0;
	public int kridlaIndex = 0;
	public int prahyIndex = 0;
	
	public int kapotyIndex = 0;
	public int kapotyPruhyIndex = 0;
	/// <summary>
	/// Index into kapotyPruhy, computed in fcActiveKapotyPruhy from kapotyIndex and
	/// kapotyPruhyIndex.
	/// </summary>
	public int pruhSelected = 0;
	
	public string carName;
	
	public static ingameTuningManager it;
	
	// Use this for initialization
	void Awake () {
	
				
		
	}//Awake
	
	// Use this for initialization
	void Start () {
	
			
	
		fcLoadCarSetup();
		if(!AICar && !menuTuning){
			// Only a player car outside the menu sends fcIfPlayerCar to carNameObject and all of
			// its children.
			carNameObject.BroadcastMessage("fcIfPlayerCar",true);
		}
	}//Start
	
	public void fcLoadCarSetup(){
		
		// The object name is the suffix of every PlayerPrefs key below, so each car keeps its own
		// setup; renaming the object means earlier saved values are no longer found.
		carName = carNameObject.name;
		
		if(!AICar){
			
			//colors
			colorIndex = PlayerPrefs.GetInt("colorIndexData"+carName, 0);
			newColor = carColorManager.ccm.getCarColor(colorIndex);
			fcSetCarColor(newColor);
			
			// The default stripe index is 11 while the body default is 0, so a car with nothing
			// saved gets two different entries from the carColorManager table.
			pruhyColorIndex = PlayerPrefs.GetInt("colorPruhyIndexData"+carName, 11);
			newColorPruhy = carColorManager.ccm.getCarColor(pruhyColorIndex);
			fcSetStripeColor(newColorPruhy);
			
			//colors END
			
			kolaIndex = PlayerPrefs.GetInt("kolaIndexData"+carName, 0);
			fcActiveKolaA();
			
			pNaraznikIndex = PlayerPrefs.GetInt("pNaraznikIndexData"+carName, 0);
			fcActivepNaraznik();
			
			zNaraznikIndex = PlayerPrefs.GetInt("zNaraznikIndexData"+carName, 0);
			fcActivezNaraznik();
			
			// This key ends in IndexLoad rather than IndexData; code that saves this value has to
			// use exactly this string.
			predKridlaIndex = PlayerPrefs.GetInt("pKridloIndexLoad"+carName, 0);
			fcActivezpredKridla();
			
			kridlaIndex = PlayerPrefs.GetInt("kridlaIndexData"+carName, 0);
			fcActiveKridla();
			
			kapotyIndex = PlayerPrefs.GetInt("kapotyIndex"+carName, 0);
			// kapotyIndex is loaded before fcActiveKapotyPruhy runs because the stripe element is
			// computed from it.
			fcActiveKapoty();
			
			kapotyPruhyIndex = PlayerPrefs.GetInt("kapotyPruhyIndex"+carName, 0);
			fcActiveKapotyPruhy();
			
			prahyIndex = PlayerPrefs.GetInt("prahyIndexData"+carName, 0);
			fcActivePrahy();
		}else{
			fcSetUpRandomAIVisualTuning();
		}
		
	}//fcLoadCarSetup
	
	void fcLoadAllParts(){
		
		// GetComponentsInChildren includes this object's own Transform as well as those of its
		// active descendants.
		allParts = gameObject.GetComponentsInChildren<Transform>();
		
	}//fcLoadAllParts
	
	void Update () {
	
	
	}//Update
	
	
	public void fcActiveKolaA(){
		// All four sets are hidden first so that only one variant stays visible. The same index
		// then enables one element in each of kolaA to kolaD, so the four arrays must have
		// matching length and order.
		foreach(Transform thisA in kolaA){
			thisA.gameObject.renderer.enabled = false;
		}
		
		foreach(Transform thisB in kolaB){
			thisB.gameObject.renderer.enabled = false;
		}
		
		foreach(Transform thisC in kolaC){
			thisC.gameObject.renderer.enabled = false;
		}
		
		foreach(Transform thisD in kolaD){
			thisD.gameObject.renderer.enabled = false;
		}
		
	
		kolaA[kolaIndex].gameObject.renderer.enabled = true;
		kolaB[kolaIndex].gameObject.renderer.enabled = true;
		kolaC[kolaIndex].gameObject.renderer.enabled = true;
		kolaD[kolaIndex].gameObject.renderer.enabled = true;
		
	}//fcActiveKolaA
	
	public void fcActivepNaraznik(){
		
		foreach(Transform thisPN in predNarazniky){
			
			thisPN.gameObject.renderer.enabled = false;
			// Descendants are also hidden through fcPartCarRenderer, which carPartRenderer
			// handles; DontRequireReceiver skips objects without that method.
			thisPN.transform.BroadcastMessage("fcPartCarRenderer",false,SendMessageOptions.DontRequireReceiver);
			
		}
		
		predNarazniky[pNaraznikIndex].gameObject.renderer.enabled = true;
		predNarazniky[pNaraznikIndex].transform.BroadcastMessage("fcPartCarRenderer",true,SendMessageOptions.DontRequireReceiver);
		
		// fcOrigColor makes carPartRenderer pieces restore the material color they had at Awake,
		// so they keep their own color rather than the body color.
		predNarazniky[pNaraznikIndex].transform.BroadcastMessage("fcOrigColor",SendMessageOptions.DontRequireReceiver);
	}//fcActivepNaraznik
	
	public void fcActivezNaraznik(){
		foreach(Transform thisZN in zadNarazniky){
			thisZN.gameObject.renderer.enabled = false;
		}
		
		zadNarazniky[zNaraznikIndex].gameObject.renderer.enabled = true;
	}//fcActivezNaraznik
	
	public void fcActivezpredKridla(){
		foreach(Transform thisPK in predKridla){
			thisPK.gameObject.renderer.enabled = false;
		}
		
		// With index 0 nothing is shown; index 2 enables predKridla[1].
		if(predKridlaIndex > 0){
			predKridla[(predKridlaIndex-1)].gameObject.renderer.enabled = true;
		}
	}//fcActivezpredKridla
	
	public void fcActiveKridla(){
		foreach(Transform thisK in kridla){
			thisK.gameObject.renderer.enabled = false;
			thisK.transform.BroadcastMessage("fcOrigColor",SendMessageOptions.DontRequireReceiver);
		}
		if(kridlaIndex > 0){
			kridla[(kridlaIndex-1)].gameObject.renderer.enabled = true;
		}
	}//fcActiveKridla
	
	public void fcActiveKapoty(){
		foreach(Transform thisK in kapoty){
			thisK.gameObject.renderer.enabled = false;
		}
		
		kapoty[kapotyIndex].gameObject.renderer.enabled = true;
	}//fcActiveKapoty
	
	public void fcActiveKapotyPruhy(){
		
		foreach(Transform thisK in kapotyPruhy){
			thisK.gameObject.renderer.enabled = false;
		}
		
		
		if(kapotyPruhyIndex > 0){
			
			
			// Equals 2*kapotyIndex + kapotyPruhyIndex - 1, so kapotyPruhy is read in pairs per
			// kapoty entry: kapotyIndex 2 with kapotyPruhyIndex 1 gives 4, and with 2 gives 5.
			pruhSelected = (((kapotyIndex*2)-1)+kapotyPruhyIndex);
			
			kapotyPruhy[pruhSelected].gameObject.renderer.enabled = true;
		}
	}//fcActiveKapotyPruhy
	
	
	
	public void fcActivePrahy(){
		foreach(Transform thisPR in prahy){
			thisPR.gameObject.renderer.enabled = false;
		}
		
		if(prahyIndex > 0){
			prahy[(prahyIndex-1)].gameObject.renderer.enabled = true;
		}
	}//fcActivePrahy
	
	public void fcSetCarColor(Color _color){
		
		// Using renderer.material gives each renderer its own material instance, so tinting this
		// car leaves other objects that share the asset unchanged.
		karoserie.renderer.material.color = _color;
		
		
		foreach(Transform thisK in kapoty){
			thisK.gameObject.renderer.material.color = _color;
		}
		foreach(Transform thisP in prahy){
			thisP.gameObject.renderer.material.color = _color;
		}
		foreach(Transform thisK in kridla){
			thisK.gameObject.renderer.material.color = _color;
		}
		
		
		// Only these bumper elements are tinted directly, so predNarazniky needs at least two
		// entries and zadNarazniky at least one.
		predNarazniky[0].gameObject.renderer.material.color = _color;
		predNarazniky[1].gameObject.renderer.material.color = _color;
		zadNarazniky[0].gameObject.renderer.material.color = _color;
		
		
		// Afterwards, the selected bumpers and their descendants that have carPartRenderer get
		// their Awake color back.
		predNarazniky[pNaraznikIndex].transform.BroadcastMessage("fcOrigColor",SendMessageOptions.DontRequireReceiver);
		zadNarazniky[zNaraznikIndex].transform.BroadcastMessage("fcOrigColor",SendMessageOptions.DontRequireReceiver);
		
	}//fcSetCarColor
	
	public void fcSetStripeColor(Color _color){
		foreach(Transform thisK in kapotyPruhy){
			thisK.gameObject.renderer.material.color = _color;
		}
	}//fcSetStripeColor
	
	/// <summary>
	/// Only stores the index; it takes effect when fcSetUpRandomAIVisualTuning runs, so it must
	/// arrive before Start for an AI car.
	/// </summary>
	void setAIColor(int _colorIndex){
		
		colorIndex = _colorIndex;
	}//setAIColor
	
	void fcSetUpRandomAIVisualTuning(){
		
		newColor = carColorManager.ccm.getCarColor(colorIndex);
		fcSetCarColor(newColor);
		
		
		// Random.Range with ints excludes the upper bound, so this gives 0 or 1, which is then
		// mapped to color index 0 or 11.
		pruhyColorIndex = Random.Range(0,2);
		
		if(pruhyColorIndex == 0){
			pruhyColorIndex = 0;
		}else{
			pruhyColorIndex = 11;
		}
		
		
		// When the body uses index 0 or 11, the stripe is forced to the other one; colorIndex 0
		// always gives stripe 11.
		if(colorIndex == 0){
			pruhyColorIndex = 11;
		}
		if(colorIndex == 11){
			pruhyColorIndex = 0;
		}
		
		newColorPruhy = carColorManager.ccm.getCarColor(pruhyColorIndex);
		fcSetStripeColor(newColorPruhy);
		
		
		
		// The upper bound is exclusive, so kolaIndex runs from 0 to 4 and every kola array needs
		// at least five elements.
		kolaIndex = Random.Range(0,5);
		fcActiveKolaA();
		
		
		
		pNaraznikIndex = Random.Range(0,2);
		fcActivepNaraznik();
		
		zNaraznikIndex = Random.Range(0,2);
		fcActivezNaraznik();
		
		predKridlaIndex = Random.Range(0,2);
		fcActivezpredKridla();
		
		// Values 1 to 4 select kridla[0] to kridla[3].
		kridlaIndex = Random.Range(0,5);//0 disable
		fcActiveKridla();
		
		kapotyIndex = Random.Range(0,5);
		fcActiveKapoty();
		
		// kapotyPruhyIndex 0 to 2 combined with kapotyIndex up to 4 can reach element 9, so
		// kapotyPruhy needs ten entries.
		kapotyPruhyIndex = Random.Range(0,3);
		fcActiveKapotyPruhy();
		
		prahyIndex = Random.Range(0,2);
		fcActivePrahy();
		
		// Repeats the color restore from fcSetCarColor, because that call ran with the bumper
		// indexes in place before they were randomized.
		predNarazniky[pNaraznikIndex].transform.BroadcastMessage("fcOrigColor",SendMessageOptions.DontRequireReceiver);
		zadNarazniky[zNaraznikIndex].transform.BroadcastMessage("fcOrigColor",SendMessageOptions.DontRequireReceiver);
		
		
	}//fcSetUpRandomAIVisualTuning
	
	
	void setMenuCubeMap(Cubemap _cubeMap){
	
		// Has an effect only where the material's shader has a _Cube texture property.
		karoserie.renderer.material.SetTexture("_Cube",_cubeMap);
		
		chrom.renderer.material.SetTexture("_Cube",_cubeMap);
		
		foreach(Transform thisK in kapoty){
			thisK.gameObject.renderer.material.SetTexture("_Cube",_cubeMap);
		}
		foreach(Transform thisP in prahy){
			thisP.gameObject.renderer.material.SetTexture("_Cube",_cubeMap);
		}
		foreach(Transform thisK in kridla){
			thisK.gameObject.renderer.material.SetTexture("_Cube",_cubeMap);
		}
		
		foreach(Transform thisPN in predNarazniky){
			thisPN.gameObject.renderer.material.SetTexture("_Cube",_cubeMap);
		}
		foreach(Transform thisZN in zadNarazniky){
			thisZN.gameObject.renderer.material.SetTexture("_Cube",_cubeMap);
		}
		
		foreach(Transform thisKP in kapotyPruhy){
			thisKP.gameObject.renderer.material.SetTexture("_Cube",_cubeMap);
		}
		
	}//setMenuCubeMap
	
}//ingameTuningManager
