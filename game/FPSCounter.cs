/*
 * Measures frame rate in real time rather than scaled game time: each frame adds its elapsed
 * seconds and one frame to running totals. Once updateInterval seconds have passed, the totals
 * become one fps sample and reset.
 */
using System;
using UnityEngine;

[Serializable]
public class FPSCounter : MonoBehaviour {
	public float updateInterval = 1f;
	private float accum;
	private int frames;
	private float timeleft;
	/// <summary>
	/// GetFPS returns this starting value until the first interval completes.
	/// </summary>
	private float fps = 15f;
	private double lastSample;
	private int gotIntervals;
	public virtual void Start() 
	{
		timeleft = updateInterval;
		lastSample = Time.realtimeSinceStartup;
	}
	
	/// <summary>
	/// Counts frames until updateInterval of real time has passed, then turns them into one fps
	/// sample.
	/// </summary>
	public virtual void Update() 
	{
		double newSample = Time.realtimeSinceStartup;
		timeleft -= (float)(newSample - lastSample);
		accum += (float)(newSample - lastSample);
		lastSample = newSample;
		frames++;
		if (timeleft <= 0f) {
			fps = frames / accum;
			gotIntervals++;
			timeleft = updateInterval;
			accum = 0f;
			frames = 0;
		}
	}
	
	public virtual float GetFPS() 
	{
		return fps;
	}
	
	public virtual bool HasFPS() 
	{
		// Skips the first two samples, so this is true only after the third interval ends.
		return gotIntervals > 2;
	}
	
	public virtual void Main() 
	{
	}
}
