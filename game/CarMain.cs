using UnityEngine;

/// <summary>
/// The player car's controller. The touch buttons set tf, th, tr, sl and sr, and the nitro gauge
/// calls fcCarNitroOn; each Update turns them into motion of this car's transform. Below platform
/// 10, where the touch buttons switch themselves off, the same inputs come from the axes.
/// </summary>
public class CarMain : MonoBehaviour {
	
	public static CarMain cm;
	
	//inputs, 0 or 1
	public float tf;//forward
	public float th;//handbrake
	public float tr;//reverse
	public bool sl;//steer left
	public bool sr;//steer right
	public bool inBrake;
	
	public carTypeControl controlType;
	public bool nitroOn;
	public bool carStopped;
	
	public float speed;
	public float acceleration = 8f;
	public float topSpeed = 30f;
	public float nitroTopSpeed = 45f;
	public float reverseTopSpeed = 8f;
	public float brakeDeceleration = 25f;
	public float steerAngle = 60f;//degrees per second
	
	// Set in Awake so the buttons and the nitro gauge can use cm from their Start.
	void Awake () {
		cm = this;
	}//Awake
	
	void Start () {
		
		controlType = carTypeControl.Axis;
		if(runtimePlatform.fcGetPlatform() == (int)runtimePlatform.sPlatform.android){controlType = carTypeControl.Android;}
		else if(runtimePlatform.fcGetPlatform() > 9){controlType = carTypeControl.iOS;}
		
	}//Start
	
	void Update () {
		
		if(carStopped){
			// After the race the car only rolls to a stop.
			tf = 0; tr = 0; th = 1;
			sl = false; sr = false;
		}else if(controlType == carTypeControl.Axis){
			float vertical = Input.GetAxis("Vertical");
			float horizontal = Input.GetAxis("Horizontal");
			tf = vertical > 0 ? 1 : 0;
			tr = vertical < 0 ? 1 : 0;
			sl = horizontal < 0;
			sr = horizontal > 0;
		}
		
		inBrake = th == 1;
		
		if(tf == 1){
			speed = Mathf.MoveTowards(speed, nitroOn ? nitroTopSpeed : topSpeed, acceleration * Time.deltaTime);
		}else if(tr == 1){
			speed = Mathf.MoveTowards(speed, -reverseTopSpeed, acceleration * Time.deltaTime);
		}else{
			// Rolls out at half the acceleration.
			speed = Mathf.MoveTowards(speed, 0, acceleration / 2 * Time.deltaTime);
		}
		
		if(inBrake){
			speed = Mathf.MoveTowards(speed, 0, brakeDeceleration * Time.deltaTime);
		}
		
		// The car turns only while it moves, and the wheel turns the other way in reverse.
		if(speed != 0 && sl != sr){
			float steer = sr ? steerAngle : -steerAngle;
			if(speed < 0){steer = -steer;}
			transform.rotation = transform.rotation * Quaternion.Euler(0, steer * Time.deltaTime, 0);
		}
		
		transform.position = transform.position + transform.rotation * Vector3.forward * (speed * Time.deltaTime);
		
	}//Update
	
	public void fcCarNitroOn(bool _on){
		nitroOn = _on;
	}//fcCarNitroOn
	
	/// <summary>
	/// Sent by stopCarAfterRace.fcStopCar when the race ends.
	/// </summary>
	void fcStopPlayerCar(){
		carStopped = true;
		nitroOn = false;
	}//fcStopPlayerCar
	
}//CarMain
