/*
 * Sizes and lays out subtitle text. Start records the longer screen side and the DPI, picks a font
 * size, and publishes the instance in the static sm. alignText estimates text width from the font
 * size and the character count; when the text is too wide, it runs fcNewLine to wrap it into at
 * most three lines. fcShowGameSaveText shows a message for three seconds, and setControll moves
 * the subtitle vertically.
 */
using System;
using UnityEngine;

[Serializable]
public class subtitlesManager : MonoBehaviour {
	public GUIText textGUI;
	public GUIText gameSaveInfo;
	[NonSerialized]
	public static subtitlesManager sm;
	public int screenWidth;
	public int screenHeight;
	public int screenDPI = 100;
	public int newFontSize = 20;
	public string fisrtString;
	public string string1;
	public string string2;
	public string string3;
	public string stringAfterSpace;
	public float leghtTextPixel;
	public int spaces;
	public int playtformType;
	public int n;
	public int i;
	public int k;
	public virtual void Start() 
	{
		sm = this;
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		// Portrait screens use their height, so the width limit is always based on the longer
		// side.
		if (screenHeight > screenWidth) screenWidth = screenHeight;
		screenDPI = (int)Screen.dpi;
		// Screen.dpi is 0 when the platform cannot report it; 100 is assumed then, or 200 on
		// WP8Player.
		if (screenDPI == 0) {
			screenDPI = 100;
			if (Application.platform == RuntimePlatform.WP8Player) screenDPI = 200;
		}
		setFontSizeOnDPI();
	}
	
	public virtual void Update() 
	{
	}
	
	public virtual void setFontSizeOnDPI() 
	{
		// Worked cases: DPI 150 gives 20, or 15 on a screen 480 pixels or narrower; DPI 250 or 350
		// gives 25; DPI below 100 or from 400 up gives 20.
		if (screenDPI >= 100 && screenDPI < 200) {
			newFontSize = 20;
			if (screenWidth <= 480) newFontSize = 15;
		} else if (screenDPI >= 200 && screenDPI < 300) newFontSize = 25; else if (screenDPI >= 300 && screenDPI < 400) newFontSize = 25; else newFontSize = 20;
		textGUI.fontSize = newFontSize;
		gameSaveInfo.fontSize = newFontSize;
	}
	
	public virtual void alignText(string _text) 
	{
		fisrtString = string.Empty;
		string1 = string.Empty;
		string2 = string.Empty;
		string3 = string.Empty;
		fisrtString = _text;
		// Example: font size 20 with 30 characters gives about 221.5 pixels, well inside the
		// 1024-pixel limit of a 1280-wide screen. The limit uses integer division, so 1366 gives
		// 1366 - 136 * 2 = 1094.
		leghtTextPixel = newFontSize / 2.7083f * fisrtString.Length;
		if (leghtTextPixel <= screenWidth - screenWidth / 10 * 2) {
			textGUI.text = string.Empty;
			textGUI.text = fisrtString;
		} else {
			// fcNewLine keeps its counters in these fields, so they are reset here to clear values
			// left by the previous wrap.
			spaces = 0;
			n = 0;
			i = 0;
			k = 0;
			StartCoroutine_Auto(fcNewLine());
		}
	}
	
	/// <summary>
	/// Breaks fisrtString at spaces into string1 to string3, each within the same 80% width
	/// estimate as alignText; the third line takes whatever is left.
	/// </summary>
	public virtual System.Collections.IEnumerator fcNewLine() 
	{
		string[] words = fisrtString.Split(' ');
		string[] lines = new string[] { string.Empty, string.Empty, string.Empty };
		for (i = 0; i < words.Length; i++) {
			stringAfterSpace = lines[n].Length == 0 ? words[i] : lines[n] + " " + words[i];
			// A word moves to the next line only when the current line already has text, so an
			// overlong single word stays where it is. From the third line on, every remaining word
			// is appended regardless of width.
			if (n < 2 && lines[n].Length > 0 && newFontSize / 2.7083f * stringAfterSpace.Length > screenWidth - screenWidth / 10 * 2) {
				n++;
				spaces++;
				stringAfterSpace = words[i];
			}
			lines[n] = stringAfterSpace;
		}
		string1 = lines[0];
		string2 = lines[1];
		string3 = lines[2];
		textGUI.text = string1;
		if (string2.Length > 0) textGUI.text = textGUI.text + "\n" + string2;
		if (string3.Length > 0) textGUI.text = textGUI.text + "\n" + string3;
		yield return null;
	}
	
	public virtual System.Collections.IEnumerator fcShowGameSaveText(string _text) 
	{
		gameSaveInfo.text = _text;
		// WaitForSeconds counts scaled time, so the message lasts longer when Time.timeScale is
		// below 1 and never clears while it is 0.
		yield return new WaitForSeconds(3f);
		gameSaveInfo.text = " ";
	}
	
	public virtual void setControll(int _type) 
	{
		playtformType = _type;
		// Type 0 places the subtitle low, at local y 0.25; any other type places it at 0.65.
		if (playtformType == 0) {
			Vector3 bottomPosition = textGUI.gameObject.transform.localPosition;
			bottomPosition.y = 0.25f;
			textGUI.gameObject.transform.localPosition = bottomPosition;
		} else {
			Vector3 topPosition = textGUI.gameObject.transform.localPosition;
			topPosition.y = 0.65f;
			textGUI.gameObject.transform.localPosition = topPosition;
		}
	}
	
	public virtual void Main() 
	{
	}
}
