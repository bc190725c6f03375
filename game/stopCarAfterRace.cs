/*
 * Handles a car's end of race, calling these methods by name through Unity messaging. It tells the
 * car root to stop, lengthens the player car's box collider forward, and forwards a cubemap to
 * every object under the root.
 */
using UnityEngine;

public class stopCarAfterRace : MonoBehaviour 
{
	public Transform carRoot;
	public BoxCollider carCollider;
	
	public Vector3 carColliderSizeZ;
	public Vector3 carColliderCenterZ;	
	
	public bool ifPlayerCar;
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	void fcStopCar()
	{
		carRoot.transform.SendMessage("fcStopPlayerCar");
		
		if(ifPlayerCar)
		{
			carCollider = gameObject.GetComponent<BoxCollider>();	
			
			carColliderSizeZ = carCollider.size;
			// Adding 2 to the size and 1 to the centre moves only the front face. A box of length
			// 4 centred at 0, spanning -2 to 2, becomes length 6 centred at 1, spanning -2 to 4.
			carColliderSizeZ = new Vector3(carColliderSizeZ.x, carColliderSizeZ.y, carColliderSizeZ.z +2);
			carCollider.size = carColliderSizeZ;
			
			carColliderCenterZ = carCollider.center;
			carColliderCenterZ = new Vector3(carColliderCenterZ.x, carColliderCenterZ.y, carColliderCenterZ.z +1);
			carCollider.center = carColliderCenterZ;					
		}
	}
	
	
	
	void fcSetCubeMap(Cubemap _cubemap)
	{
		// Broadcast reaches the root and all of its descendants, so every renderer script under
		// the car can receive the cubemap.
		carRoot.transform.BroadcastMessage("setMenuCubeMap", _cubemap);
	}
	
	void fcIfPlayerCar(bool _player)
	{
		ifPlayerCar = _player;
	}	
	
}
