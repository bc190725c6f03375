// Stand-in for the engine's runtime (UnityEngine), not part of the engine's API: the scene's frame
// loop, coroutines, invokes, messages, trigger overlaps and level loads, and the entry points the
// host program uses to set the screen, feed input, run frames and read what was drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitingFor;
		internal int waitFrame;
		internal double waitUntil;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class AsyncOperation
	{
		internal int level;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
	}

	// One thing an OnGUI pass drew: kind is button, label or texture; text is the text or texture name.
	public sealed class Drawn
	{
		public string kind;
		public Rect rect;
		public string text;
	}

	public static class Engine
	{
		public const float FrameStep = 1f / 60f;

		// Where print and error lines go; the host prints them, tests may collect them.
		public static Action<string> Output = Console.WriteLine;
		// Builds a level's objects; called when a level is loaded.
		public static Action<int> BuildLevel;
		public static bool QuitRequested;
		public static List<Drawn> LastDrawn = new List<Drawn>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Object> toDestroy = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static HashSet<(Collider, Collider)> overlaps = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static bool building;
		static int pendingLevel = -1;
		internal static int frameCount;
		internal static double time;
		internal static double realtime;
		internal static Vector2? clickPoint;
		internal static List<Drawn> drawing = new List<Drawn>();

		sealed class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double next;
			public float rate;
		}

		/// <summary>
		/// Sets the screen, platform, saved-preferences file, Resources folder and level count, and
		/// clears everything left from an earlier run.
		/// </summary>
		public static void Configure(int width, int height, float dpi, RuntimePlatform platform, string prefsFile, string resourcesFolder, int levelCount)
		{
			Screen.width = width;
			Screen.height = height;
			Screen.dpi = dpi;
			Application.platform = platform;
			Application.levelCount = levelCount;
			Resources.folder = resourcesFolder;
			PlayerPrefs.Open(prefsFile);
			Clear();
			frameCount = 0;
			time = 0;
			realtime = 0;
			Time.timeScale = 1f;
			AudioListener.volume = 1f;
			AudioListener.pause = false;
			Input.Reset();
			QuitRequested = false;
			pendingLevel = -1;
			LastDrawn = new List<Drawn>();
		}

		static void Clear()
		{
			foreach (GameObject go in objects.ToArray()) MarkDestroyed(go);
			objects.Clear();
			toDestroy.Clear();
			coroutines.Clear();
			invokes.Clear();
			loads.Clear();
			overlaps.Clear();
		}

		/// <summary>Tears the scene down, builds the level's objects and wakes them.</summary>
		public static void LoadLevel(int level)
		{
			Clear();
			Application.loadedLevel = level;
			building = true;
			try { BuildLevel(level); }
			finally { building = false; }
			foreach (GameObject go in objects.ToArray()) Awaken(go);
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in objects) if (go.name == name) return go;
			return null;
		}

		public static IEnumerable<GameObject> Objects { get { return objects.ToArray(); } }

		public static void Click(float x, float y) { clickPoint = new Vector2(x, y); }

		/// <summary>Runs one frame: Start, triggers, Update, coroutines and invokes, LateUpdate, OnGUI.</summary>
		public static void Frame()
		{
			frameCount++;
			Time.deltaTime = FrameStep * Time.timeScale;
			time += Time.deltaTime;
			realtime += FrameStep;
			Input.BeginFrame();

			foreach (MonoBehaviour b in Behaviours())
			{
				if (b.started || !Runs(b)) continue;
				b.started = true;
				Message(b, "Start", null);
			}
			Triggers();
			Each("Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done) continue;
				if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); }
				else if (Ready(c)) Step(c);
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner.destroyed || !invokes.Contains(i)) { invokes.Remove(i); continue; }
				if (time + 1e-9 < i.next) continue;
				if (i.rate > 0f) i.next += i.rate; else invokes.Remove(i);
				Call(i.owner, i.method, null);
			}
			Each("LateUpdate");

			drawing = new List<Drawn>();
			Each("OnGUI");
			LastDrawn = drawing;
			clickPoint = null;

			Input.EndFrame();
			foreach (AsyncOperation load in loads.ToArray())
			{
				load.progress = Math.Min(load.progress + 0.05f, 0.9f);
				if (load.progress < 0.9f || !load.allowSceneActivation) continue;
				load.progress = 1f;
				load.isDone = true;
				loads.Remove(load);
				pendingLevel = load.level;
			}
			foreach (Object obj in toDestroy.ToArray()) DestroyNow(obj);
			toDestroy.Clear();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel(level);
			}
		}

		internal static void RequestLevel(int level) { pendingLevel = level; }

		internal static AsyncOperation RequestLevelAsync(int level)
		{
			AsyncOperation load = new AsyncOperation();
			load.level = level;
			loads.Add(load);
			return load;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is MonoBehaviour) all.Add((MonoBehaviour)c);
			return all;
		}

		static bool Runs(MonoBehaviour b) { return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy; }

		static void Each(string message)
		{
			foreach (MonoBehaviour b in Behaviours()) if (b.started && Runs(b)) Call(b, message, null);
		}

		/// <summary>Awake on every behaviour of an active object (and its children) not yet awake.</summary>
		internal static void Awaken(GameObject go)
		{
			if (building || go.destroyed || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || b.awoken) continue;
				b.awoken = true;
				Call(b, "Awake", null);
			}
			foreach (Transform child in go.transform.children.ToArray()) Awaken(child.gameObject);
		}

		static MethodInfo Method(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
			methods[(type, name)] = found;
			return found;
		}

		internal static bool Has(MonoBehaviour b, string name) { return Method(b.GetType(), name) != null; }

		/// <summary>
		/// Calls a method by name, public or private, with an argument where it takes one; an
		/// IEnumerator it returns is handed back. An exception becomes an error line, as in the engine.
		/// </summary>
		internal static object Call(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Method(b.GetType(), name);
			if (m == null) return null;
			object[] args = null;
			ParameterInfo[] parameters = m.GetParameters();
			if (parameters.Length == 1)
			{
				Type type = parameters[0].ParameterType;
				if (value is string && type != typeof(string)) value = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
				if (value == null && type.IsValueType) value = Activator.CreateInstance(type);
				args = new object[] { value };
			}
			try
			{
				return m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Error(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " in " + b.GetType().Name + "." + name + "\n" + e.InnerException.StackTrace);
				return null;
			}
		}

		/// <summary>SendMessage to every behaviour on an active object; false when none has the method.</summary>
		internal static bool Send(GameObject go, string name, object value)
		{
			if (go.destroyed || !go.activeInHierarchy) return false;
			bool received = false;
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b == null || !Has(b, name)) continue;
				received = true;
				Message(b, name, value);
			}
			return received;
		}

		// A message that returns an IEnumerator runs as a coroutine, as Start may.
		static void Message(MonoBehaviour b, string name, object value)
		{
			IEnumerator routine = Call(b, name, value) as IEnumerator;
			if (routine != null) StartCoroutine(b, routine);
		}

		internal static void Error(string message) { Output("error: " + message); }

		// Runs at once up to the first yield, as the engine does.
		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.owner = owner;
			c.routine = routine;
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e)
			{
				Error(e.GetType().Name + ": " + e.Message + " in a coroutine of " + c.owner.GetType().Name + "\n" + e.StackTrace);
				more = false;
			}
			if (!more)
			{
				c.done = true;
				coroutines.Remove(c);
				foreach (Coroutine waiting in coroutines.ToArray())
					if (!waiting.done && waiting.waitingFor == c) Step(waiting);
				return;
			}
			c.waitingFor = c.routine.Current;
			c.waitFrame = frameCount;
			WaitForSeconds wait = c.waitingFor as WaitForSeconds;
			if (wait != null) c.waitUntil = time + wait.seconds;
		}

		static bool Ready(Coroutine c)
		{
			if (c.waitingFor is WaitForSeconds) return time + 1e-9 >= c.waitUntil;
			if (c.waitingFor is Coroutine) return ((Coroutine)c.waitingFor).done;
			if (c.waitingFor is AsyncOperation) return ((AsyncOperation)c.waitingFor).isDone;
			return frameCount > c.waitFrame;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
		{
			Invocation i = new Invocation();
			i.owner = owner;
			i.method = method;
			i.next = time + delay;
			i.rate = rate;
			invokes.Add(i);
		}

		internal static void CancelInvoke(MonoBehaviour owner, string method)
		{
			invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
		}

		static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
				MarkDestroyed(go);
				return;
			}
			Component c = obj as Component;
			if (c != null && !(c is Transform))
			{
				c.gameObject.components.Remove(c);
				c.destroyed = true;
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) MarkDestroyed(child.gameObject);
		}

		// Trigger overlaps that start or end this frame call OnTriggerEnter or OnTriggerExit on both objects.
		static void Triggers()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject go in objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled) colliders.Add((Collider)c);
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
					now.Add((a, b));
					if (!overlaps.Contains((a, b))) TriggerBoth(a, b, "OnTriggerEnter");
				}
			foreach ((Collider, Collider) pair in overlaps)
				if (!now.Contains(pair) && !pair.Item1.destroyed && !pair.Item2.destroyed) TriggerBoth(pair.Item1, pair.Item2, "OnTriggerExit");
			overlaps = now;
		}

		// As a message to each object, so a receiver that is missing is passed over.
		static void TriggerBoth(Collider a, Collider b, string message)
		{
			Send(a.gameObject, message, b);
			Send(b.gameObject, message, a);
		}
	}
}
