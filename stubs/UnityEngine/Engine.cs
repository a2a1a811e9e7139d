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
			if (!previous.TryGetValue(key, out first)) { previous[key] = Time.frameCount; return true; }
			return first == Time.frameCount;
		}
		public static bool GetKeyUp(KeyCode key) { return false; }
		public static bool anyKey { get { return held.Count > 0; } }
		public static float GetAxis(string name) { return 0f; }
		internal static IEnumerable<KeyCode> Held { get { return held.OrderBy(k => k); } }
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int i ? i : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string s ? s : string.Empty; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void DeleteKey(string key) { values.Remove(key); }
		public static void DeleteAll() { values.Clear(); }
		public static void Save() { }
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
		public void Activate() { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine(message); }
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
		public void SetTrigger(string name) { parameters[name] = true; }
		public void Play(string state) { }
		public void SetLookAtPosition(Vector3 position) { }
		public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight) { }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
		public float mass = 1f;
		public void AddForce(Vector3 force, ForceMode mode) { }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { }
		public void AddRelativeForce(Vector3 force) { }
	}

	public class Collider : Component
	{
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		public bool isTrigger;
	}
	public class BoxCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class SphereCollider : Collider { }
	public class MeshCollider : Collider { }

	public struct RaycastHit
	{
		public Transform transform;
		public Collider collider;
		public float distance;
		public Vector3 point;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { hit = new RaycastHit(); return false; }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { hit = new RaycastHit(); return false; }
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3 target;
		public float speed = 3.5f;
		public float stoppingDistance;
		public bool isStopped;
		public Vector3 destination { get { return target; } set { target = value; } }
		public Vector3 steeringTarget { get { return target; } }
		public float remainingDistance { get { return Vector3.Distance(transform.position, target); } }
		public bool SetDestination(Vector3 target) { destination = target; return true; }
		public void Stop() { isStopped = true; }
		public void Resume() { isStopped = false; }
	}

	// Rendering: state only.
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class MovieTexture : Texture
	{
		/// <summary>How long the video plays, in unscaled seconds; the host sets it.</summary>
		public float duration = 1f;
		public bool loop;
		float startedAt = -1f;
		public bool isPlaying { get { return startedAt >= 0f && (loop || Time.realtimeSinceStartup - startedAt < duration); } }
		public void Play() { startedAt = Time.realtimeSinceStartup; }
		public void Stop() { startedAt = -1f; }
		public void Pause() { startedAt = -1f; }
	}
	public class Sprite : Object { }

	public class Shader : Object
	{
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
		public Material() { }
		public Material(Material source) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; }
		public void SetFloat(string name, float value) { properties[name] = value; }
		public float GetFloat(string name) { object v; return properties.TryGetValue(name, out v) && v is float f ? f : 0f; }
		public void SetInt(string name, int value) { properties[name] = (float)value; }
		public void SetColor(string name, Color value) { properties[name] = value; }
		public Color GetColor(string name) { object v; return properties.TryGetValue(name, out v) && v is Color c ? c : Color.clear; }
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
		public Material sharedMaterial { get { return materials[0]; } set { materials[0] = value; } }
		public Rendering.ShadowCastingMode shadowCastingMode;
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class LineRenderer : Renderer { }

	public class Camera : Behaviour
	{
		public Color backgroundColor;
		public float fieldOfView = 60f;
		public static Camera main { get { GameObject g = GameObject.FindGameObjectWithTag("MainCamera"); return g ? g.GetComponent<Camera>() : null; } }
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
		public Color color = Color.white;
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
		public bool loop;
		public bool mute;
		public Audio.AudioMixerGroup outputAudioMixerGroup;
		float startedAt = -1f;
		public bool isPlaying { get { return startedAt >= 0f && clip != null && (loop || Time.time - startedAt < clip.length); } }
		public void Play() { startedAt = Time.time; }
		public void Stop() { startedAt = -1f; }
		public void Pause() { startedAt = -1f; }
		public void PlayOneShot(AudioClip c) { }
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixer : Object
	{
		public readonly List<AudioMixerSnapshot> snapshots = new List<AudioMixerSnapshot>();
		public AudioMixerSnapshot current;
		public AudioMixerSnapshot FindSnapshot(string name)
		{
			AudioMixerSnapshot s = snapshots.FirstOrDefault(x => x.name == name);
			if (s == null) { s = new AudioMixerSnapshot { name = name, audioMixer = this }; snapshots.Add(s); }
			return s;
		}
	}
	public class AudioMixerGroup : Object { public AudioMixer audioMixer; }
	public class AudioMixerSnapshot : Object
	{
		public AudioMixer audioMixer;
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
