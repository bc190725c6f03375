using UnityEngine;

public class carPartRenderer : MonoBehaviour {

	public Color origColor;//original material color
	
	// Use this for initialization
	void Awake () {
	
		// Captures the material's color in Awake, before any tuning repaints it, so fcOrigColor
		// can restore it later.
		origColor = gameObject.renderer.material.color;
		
		
	}//Awake
	
	void Start () {
	
		
		
	}//Start
	
	// Update is called once per frame
	void Update () {
	
	}//Update
	
	/// <summary>
	/// Reached through BroadcastMessage from ingameTuningManager.
	/// </summary>
	void fcOrigColor(){
		
		gameObject.renderer.material.color = origColor;
		
	}//fcOrigColor
	
	void fcPartCarRenderer(bool _active){
		
		gameObject.renderer.enabled = _active;
		
	}//fcPartCarRenderer
	
}//carPartRenderer
