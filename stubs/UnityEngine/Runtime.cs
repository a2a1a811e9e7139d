// A stand-in for the Unity engine: the player loop (life cycle, coroutines, destruction, scene loads),
// time, application and the host's part that Unity itself would play.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	internal static class Runtime
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		internal static int pendingLevel = -1;
		internal static int building;

		internal static IEnumerable<GameObject> AllObjects()
		{
			List<GameObject> all = new List<GameObject>();
			foreach (GameObject root in roots.ToList()) Walk(root.transform, all);
			return all;
		}
		static void Walk(Transform t, List<GameObject> all)
		{
			if (t.gameObject.destroyed) return;
			all.Add(t.gameObject);
			foreach (Transform c in t.children.ToList()) Walk(c, all);
		}
		static IEnumerable<MonoBehaviour> Behaviours(GameObject g) { return g.components.OfType<MonoBehaviour>().ToList(); }

		internal static void Call(MonoBehaviour mb, string methodName, object arg)
		{
			for (Type t = mb.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == methodName && x.GetParameters().Length <= 1).OrderByDescending(x => arg != null ? x.GetParameters().Length : -x.GetParameters().Length).FirstOrDefault();
				if (m == null) continue;
				try
				{
					object result = m.Invoke(mb, m.GetParameters().Length == 1 ? new[] { arg } : null);
					if (result is IEnumerator e) StartCoroutine(mb, e, methodName);
				}
				catch (TargetInvocationException ex) { Report(mb, methodName, ex.InnerException); }
				return;
			}
		}
		internal static void Report(MonoBehaviour mb, string where, Exception ex)
		{
			string line = mb.GetType().Name + "." + where + ": " + ex;
			Host.Errors.Add(line);
			Console.Error.WriteLine(line);
		}

		internal static void Awaken(Component c)
		{
			if (building > 0 || !(c is MonoBehaviour mb) || mb.destroyed) return;
			if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake", null); }
			if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null);
		}

		internal static void HierarchyActivation(GameObject g, bool now)
		{
			if (building > 0) return;
			List<GameObject> affected = new List<GameObject>();
			Affected(g.transform, affected);
			foreach (GameObject a in affected)
				foreach (MonoBehaviour mb in Behaviours(a))
				{
					if (now) { if (!mb.awoken) Awaken(mb); else if (mb.enabled) Call(mb, "OnEnable", null); }
					else if (mb.awoken && mb.enabled)
					{
						Call(mb, "OnDisable", null);
						coroutines.Where(c => c.owner == mb).ToList().ForEach(c => c.done = true);
					}
				}
		}
		static void Affected(Transform t, List<GameObject> list)
		{
			if (!t.gameObject.activeSelf || t.gameObject.destroyed) return;
			list.Add(t.gameObject);
			foreach (Transform c in t.children.ToList()) Affected(c, list);
		}

		// Wakes every object built while building was set, as Unity does once a scene is loaded.
		internal static void AwakenAll()
		{
			foreach (GameObject g in AllObjects().Where(x => x.activeInHierarchy).ToList())
				foreach (MonoBehaviour mb in Behaviours(g)) if (!mb.awoken) Awaken(mb);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine { routine = routine, owner = owner, methodName = name, startFrame = Time.frameCount };
			coroutines.Add(c);
			Advance(c);
			return c;
		}

		static void Advance(Coroutine c)
		{
			try
			{
				if (!c.routine.MoveNext()) { c.done = true; return; }
			}
			catch (Exception ex) { c.done = true; Report(c.owner, c.methodName ?? "coroutine", ex); return; }
			object y = c.routine.Current;
			// Only WaitForSeconds delays a coroutine here. Any other yielded value, including an
			// AsyncOperation or another coroutine, resumes it on the next frame, whereas Unity
			// waits for those to finish.
			c.waitLeft = y is WaitForSeconds w ? w.seconds : 0f;
		}

		internal static void Step(float dt)
		{
			Time.frameCount++;
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.realtimeSinceStartup += dt;

			List<MonoBehaviour> live = Live();
			// Only Start, Update and OnGUI run each frame here; FixedUpdate and LateUpdate, which
			// Unity also calls, are never called.
			foreach (MonoBehaviour mb in live) if (!mb.started && Alive(mb)) { mb.started = true; Call(mb, "Start", null); }
			foreach (MonoBehaviour mb in live) if (mb.started && Alive(mb)) Call(mb, "Update", null);

			foreach (Coroutine c in coroutines.ToList())
			{
				if (c.done || c.startFrame == Time.frameCount) continue;
				if (!c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; continue; }
				c.waitLeft -= Time.deltaTime;
				if (c.waitLeft > 1e-5f) continue;
				Advance(c);
			}
			coroutines.RemoveAll(c => c.done);

			// OnGUI is called once per frame in this stub, whereas Unity may call it several times
			// a frame, once for each GUI event.
			foreach (MonoBehaviour mb in live) if (mb.started && Alive(mb)) Call(mb, "OnGUI", null);
			EndOfFrame();
		}
		static List<MonoBehaviour> Live() { return AllObjects().Where(g => g.activeInHierarchy).SelectMany(Behaviours).ToList(); }
		static bool Alive(MonoBehaviour mb) { return !mb.destroyed && mb.enabled && mb.gameObject.activeInHierarchy; }

		internal static void EndOfFrame()
		{
			while (pendingDestroy.Count > 0)
			{
				List<Object> now = pendingDestroy.ToList();
				pendingDestroy.Clear();
				foreach (Object o in now) DestroyNow(o);
			}
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				foreach (GameObject g in roots.ToList()) DestroyNow(g);
				coroutines.Clear();
				Application.loadedLevel = level;
				Action layout;
				if (scenes.TryGetValue(level, out layout)) Host.Build(layout);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				List<GameObject> subtree = new List<GameObject>();
				Walk(g.transform, subtree);
				bool active = g.activeInHierarchy;
				foreach (GameObject s in subtree)
					foreach (MonoBehaviour mb in Behaviours(s))
					{
						if (active && s.activeInHierarchy && mb.enabled && mb.awoken) Call(mb, "OnDisable", null);
						if (mb.awoken) Call(mb, "OnDestroy", null);
					}
				foreach (GameObject s in subtree) { s.destroyed = true; s.components.ForEach(c => c.destroyed = true); }
				if (g.transform.parentRef != null) g.transform.parentRef.children.Remove(g.transform); else roots.Remove(g);
			}
			else if (o is Component c && !(o is Transform))
			{
				if (c is MonoBehaviour mb && mb.awoken)
				{
					if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnDisable", null);
					Call(mb, "OnDestroy", null);
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else if (!(o is Transform)) o.destroyed = true;
		}

		// Instantiate: the whole hierarchy with its components, public and serialized fields copied,
		// references into the copied hierarchy pointed at the copies.
		internal static Object Clone(Object original, Transform parent)
		{
			GameObject source = original is GameObject go ? go : ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			building++;
			GameObject copy;
			try
			{
				copy = CloneTree(source, map);
				copy.name = source.name + "(Clone)";
				foreach (KeyValuePair<Object, Object> pair in map.ToList())
					if (pair.Key is Component from && !(from is Transform)) CopyFields(from, (Component)pair.Value, map);
			}
			finally { building--; }
			if (parent != null) copy.transform.SetParent(parent, false);
			if (copy.activeInHierarchy) AwakenAll();
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			copy.activeSelfFlag = source.activeSelfFlag;
			map[source] = copy;
			Transform st = source.transform, ct = copy.transform;
			ct.localPosition = st.localPosition; ct.localRotation = st.localRotation; ct.localScale = st.localScale;
			map[st] = ct;
			foreach (Component c in source.components.Skip(1))
			{
				Component n = (Component)Activator.CreateInstance(c.GetType());
				n.gameObjectRef = copy;
				copy.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in st.children)
			{
				GameObject cc = CloneTree(child.gameObject, map);
				roots.Remove(cc);
				cc.transform.parentRef = ct;
				ct.children.Add(cc.transform);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
		{
			if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
			bool engine = from.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly && !engine) continue;
					// Private fields are never copied here, even ones marked SerializeField, which
					// Unity does copy into the clone.
					if (!engine && !f.IsPublic) continue;
					object v = f.GetValue(from);
					// Fields holding instances of other classes keep the new component's own
					// initial values. Arrays and lists are copied only one level deep, so their
					// elements are shared, whereas Unity copies instances of serializable classes
					// in full.
					if (!engine && v != null && !Serializable(f.FieldType)) continue;
					f.SetValue(to, Remap(v, map));
				}
		}
		static bool Serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || t.IsValueType || typeof(Object).IsAssignableFrom(t) || t.IsArray) return true;
			return t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
		}
		static object Remap(object v, Dictionary<Object, Object> map)
		{
			if (v is Object u) { Object m; return map.TryGetValue(u, out m) ? m : u; }
			if (v is Array a)
			{
				Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++) n.SetValue(Remap(a.GetValue(i), map), i);
				return n;
			}
			if (v is IList l && v.GetType().IsGenericType)
			{
				IList n = (IList)Activator.CreateInstance(v.GetType());
				foreach (object e in l) n.Add(Remap(e, map));
				return n;
			}
			return v;
		}
	}

	/// <summary>The host's part, which Unity itself plays: frames, keys, paths, scene layouts, prefabs.</summary>
	public static class Host
	{
		public static readonly List<string> Errors = new List<string>();
		public static bool QuitRequested;

		public static void Step() { Step(1f / 60f); }
		public static void Step(float seconds) { Runtime.Step(seconds); }
		/// <summary>Runs frames of 1/60 s until the given unscaled time has passed.</summary>
		public static void Run(float seconds) { for (int i = 0, n = (int)Math.Ceiling(seconds * 60f - 1e-3f); i < n; i++) Step(); }
		public static void Hold(KeyCode key) { Input.held.Add(key); }
		public static void Release(KeyCode key) { Input.held.Remove(key); }
		public static void SetDataPath(string path) { Application.dataPath = path; }
		public static void RegisterScene(int index, Action layout) { Runtime.scenes[index] = layout; }
		public static void RegisterPrefab(string path, Object prefab) { Runtime.prefabs[path] = prefab; }

		/// <summary>A prefab: an object outside every scene that Instantiate copies into the scene.</summary>
		public static GameObject Prefab(string name, params Type[] components)
		{
			GameObject g = new GameObject(name) { asset = true };
			Runtime.roots.Remove(g);
			foreach (Type t in components) g.AddComponent(t);
			return g;
		}

		/// <summary>Lays out objects as a scene does: Awake and OnEnable come once all of them exist.</summary>
		public static void Build(Action layout)
		{
			Runtime.building++;
			try { layout(); }
			finally { Runtime.building--; }
			if (Runtime.building == 0) Runtime.AwakenAll();
		}

		/// <summary>Loads a registered scene layout at once, as the player does at its start.</summary>
		public static void LoadScene(int index) { Application.LoadLevel(index); Runtime.EndOfFrame(); }

		/// <summary>Clears every object, key, setting and clock for a fresh start.</summary>
		public static void Reset()
		{
			foreach (GameObject g in Runtime.roots.ToList()) Runtime.DestroyNow(g);
			Runtime.roots.Clear(); Runtime.pendingDestroy.Clear(); Runtime.coroutines.Clear();
			Runtime.scenes.Clear(); Runtime.prefabs.Clear(); Runtime.pendingLevel = -1;
			Input.held.Clear(); Input.previous.Clear();
			PlayerPrefs.DeleteAll();
			Time.timeScale = 1f; Time.time = 0f; Time.frameCount = 0;
			Application.loadedLevel = 0; QuitRequested = false; Errors.Clear();
		}
	}

	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public class AsyncOperation : YieldInstruction { }

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>
		/// realtimeSinceStartup advances only by the step lengths given to Step, not by the wall
		/// clock as in Unity.
		/// </summary>
		public static float deltaTime, time, realtimeSinceStartup;
		public static int frameCount;
	}

	public static class Application
	{
		public static string dataPath = ".";
		public static int loadedLevel;
		/// <summary>
		/// Ignored by this stub; frames advance only when Host.Step is called, by the length it is
		/// given.
		/// </summary>
		public static int targetFrameRate = -1;
		public static void LoadLevel(int index) { Runtime.pendingLevel = index; }
		public static AsyncOperation LoadLevelAsync(int index) { LoadLevel(index); return new AsyncOperation(); }
		/// <summary>
		/// Only sets a flag for the host to read; unlike Unity, nothing stops running.
		/// </summary>
		public static void Quit() { Host.QuitRequested = true; }
	}
}
