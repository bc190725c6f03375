using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Race flow on the finish line: races the car chosen in the menu, starts the race, counts each
/// car's laps as it passes the trigger, shows the player's lap and position, and ends the race
/// when the player's car finishes its last lap. The race scene sets the public fields.
/// </summary>
public class raceManager : MonoBehaviour {
	
	public Transform[] playerCars;//same objects and names as the menu's carList
	public GameObject HUD;
	public GameObject nitroGauge;
	public GameObject startGirl;
	public miniMapCamera miniMap;
	public playerSpeed playerLabels;
	public int laps = 1;
	
	public int carIndex;
	public Transform playerCar;
	public int carsFinished;
	public bool raceEnded;
	
	Dictionary<GameObject, int> carLaps = new Dictionary<GameObject, int>();
	
	// A win on a track not won before unlocks one more car and one more of each part.
	static readonly string[] partUnlockKeys = {"kolaUnlockedIndexData", "pNaraznikUnlockedIndexData", "zNaraznikUnlockedIndexData", "prahyUnlockedIndexData", "pKridloUnlockedIndexData", "zKridloUnlockedIndexData", "kapotaUnlockedIndexData", "pruhyUnlockedIndexData"};
	
	// The minimap gets the car here, before its Start places the arrows.
	void Awake () {
		
		carIndex = PlayerPrefs.GetInt("carIndexIngameTrackData", 0);
		
		for(int i = 0; i < playerCars.Length; i++){
			playerCars[i].gameObject.SetActive(i == carIndex);
		}
		
		playerCar = playerCars[carIndex];
		miniMap.fcSetCar(playerCar);
		
	}//Awake
	
	void Start () {
		
		HUD.BroadcastMessage("fcDisplayGUI", true, SendMessageOptions.DontRequireReceiver);
		HUD.BroadcastMessage("fcSStartStarted", true, SendMessageOptions.DontRequireReceiver);
		startGirl.SendMessage("girlStartAnimation");
		fcSetLapAndPosition();
		
	}//Start
	
	/// <summary>
	/// The player's lap as lap/laps, never above laps, and the position in the HUD's labels.
	/// </summary>
	void fcSetLapAndPosition(){
		
		int done = 0;
		carLaps.TryGetValue(playerCar.gameObject, out done);
		playerLabels.pLap.text = Mathf.Min(done + 1, laps) + "/" + laps;
		playerLabels.pLapBack.text = playerLabels.pLap.text;
		playerLabels.pPosition.text = (1 + carsFinished).ToString();
		playerLabels.pPositionBack.text = playerLabels.pPosition.text;
		
	}//fcSetLapAndPosition
	
	/// <summary>
	/// Each pass over the line completes a lap of the car that passed.
	/// </summary>
	void OnTriggerEnter(Collider other){
		
		if(raceEnded){return;}
		
		GameObject car = other.gameObject;
		int done = 0;
		carLaps.TryGetValue(car, out done);
		done++;
		carLaps[car] = done;
		
		if(car.CompareTag("Player")){fcSetLapAndPosition();}
		
		if(done != laps){return;}
		
		if(car.CompareTag("Player")){
			fcEndRace();
		}else{
			carsFinished++;
		}
		
	}//OnTriggerEnter
	
	void fcEndRace(){
		
		raceEnded = true;
		
		HUD.BroadcastMessage("fcDisplayGUI", false, SendMessageOptions.DontRequireReceiver);
		nitroGauge.SendMessage("fcSStartStarted", false);
		playerCar.SendMessage("fcStopCar");
		
		ingameMenu.im.playerPos = 1 + carsFinished;
		ingameMenu.im.fcEndScreen();
		
		// A win marks this track's poster completed and unlocks the next track; the first win
		// here also unlocks the next car and parts, whose tuning icons then light up.
		if(ingameMenu.im.playerPos == 1){
			if(PlayerPrefs.GetInt("wasWonData " + Application.loadedLevel, 0) == 0){
				PlayerPrefs.SetInt("carUnlockedIndexData", PlayerPrefs.GetInt("carUnlockedIndexData", 0) + 1);
				foreach(string key in partUnlockKeys){
					PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + 1);
					PlayerPrefs.SetInt(key + "MenuInfo", 1);
				}
			}
			PlayerPrefs.SetInt("wasWonData " + Application.loadedLevel, 1);
			
			if(PlayerPrefs.GetInt("levelUnlockedIndexData", 0) < Application.loadedLevel - 1){
				PlayerPrefs.SetInt("levelUnlockedIndexData", Application.loadedLevel - 1);
			}
			
			textReader.tr.fcGetGameSaveInfo();
		}
		
	}//fcEndRace
	
}//raceManager
