// Stand-in for the Unity engine's modules (time, input, cameras and raycasts, rendering assets,
// animation, particles, audio, PlayerPrefs, Application, Screen, GUI, Debug): only the members the
// game's scripts call. Nothing is drawn: no renderer is rebuilt.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { }
}

namespace UnityEngine
{
	/// <summary>
	/// In this stub the attribute only records the type. In Unity, adding a component marked with
	/// it also adds the required component; here nothing is added.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
	public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	/// <summary>One frame is 1/60 s (1/captureFramerate when set) times timeScale.</summary>
	public static class Time
	{
		public static float timeScale = 1;
		public static int captureFramerate;
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; private set; }
		public static int frameCount { get; private set; }
		internal static int FrameRate { get { return captureFramerate > 0 ? captureFramerate : 60; } }

		internal static void Advance()
		{
			double step = 1.0 / FrameRate * timeScale;
			now += step;
			deltaTime = (float)step;
			frameCount++;
		}

		internal static void Reset()
		{
			now = deltaTime = frameCount = captureFramerate = 0;
			timeScale = 1;
		}
	}

	public enum KeyCode { None = 0, Escape = 27, Mouse0 = 323, Mouse1 = 324, Mouse2 = 325 }

	public struct Touch { }

	/// <summary>Keys and mouse buttons are down or up for exactly the one frame the loop feeds them.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		/// <summary>
		/// Always empty in this stub, unlike Unity on a touch screen, so only keys and mouse
		/// buttons give input.
		/// </summary>
		public static Touch[] touches { get { return new Touch[0]; } }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }

		internal static void Press(KeyCode key) { held.Add(key); down.Add(key); }
		internal static void Release(KeyCode key) { held.Remove(key); up.Add(key); }
		internal static void EndFrame() { down.Clear(); up.Clear(); }
		internal static void Reset() { held.Clear(); EndFrame(); }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform { get { return collider.transform; } }
	}

	public class Collider : Component { public bool enabled = true; }
	public class BoxCollider : Collider { public Vector3 center, size = Vector3.one; }

	public static class Physics
	{
		/// <summary>The nearest active box within the distance along a ray cast along +z, as every camera here casts.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (BoxCollider box in Player.Active<BoxCollider>().Where(b => b.enabled))
			{
				Vector3 scale = box.transform.lossyScale, c = box.transform.position + Vector3.Scale(scale, box.center);
				Vector3 h = Vector3.Scale(scale, box.size) * 0.5f;
				// Unlike Unity, the ray's direction and each box's rotation are not read; only the
				// origin's x and y and a forward z test count. A box the origin is already inside
				// still hits, at distance 0. For example, with the origin at z -10 and a unit-deep
				// box centred at -10.2, near is -0.7 and the back face lies 0.3 ahead, so it hits.
				// Unity's raycast misses colliders it starts inside.
				float near = c.z - Math.Abs(h.z) - ray.origin.z, d = Math.Max(0, near);
				if (Math.Abs(ray.origin.x - c.x) <= Math.Abs(h.x) && Math.Abs(ray.origin.y - c.y) <= Math.Abs(h.y)
					&& near + 2 * Math.Abs(h.z) >= 0 && d <= distance && d < hitInfo.distance)
				{
					hitInfo.collider = box;
					hitInfo.distance = d;
				}
			}
			return hitInfo.collider;
		}
	}

	/// <summary>An orthographic view looking along +z.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// A new Unity camera is perspective until it is set orthographic. Every camera in this
		/// stub projects orthographically, whatever its rotation.
		/// </summary>
		public float orthographicSize = 5, depth;

		/// <summary>The first enabled camera on an active object tagged MainCamera.</summary>
		public static Camera main { get { return Player.Cameras().FirstOrDefault(c => c.gameObject.tag == "MainCamera"); } }

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 o = transform.position;
			return new Ray(new Vector3(o.x + (position.x - Screen.width / 2f) * UnitsPerPixel, o.y + (position.y - Screen.height / 2f) * UnitsPerPixel, o.z), new Vector3(0, 0, 1));
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 o = transform.position;
			return new Vector3((position.x - o.x) / UnitsPerPixel + Screen.width / 2f, (position.y - o.y) / UnitsPerPixel + Screen.height / 2f, position.z - o.z);
		}
	}

	public class Shader : Object
	{
		/// <summary>
		/// In this stub any name gives a new shader. Unity's Shader.Find returns null for a shader
		/// it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Texture : Object { }
	public class Texture2D : Texture
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Material : Object
	{
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = new Vector2(1, 1);

		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) : this(source.shader)
		{
			name = source.name;
			CopyPropertiesFromMaterial(source);
		}

		public void CopyPropertiesFromMaterial(Material source)
		{
			// Only the main texture, its offset and its scale are copied here, where Unity copies
			// every property.
			mainTexture = source.mainTexture;
			mainTextureOffset = source.mainTextureOffset;
			mainTextureScale = source.mainTextureScale;
		}

		public void SetTextureOffset(string propertyName, Vector2 offset) { if (propertyName == "_MainTex") mainTextureOffset = offset; }
		public void SetTextureScale(string propertyName, Vector2 scale) { if (propertyName == "_MainTex") mainTextureScale = scale; }
	}

	/// <summary>Reading material or materials swaps the shared materials for this renderer's own copies, once.</summary>
	public class Renderer : Component
	{
		bool ownCopies;
		public Material[] sharedMaterials = new Material[1];
		public int lightmapIndex = -1;

		public Material sharedMaterial
		{
			get { return sharedMaterials[0]; }
			set { sharedMaterials[0] = value; ownCopies = false; }
		}
		public Material material { get { return materials[0]; } set { sharedMaterial = value; } }
		public Material[] materials
		{
			get
			{
				// The copies keep the source's name, while Unity's instanced materials get
				// (Instance) appended to it.
				if (!ownCopies) sharedMaterials = sharedMaterials.Select(m => m == null ? null : new Material(m)).ToArray();
				ownCopies = true;
				return sharedMaterials;
			}
			set { sharedMaterials = value; ownCopies = false; }
		}
	}
	public class MeshRenderer : Renderer { }

	public class TextMesh : Component { public string text = ""; }

	public class TextAsset : Object
	{
		public readonly string text;
		public TextAsset(string text) { this.text = text; }
	}

	public static class Resources
	{
		// Assets here are plain objects the garbage collector frees: nothing to unload.
		public static void UnloadAsset(Object assetToUnload) { }
		public static void UnloadUnusedAssets() { }
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

	public class AnimationState
	{
		public string name;
		public WrapMode wrapMode;
	}

	/// <summary>Clips are added by name. No clip has a length here, so a queued clip never follows.</summary>
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public void AddClip(string name) { states[name] = new AnimationState { name = name }; }

		/// <summary>Null for an unknown clip.</summary>
		public AnimationState this[string name] { get { AnimationState s; states.TryGetValue(name, out s); return s; } }

		public void CrossFade(string animation)
		{
			if (this[animation] == null) Debug.LogError("The animation state " + animation + " could not be played because it couldn't be found!");
			else playing = animation;
		}
		public void CrossFadeQueued(string animation) { }
		public bool IsPlaying(string name) { return playing == name; }

		internal override Component CopyTo(GameObject owner)
		{
			Animation copy = (Animation)base.CopyTo(owner);
			copy.states = states.ToDictionary(s => s.Key, s => new AnimationState { name = s.Key, wrapMode = s.Value.wrapMode });
			return copy;
		}
	}

	/// <summary>A system is alive while it plays and is younger than its duration.</summary>
	public class ParticleSystem : Component
	{
		public float duration = 1;
		public bool enableEmission = true;
		double startedAt = double.NaN;

		public bool isPlaying { get { return Time.now - startedAt < duration; } }

		public void Play(bool withChildren = true)
		{
			foreach (ParticleSystem ps in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }) ps.startedAt = Time.now;
		}

		public bool IsAlive(bool withChildren = true)
		{
			return (withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this }).Any(ps => ps.isPlaying);
		}
	}

	public class Rigidbody : Component { }
	public class CharacterJoint : Component { public Rigidbody connectedBody; }

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		/// <summary>
		/// Only raises the flag: no sound plays, and nothing in this class lowers it again. In
		/// Unity, isPlaying turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public static class AudioListener { public static float volume = 1; }

	/// <summary>Save writes a plain key=value file at the path the host opened; the next start reads it back.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, string> values = new Dictionary<string, string>();
		static string file;

		/// <summary>Not Unity API: the host and the tests say where the preferences live.</summary>
		public static void Open(string path)
		{
			file = path;
			values.Clear();
			if (File.Exists(path))
				foreach (string line in File.ReadAllLines(path).Where(l => l.Contains('=')))
					values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
		}

		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			int i;
			return values.ContainsKey(key) && int.TryParse(values[key], out i) ? i : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "") { return values.ContainsKey(key) ? values[key] : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value.ToString(); }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void Save() { if (file != null) File.WriteAllLines(file, values.Select(v => v.Key + "=" + v.Value)); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(int index) { Player.RequestLoad(index); }
		public static void LoadLevel(string name) { Player.RequestLoad(name); }

		/// <summary>The host ends.</summary>
		public static void Quit() { Player.QuitRequested = true; }

		/// <summary>Writes a blank PNG the size of the screen: nothing is rendered here.</summary>
		public static void CaptureScreenshot(string filename)
		{
			MemoryStream pixels = new MemoryStream();
			using (ZLibStream z = new ZLibStream(pixels, CompressionLevel.Fastest, true))
				z.Write(new byte[(Screen.width * 3 + 1) * Screen.height]);
			byte[] header = new byte[13];
			BinaryPrimitives.WriteInt32BigEndian(header, Screen.width);
			BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), Screen.height);
			header[8] = 8;
			header[9] = 2;
			using (FileStream png = File.Create(filename))
			{
				png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
				Chunk(png, "IHDR", header);
				Chunk(png, "IDAT", pixels.ToArray());
				Chunk(png, "IEND", new byte[0]);
			}
		}

		static void Chunk(Stream png, string type, byte[] data)
		{
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray(), number = new byte[4];
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
			png.Write(number);
			png.Write(body);
			BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
			png.Write(number);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, writable fields in this stub, whereas Unity reports the actual window size.
		/// </summary>
		public static int width = 1024, height = 768;
	}

	public class GUIStyle { public int fontSize; }
	public class GUISkin : Object { public GUIStyle textField = new GUIStyle(); }

	public static class GUI
	{
		static readonly GUISkin builtIn = new GUISkin();
		static GUISkin current = builtIn;
		internal static string typed;
		internal static readonly List<string> drawn = new List<string>();

		/// <summary>Null sets the built-in skin back, as in Unity.</summary>
		public static GUISkin skin { get { return current; } set { current = value ?? builtIn; } }

		/// <summary>Returns the text the host typed into it, else the text it was given.</summary>
		public static string TextField(Rect position, string text)
		{
			string result = typed ?? text;
			typed = null;
			drawn.Add(result);
			return result;
		}
	}

	/// <summary>One line each on standard output.</summary>
	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.WriteLine("Exception: " + exception.GetType().Name + ": " + exception.Message); }
	}
}
