// Stand-in for the engine's application, screen, time, input, saved preferences and immediate GUI
// (UnityEngine). The host sets the screen and platform and feeds the input; the GUI records what
// each OnGUI pass draws and presses the button under the host's click point.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, OSXDashboardPlayer, WindowsWebPlayer, WindowsEditor,
		IPhonePlayer, Android, NaCl, FlashPlayer, LinuxPlayer, MetroPlayerX86, MetroPlayerX64, WP8Player, BB10Player,
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; internal set; }
		public static int loadedLevel { get; internal set; }
		public static int levelCount { get; internal set; }

		// The level is built at the end of the frame.
		public static void LoadLevel(int index) { Engine.RequestLevel(index); }

		// Progress climbs to 0.9 and waits there until allowSceneActivation is true.
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestLevelAsync(index); }

		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width { get; internal set; }
		public static int height { get; internal set; }
		public static float dpi { get; internal set; }
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.time; } }
		public static float realtimeSinceStartup { get { return (float)Engine.realtime; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>
	/// What the game reads each frame comes from what the host fed before that frame: a touch
	/// begins, stays while held and ends in the frame after its release.
	/// </summary>
	public static class Input
	{
		static List<Touch> fedTouches = new List<Touch>();
		static int fingers;
		static Touch[] touches = new Touch[0];
		static HashSet<string> fedKeys = new HashSet<string>();
		static HashSet<string> keysDown = new HashSet<string>();
		static HashSet<string> heldButtons = new HashSet<string>();
		static HashSet<string> buttonsNow = new HashSet<string>();
		static HashSet<string> buttonsBefore = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		/// <summary>
		/// Keys, buttons and axes the host never fed read as up or 0 here, whereas Unity throws for
		/// a name not defined in its input settings.
		/// </summary>
		public static bool GetKeyDown(string name) { return keysDown.Contains(name); }
		public static bool GetButton(string buttonName) { return buttonsNow.Contains(buttonName); }
		public static bool GetButtonDown(string buttonName) { return buttonsNow.Contains(buttonName) && !buttonsBefore.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return !buttonsNow.Contains(buttonName) && buttonsBefore.Contains(buttonName); }
		/// <summary>
		/// This returns the fed value as set, with none of the gravity and sensitivity smoothing
		/// that Unity can apply to an axis.
		/// </summary>
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }

		// Fed by the host.
		public static void PressKey(string name) { fedKeys.Add(name); }
		public static void HoldButton(string buttonName, bool held) { if (held) heldButtons.Add(buttonName); else heldButtons.Remove(buttonName); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
		public static int TouchDown(float x, float y)
		{
			fedTouches.Add(new Touch { fingerId = ++fingers, position = new Vector2(x, y), phase = TouchPhase.Began });
			return fingers;
		}
		// Slides every held finger to x, y.
		public static void TouchMove(float x, float y)
		{
			for (int i = 0; i < fedTouches.Count; i++) fedTouches[i] = new Touch { fingerId = fedTouches[i].fingerId, position = new Vector2(x, y), phase = TouchPhase.Moved };
		}
		public static void TouchUp() { TouchUp(0); }
		// Lifts one finger, or every finger for 0.
		public static void TouchUp(int fingerId)
		{
			for (int i = 0; i < fedTouches.Count; i++)
				if (fingerId == 0 || fedTouches[i].fingerId == fingerId) fedTouches[i] = new Touch { fingerId = fedTouches[i].fingerId, position = fedTouches[i].position, phase = TouchPhase.Ended };
		}

		internal static void Reset()
		{
			fedTouches.Clear();
			touches = new Touch[0];
			fedKeys.Clear();
			keysDown.Clear();
			heldButtons.Clear();
			buttonsNow.Clear();
			buttonsBefore.Clear();
			axes.Clear();
		}

		internal static void BeginFrame()
		{
			touches = fedTouches.ToArray();
			keysDown = fedKeys;
			fedKeys = new HashSet<string>();
			buttonsNow = new HashSet<string>(heldButtons);
		}

		internal static void EndFrame()
		{
			fedTouches.RemoveAll(t => t.phase == TouchPhase.Ended);
			for (int i = 0; i < fedTouches.Count; i++) fedTouches[i] = new Touch { fingerId = fedTouches[i].fingerId, position = fedTouches[i].position, phase = TouchPhase.Stationary };
			buttonsBefore = buttonsNow;
		}
	}

	/// <summary>
	/// Saved values by key with the engine's defaults, written through to the host's file as lines
	/// of key, type and value, so the next launch sees them.
	/// </summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object>();
		static string file;

		internal static void Open(string path)
		{
			file = path;
			values = new Dictionary<string, object>();
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] parts = line.Split('\t');
				if (parts.Length != 3) continue;
				string key = Unescape(parts[0]), value = Unescape(parts[2]);
				if (parts[1] == "int") values[key] = int.Parse(value, CultureInfo.InvariantCulture);
				else if (parts[1] == "float") values[key] = float.Parse(value, CultureInfo.InvariantCulture);
				else values[key] = value;
			}
		}

		public static IDictionary<string, object> All { get { return new SortedDictionary<string, object>(values, System.StringComparer.Ordinal); } }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, string.Empty); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }

		static void Set(string key, object value)
		{
			values[key] = value;
			// Each Set rewrites the whole file at once, whereas Unity keeps changes in memory
			// until Save or a normal quit.
			if (file == null) return;
			StringBuilder text = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in values)
			{
				string type = pair.Value is int ? "int" : pair.Value is float ? "float" : "string";
				string written = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture) : System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				text.Append(Escape(pair.Key)).Append('\t').Append(type).Append('\t').Append(Escape(written)).Append('\n');
			}
			File.WriteAllText(file, text.ToString());
		}

		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n"); }

		static string Unescape(string s)
		{
			StringBuilder text = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { text.Append(s[i]); continue; }
				char next = s[++i];
				text.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next);
			}
			return text.ToString();
		}
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();

		public static bool Button(Rect position, string text) { return Draw("button", position, text); }
		public static bool Button(Rect position, Texture image) { return Draw("button", position, image == null ? null : image.name); }
		public static void Label(Rect position, string text) { Draw("label", position, text); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { Draw("texture", position, image == null ? null : image.name); }

		// A button is pressed in the pass where the click point lies in its rect; the click is then used up.
		internal static bool Draw(string kind, Rect position, string text)
		{
			Engine.drawing.Add(new Drawn { kind = kind, rect = position, text = text });
			if (kind != "button" || Engine.clickPoint == null || !position.Contains(Engine.clickPoint.Value)) return false;
			Engine.clickPoint = null;
			return true;
		}
	}

	public static class GUILayout
	{
		public static void Label(string text) { GUI.Draw("label", new Rect(), text); }
		/// <summary>
		/// This returns the value it was given, so the slider never moves. In Unity, dragging the
		/// slider returns a new value.
		/// </summary>
		public static float HorizontalSlider(float value, float leftValue, float rightValue) { GUI.Draw("slider", new Rect(), value.ToString(CultureInfo.InvariantCulture)); return value; }
	}
}
