using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the engine's part for the game: launches it from its first scene on the engine stand-in,
/// carries out typed commands (frames, clicks, keys, buttons, axes, touches, messages) and tells
/// what the screen shows.
/// </summary>
public static class Host
{
	public static void Launch(int width, int height, float dpi, RuntimePlatform platform, string prefsFile, string resourcesFolder)
	{
		Engine.Configure(width, height, dpi, platform, prefsFile, resourcesFolder, Levels.Count);
		Engine.BuildLevel = level =>
		{
			Engine.Output("level " + level + " loaded: " + Levels.Name(level));
			Levels.Build(level);
		};
		Engine.LoadLevel(0);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count && !Engine.QuitRequested; i++) Engine.Frame();
	}

	/// <summary>
	/// Clicks the middle of the occurrence-th button drawn last frame with this text or texture name,
	/// and runs one more frame so that what is drawn shows the result.
	/// </summary>
	public static bool Click(string text, int occurrence)
	{
		int seen = 0;
		foreach (Drawn drawn in Engine.LastDrawn)
		{
			if (drawn.kind != "button" || !string.Equals(drawn.text, text, StringComparison.OrdinalIgnoreCase) || ++seen < occurrence) continue;
			Engine.Click(drawn.rect.x + drawn.rect.width / 2, drawn.rect.y + drawn.rect.height / 2);
			Frames(2);
			return true;
		}
		return false;
	}

	/// <summary>A finger down for one frame and up the next, at screen pixels from the bottom left; held fingers stay.</summary>
	public static void Tap(float x, float y)
	{
		int finger = Input.TouchDown(x, y);
		Frames(1);
		Input.TouchUp(finger);
		Frames(1);
	}

	/// <summary>The scene, what OnGUI drew last frame, the GUITexts and 3D texts with text, the GUITextures, the fog and volume, the cars with their shown parts, the playing sounds, the lights and the cameras (the minimap's follows the car).</summary>
	public static List<string> Describe()
	{
		List<string> lines = new List<string>();
		lines.Add("scene " + Application.loadedLevel + ": " + Levels.Name(Application.loadedLevel) + ", fog " + (RenderSettings.fog ? "on" : "off") + ", volume " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
		foreach (Drawn drawn in Engine.LastDrawn) lines.Add(drawn.kind + " \"" + drawn.text + "\" at " + drawn.rect);
		foreach (GameObject go in Engine.Objects)
		{
			if (!go.activeInHierarchy) continue;
			GUIText text = go.GetComponent<GUIText>();
			if (text != null && text.enabled && text.text.Length > 0)
				lines.Add("guitext " + go.name + " \"" + text.text.Replace("\n", "\\n") + "\" at " + text.pixelOffset + " size " + text.fontSize);
			TextMesh mesh = go.GetComponent<TextMesh>();
			if (mesh != null && mesh.text.Length > 0) lines.Add("3d text " + go.name + " \"" + mesh.text + "\"");
			GUITexture image = go.GetComponent<GUITexture>();
			if (image != null && image.enabled)
				lines.Add("guitexture " + go.name + " \"" + (image.texture == null ? "" : image.texture.name) + "\" at " + image.pixelInset);
			ingameTuningManager car = go.GetComponent<ingameTuningManager>();
			if (car != null) lines.Add("car " + go.name + " at " + go.transform.position + " body " + car.karoserie.renderer.material.color + " stripes " + car.kapotyPruhy[0].renderer.material.color + " shows " + Shown(go));
			AudioSource sound = go.GetComponent<AudioSource>();
			if (sound != null && sound.isPlaying) lines.Add("audio " + go.name + " plays " + sound.clip.name);
			Light light = go.GetComponent<Light>();
			if (light != null && light.enabled) lines.Add("light " + go.name + " shadow strength " + light.shadowStrength);
			Camera camera = go.GetComponent<Camera>();
			if (camera != null && camera.enabled) lines.Add("camera " + go.name + " at " + go.transform.position + " rect " + camera.rect + " fov " + camera.fieldOfView.ToString(CultureInfo.InvariantCulture));
		}
		return lines;
	}

	/// <summary>Carries out one typed command; false once the game has quit.</summary>
	public static bool Execute(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0 || words[0].StartsWith("#")) return true;
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
		case "frames": Frames(int.Parse(words[1], CultureInfo.InvariantCulture)); break;
		case "seconds": Frames((int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) / Engine.FrameStep)); break;
		case "screen": foreach (string shown in Describe()) Engine.Output(shown); break;
		case "click":
			int occurrence = 1;
			if (words.Length > 2 && words[1].StartsWith("#"))
			{
				occurrence = int.Parse(words[1].Substring(1), CultureInfo.InvariantCulture);
				rest = rest.Substring(words[1].Length).Trim();
			}
			if (!Click(rest, occurrence)) Engine.Output("no button \"" + rest + "\" on screen");
			break;
		case "key": Input.PressKey(rest); Frames(1); break;
		case "hold": Input.HoldButton(rest, true); Frames(1); break;
		case "release": Input.HoldButton(rest, false); Frames(1); break;
		case "axis": Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
		case "tap": Tap(Number(words[1]), Number(words[2])); break;
		case "touch": Input.TouchDown(Number(words[1]), Number(words[2])); Frames(1); break;
		case "move": Input.TouchMove(Number(words[1]), Number(words[2])); Frames(1); break;
		case "untouch": Input.TouchUp(); Frames(1); break;
		case "send":
			GameObject target = Engine.Find(words[1]);
			if (target == null) Engine.Output("no object " + words[1]);
			else target.SendMessage(words[2], words.Length > 3 ? string.Join(" ", words, 3, words.Length - 3) : null);
			break;
		case "prefs":
			foreach (KeyValuePair<string, object> pair in PlayerPrefs.All)
				Engine.Output(pair.Key + " = " + Convert.ToString(pair.Value, CultureInfo.InvariantCulture));
			break;
		case "quit": return false;
		default: Engine.Output("unknown command: " + words[0]); break;
		}
		if (Engine.QuitRequested) Engine.Output("the game quit");
		return !Engine.QuitRequested;
	}

	// The car's parts whose renderers are on.
	static string Shown(GameObject car)
	{
		List<string> names = new List<string>();
		foreach (Renderer part in car.GetComponentsInChildren<Renderer>())
			if (part.enabled) names.Add(part.name);
		return string.Join(" ", names);
	}

	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }
}
