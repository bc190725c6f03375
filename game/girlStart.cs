/*
 * Plays an idle clip at start and a start clip when girlStartAnimation runs. It then destroys its
 * object when a Player-tagged collider leaves its trigger, or, from two seconds after that call,
 * when it becomes invisible to every camera.
 */
using UnityEngine;
using System.Collections;

public class girlStart : MonoBehaviour {

	public Animation animat;
	public AnimationClip idleAnimation;
	public AnimationClip startAnimation;
	
	public bool canDestroy;
	
	public SkinnedMeshRenderer girlBody;
	public Texture2D girlEyeOpen;
	public Texture2D girlEyeClosed;
	
	// Use this for initialization
	void Start () {
	
		
		
		animat.Play(idleAnimation.name);
		
	}//Start
	
	// Update is called once per frame
	void Update () {
	
	}//Update
	
	void girlStartAnimation(){
		
		animat.Play(startAnimation.name);
		
		StartCoroutine("fcCanDestroy");
		
	}//girlStartAnimation
	
	IEnumerator fcCanDestroy(){
		yield return new WaitForSeconds(2f);
		
		canDestroy = true;
		
	}//fcCanDestroy
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.CompareTag("Player")){
			Destroy(gameObject);
		}
	}//OnTriggerExit
	
	void OnBecameInvisible(){
		// canDestroy stays false until fcCanDestroy finishes, so leaving the screen before then
		// keeps the object.
		if(canDestroy){
			Destroy(gameObject);
		}
	}//OnBecameInvisible
}//girlStart
