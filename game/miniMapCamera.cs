/*
 * Drives a second camera that draws a minimap in a screen corner and follows the car in slot 0 of
 * allCars. Awake puts the instance in the static mmc. Start first sizes and places the camera's
 * viewport, then makes one arrow marker per car and parents it to that car. Each Update copies
 * that car's yaw and position, raised by height, onto this transform.
 */
using UnityEngine;

public class miniMapCamera : MonoBehaviour
{
	// Public variables//
	public Transform[] allCars;
	public GameObject[] allMiniMapsArrows;
	public float height;
	public Vector3 rot;
	public Vector2 miniMapPosition;
	public Vector2 miniMapSize;
	public Camera mapCamera;
	public float mapBorderX;
	public float mapBorderY;
	public GameObject playerArrowPrefab;
	public GameObject AIArrowPrefab;
	
	public static miniMapCamera mmc;
	
	void Awake ()
	{
		mmc = this;
	}
	
	void Start ()
	{
		fcMiniMapSetup();
		
		fcObjectMiniMapSetup();	
	}
	
	void fcDisplayGUI (bool _active)
	{
		mapCamera.enabled = _active;
	}
	
	void Update ()
	{
		// Only the car's yaw is taken, and the camera keeps its own x and z angles, so the map
		// turns with the car without tilting.
		rot = allCars[0].rotation.eulerAngles;
		transform.rotation = Quaternion.Euler(transform.rotation.eulerAngles.x, rot.y, transform.rotation.eulerAngles.z);
	
		transform.position = new Vector3(allCars[0].position.x , allCars[0].position.y + height, allCars[0].position.z);
	}
	
	void fcMiniMapSetup ()
	{
		// Viewport values run from 0 to 1, and Lerp(0, 1, t) is t clamped to that range, so this
		// is 5 px as a share of the width: 0.005 at 1000 px wide.
		mapBorderX = Mathf.Lerp(0, 1, 5f / screenSizeAndDPI.ssd.screenWidth);
		mapBorderY = mapBorderX * screenSizeAndDPI.ssd.screenRatio;
		
		miniMapSize.x = Mathf.Lerp(0, 1, screenSizeAndDPI.ssd.guiW / screenSizeAndDPI.ssd.screenWidth);
		miniMapSize.x = miniMapSize.x * 2f * screenSizeAndDPI.ssd.sizeGUIRatio;
		miniMapSize.y = miniMapSize.x * screenSizeAndDPI.ssd.screenRatio * screenSizeAndDPI.ssd.sizeGUIRatio;
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			miniMapSize.x = Mathf.Lerp(0, 1, screenSizeAndDPI.ssd.guiW / screenSizeAndDPI.ssd.screenWidth);
			miniMapSize.x = miniMapSize.x * 2f * screenSizeAndDPI.ssd.sizeGUIRatio * 1.2f;
			miniMapSize.y = miniMapSize.x * screenSizeAndDPI.ssd.screenRatio * screenSizeAndDPI.ssd.sizeGUIRatio * 1.2f;
		}
		
		// Anchors the map to the top-right corner: with guiW 100, screenWidth 1000 and both ratios
		// 1, size x is 0.2 and x is 1 - 0.2 - 0.005 = 0.795. Below platform 10 the map is 1.2
		// times larger and moves to the bottom-right corner.
		miniMapPosition.x = 1 - (miniMapSize.x) - mapBorderX;
		miniMapPosition.y = 1 - (miniMapSize.y) - mapBorderY;
		
		if (runtimePlatform.fcGetPlatform() < 10)
		{
			miniMapPosition.x = 1 - (miniMapSize.x) - mapBorderX;
			miniMapPosition.y = mapBorderY;
		}
		
		mapCamera.rect = new Rect(miniMapPosition.x, miniMapPosition.y, miniMapSize.x, miniMapSize.y); 
	}
	
	void fcObjectMiniMapSetup ()
	{
		//Player//
		allMiniMapsArrows[0] = (Instantiate(playerArrowPrefab, allCars[0].position, allCars[0].rotation)) as GameObject;
		allMiniMapsArrows[0].transform.parent = allCars[0];
		
		// Slot 0 holds the player's arrow, so AI arrows start at 1, and allMiniMapsArrows must be
		// at least as long as allCars.
		for (int a = 1; a < allCars.Length; a++)
		{
			allMiniMapsArrows[a] = (Instantiate(AIArrowPrefab, allCars[a].position, allCars[a].rotation)) as GameObject;
			allMiniMapsArrows[a].transform.parent = allCars[a];
		}
		
		
	}
	
	void fcAssignCarsToMiniMap (Transform _target)
	{
		allMiniMapsArrows[0] = _target.gameObject;
	}
	
	public void fcSetCar (Transform _car)
	{
		// Later Updates follow the new car, but its arrow is not made again.
		allCars[0] = _car;
	}

}
