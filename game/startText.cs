using UnityEngine;

public class startText : MonoBehaviour {
	public GUIText startT;
	public GUIText startTBack;
	public Vector2 startTOffsetBack;
	// Use this for initialization
	void Start () {
		
		startT.fontSize = screenSizeAndDPI.ssd.fSize*2;
		
		
		// The back copy sits one pixel right of and one pixel below the main text.
		startTOffsetBack.x = 1;
		startTOffsetBack.y = -1;
		startTBack.pixelOffset = startTOffsetBack;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
