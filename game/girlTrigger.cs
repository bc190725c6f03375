using UnityEngine;

public class girlTrigger : MonoBehaviour {
	
	public GameObject destroyObject;
	
	// Use this for initialization
	void Start () {
	
		
		
	}//Start
	
	// Update is called once per frame
	void Update () {
	
	}//Update
	
	/// <summary>
	/// Removes destroyObject the first time a Player-tagged collider enters.
	/// </summary>
	void OnTriggerEnter(Collider other){
		
		if(other.gameObject.CompareTag("Player")){
			Destroy(destroyObject);
		}
	}//OnTriggerEnter	
	
}//girlTrigger
