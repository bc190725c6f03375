/*
 * Plays music through one AudioSource, reached through the static pm. Only the first track set
 * fades in from silence.
 */
using UnityEngine;
using System.Collections;

public class playMusic : MonoBehaviour 
{
	public AudioSource musicSource;
	public static playMusic pm;
	public bool firstStart;
	public bool volumeUp;
	
	// Use this for initialization
	void Start () 
	{
		pm = this;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	public void fcSetMusicTrack(AudioClip _clip)
	{
		musicSource.clip = _clip;
		musicSource.Play();
		
		if(firstStart == false)
		{
			firstStart = true;
			StartCoroutine(fcIncreaseVolume(0f,1f,3f)); 
		}
	}	
	
	public void fcRadioOff()
	{
		musicSource.Stop();
	}	
	
	IEnumerator fcIncreaseVolume(float startPos, float endPos ,float time)
	{ 
		float i = 0.0f;
		// The volume rises by deltaTime/time each frame. For time 3 at 60 fps that is about 0.0056
		// per frame, reaching full volume after roughly 180 frames.
		float rate = 1.0f/time;
		while (i < 1.0f)
		{	
			i += Time.deltaTime * rate;		
			musicSource.volume = Mathf.Lerp(startPos, endPos, i);		
			yield return null;
		}
	}
}
