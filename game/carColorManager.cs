using UnityEngine;

public class carColorManager : MonoBehaviour {
	
	public Color[] carColors;
	
	public Color selectedColor;
	
	public static carColorManager ccm;
	
	// Use this for initialization
	void Awake () {
		// Set in Awake so other scripts can use ccm from their Start.
		ccm = this;
	}//Awake
	
	void Start () {
	
		
	}//Start
	
	// Update is called once per frame
	void Update () {
		
	}//Update
	
	
	/// <summary>
	/// _index must lie inside carColors or this throws; the last result is also kept in
	/// selectedColor.
	/// </summary>
	public Color getCarColor(int _index){
		
		selectedColor = carColors[_index];
		
		return selectedColor;
		
	}//getCarColor
	
}//carColorManager
