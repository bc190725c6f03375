/*
 * Scales the lap text's font from screenSizeAndDPI on Start, so size 20 with ratio 1.5 gives 30.
 * clearText empties the text after 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class lapInfo : MonoBehaviour {
	
	public GUIText lapInfoT ; 
	public int fSize;
	
	
	void Start () {
		fSize=screenSizeAndDPI.ssd.fSize;
		fSize=Mathf.RoundToInt(fSize*screenSizeAndDPI.ssd.sizeGUIRatio);
		lapInfoT.fontSize=fSize;
	}
	
		IEnumerator clearText() {
		yield return new WaitForSeconds(0.1f);
		lapInfoT.text=string.Empty;
		}
	
	
	void Update () {
	
	}
	
}
