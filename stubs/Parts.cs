// Stand-in for the engine's plain parts (UnityEngine): renderers, materials, lights, cameras, audio,
// animation, textures, text, GUI elements and box colliders. Nothing is rendered or played: each
// part holds what is set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum LightShadows { None, Hard, Soft }
	public enum LightRenderMode { Auto, ForcePixel, ForceVertex }

	public class Material : Object
	{
		public Color color = Color.white;
		readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();

		public void SetTexture(string propertyName, Texture texture) { textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return textures.TryGetValue(propertyName, out t) ? t : null; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();

		internal override Component CloneFor(GameObject owner)
		{
			Renderer copy = (Renderer)base.CloneFor(owner);
			copy.material = new Material { color = material.color };
			return copy;
		}
	}

	public class SkinnedMeshRenderer : Renderer { }

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1f;
		public float shadowStrength = 1f;
		public float shadowSoftness;
		public float shadowSoftnessFade;
		public LightShadows shadows;
		public LightRenderMode renderMode;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public bool hdr;
		public float farClipPlane = 1000f;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool isPlaying;

		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
		public static bool pause;
	}

	public class AnimationClip : Object { }

	public class Animation : Behaviour
	{
		// The clip last played.
		public string playing;

		/// <summary>
		/// This always returns true, whereas Unity returns false when the named clip cannot be
		/// played.
		/// </summary>
		public bool Play(string animation) { playing = animation; return true; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Cubemap : Texture { }

	public class TextAsset : Object
	{
		public string text;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public Vector2 pixelOffset;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Texture texture;

		// True when the screen point (pixels, origin bottom left) lies inside pixelInset.
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(screenPosition); }
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 Center { get { return transform.position; } }
		internal virtual Vector3 Size { get { return Vector3.zero; } }

		// Boxes side by side, turned with nothing.
		internal bool Overlaps(Collider other)
		{
			Vector3 d = Center - other.Center;
			Vector3 reach = (Size + other.Size) * 0.5f;
			return System.Math.Abs(d.x) < reach.x && System.Math.Abs(d.y) < reach.y && System.Math.Abs(d.z) < reach.z;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal override Vector3 Center { get { return transform.position + center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static bool fog;
		public static Color fogColor;
		public static float fogDensity;
	}

	public static class QualitySettings
	{
		public static int qualityLevel = 3;
		public static int antiAliasing;
		public static int pixelLightCount;
		public static int masterTextureLimit;
		public static float shadowDistance;
		public static int vSyncCount;

		public static int GetQualityLevel() { return qualityLevel; }
	}

	public static class Resources
	{
		internal static string folder;

		// A text file under the Resources folder, named by its path without the extension.
		public static Object Load(string path)
		{
			// This returns null whenever folder is unset, and only text files come back, as
			// TextAsset. Unity loads whatever asset type lies at the path.
			if (folder == null) return null;
			string dir = System.IO.Path.Combine(folder, System.IO.Path.GetDirectoryName(path));
			if (!System.IO.Directory.Exists(dir)) return null;
			foreach (string file in System.IO.Directory.GetFiles(dir, System.IO.Path.GetFileName(path) + ".*"))
				return new TextAsset { name = System.IO.Path.GetFileName(path), text = System.IO.File.ReadAllText(file) };
			return null;
		}
	}
}
