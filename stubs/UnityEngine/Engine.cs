// A stand-in for the Unity engine: input, settings, screen, logging, resources, and the physics,
// animation, navigation, rendering and sound components, which only keep the state they are given.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Delete = 127,
		UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		RightShift = 303, LeftShift = 304, RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308,
		Mouse0 = 323, Mouse1 = 324, Mouse2 = 325,
		JoystickButton0 = 330, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4, JoystickButton5,
		JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9, JoystickButton10, JoystickButton11,
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly Dictionary<KeyCode, int> previous = new Dictionary<KeyCode, int>();
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		/// <summary>True in the first frame a held key is seen.</summary>
		public static bool GetKeyDown(KeyCode key)
		{
			if (!held.Contains(key)) { previous.Remove(key); return false; }
			int first;
			// The frame is recorded by the first call that sees the key held. A key first checked
			// several frames after it went down therefore still reports down once in this stub,
			// while Unity reports it only in the frame it was pressed.
			if (!previous.TryGetValue(key, out first)) { previous[key] = Time.frameCount; return true; }
			return first == Time.frameCount;
		}
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in this dictionary for the life of the process and are never written
		/// out, unlike Unity, which keeps them between runs.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string s ? s : string.Empty; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
		public static bool fullScreen;
		public static bool lockCursor;
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
	}

	public static class Cursor { public static bool visible = true; }

	public static class QualitySettings
	{
		static int level;
		public static void SetQualityLevel(int index) { level = index; }
		public static int GetQualityLevel() { return level; }
	}

	public class Display
	{
		public static Display[] displays = { new Display() };
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		public static Object Load(string path) { Object o; return Runtime.prefabs.TryGetValue(path, out o) ? o : null; }
	}

	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public static class GUI
	{
		public static Color color = Color.white;
		public static void DrawTexture(Rect position, Texture image, ScaleMode mode) { }
	}

	// Physics, animation and navigation: state only.
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public float speed = 1f;
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && v is bool b && b; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) && v is float f ? f : 0f; }
		public void SetInteger(string name, int value) { parameters[name] = value; }
		public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) && v is int i ? i : 0; }
		public void SetLookAtPosition(Vector3 position) { }
		public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight) { }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public void AddRelativeForce(Vector3 force, ForceMode mode) { }
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
	}
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		/// <summary>
		/// Always reports no hit and leaves hit empty in this stub, whereas Unity tests the ray
		/// against the scene's colliders.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { hit = new RaycastHit(); return false; }
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		public Vector3 destination { get { return target; } set { target = value; } }
		/// <summary>
		/// The agent never moves here: the steering target is just the destination, and the
		/// remaining distance is the straight-line gap to it, while Unity follows a computed path.
		/// </summary>
		public Vector3 steeringTarget { get { return target; } }
		public float remainingDistance { get { return Vector3.Distance(transform.position, target); } }
	}

	// Rendering: state only.
	public class Texture : Object { }
	public class MovieTexture : Texture
	{
		/// <summary>How long the video plays, in unscaled seconds; the host sets it.</summary>
		public float duration = 1f;
		public bool loop;
		float startedAt = -1f;
		public bool isPlaying { get { return startedAt >= 0f && (loop || Time.realtimeSinceStartup - startedAt < duration); } }
		public void Play() { startedAt = Time.realtimeSinceStartup; }
		public void Stop() { startedAt = -1f; }
	}
	public class Sprite : Object { }

	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader in this stub, whereas Unity returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		readonly HashSet<string> keywords = new HashSet<string>();
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public int renderQueue;
		public void SetFloat(string name, float value) { properties[name] = value; }
		public void SetInt(string name, int value) { properties[name] = (float)value; }
		public void SetColor(string name, Color value) { properties[name] = value; }
		public void EnableKeyword(string k) { keywords.Add(k); }
		public void DisableKeyword(string k) { keywords.Remove(k); }
		public bool IsKeywordEnabled(string k) { return keywords.Contains(k); }
	}

	public class Renderer : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		public Material[] materials = { new Material() };
		public Material material { get { return materials[0]; } set { materials[0] = value; } }
		public Rendering.ShadowCastingMode shadowCastingMode;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public Color backgroundColor;
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	// Sound: state only.
	public class AudioClip : Object
	{
		public float length = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pitch = 1f;
		public Audio.AudioMixerGroup outputAudioMixerGroup;
		float startedAt = -1f;
		public bool isPlaying { get { return startedAt >= 0f && clip != null && Time.time - startedAt < clip.length; } }
		public void Play() { startedAt = Time.time; }
		public void Stop() { startedAt = -1f; }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		readonly List<AudioMixerSnapshot> snapshots = new List<AudioMixerSnapshot>();
		public AudioMixerSnapshot current;
		public AudioMixerSnapshot FindSnapshot(string name)
		{
			// An unknown name creates and keeps a new snapshot here, whereas Unity returns null
			// for a snapshot the mixer lacks.
			AudioMixerSnapshot s = snapshots.FirstOrDefault(x => x.name == name);
			if (s == null) { s = new AudioMixerSnapshot { name = name, audioMixer = this }; snapshots.Add(s); }
			return s;
		}
	}
	public class AudioMixerGroup : Object { public AudioMixer audioMixer; }
	public class AudioMixerSnapshot : Object
	{
		public AudioMixer audioMixer;
		/// <summary>
		/// The switch is instant and timeToReach is ignored in this stub, whereas Unity blends
		/// toward the snapshot over that time.
		/// </summary>
		public void TransitionTo(float timeToReach) { audioMixer.current = this; }
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
	public enum BlendMode { Zero = 0, One = 1, DstColor = 2, SrcColor = 3, OneMinusDstColor = 4, SrcAlpha = 5, OneMinusSrcColor = 6, DstAlpha = 7, OneMinusDstAlpha = 8, SrcAlphaSaturate = 9, OneMinusSrcAlpha = 10 }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILeaderboard { }
}
