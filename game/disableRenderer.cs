using UnityEngine;

public class disableRenderer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// Only the mesh is hidden; the object and its colliders stay active.
		gameObject.renderer.enabled = false;
		
	}//Start
	
	// Update is called once per frame
	void Update () {
	
	}//Update
}
