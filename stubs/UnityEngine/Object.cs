// A stand-in for the Unity engine: objects, game objects, components and the transform hierarchy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objName = string.Empty;

		public virtual string name { get { return objName; } set { objName = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { bool na = IsNull(a), nb = IsNull(b); return na || nb ? na && nb : ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : IsNull(this) && o == null; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static void Destroy(Object obj) { if (obj) Runtime.pendingDestroy.Add(obj); }
		public static void DestroyObject(Object obj) { Destroy(obj); }

		public static Object Instantiate(Object original) { return Runtime.Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Runtime.Clone(original, null);
			Transform t = copy is GameObject g ? g.transform : ((Component)copy).transform;
			// Clone has already run Awake and OnEnable by the time position and rotation are set,
			// so those callbacks see the original's placement, whereas Unity applies the given
			// placement before Awake.
			t.position = position; t.rotation = rotation;
			return copy;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static Object FindObjectOfType(Type type) { return FindObjectsOfType(type).Cast<Object>().FirstOrDefault(); }
		public static Object[] FindObjectsOfType(Type type)
		{
			// Only components are searched, so asking for GameObject gives an empty array here,
			// whereas Unity returns the matching game objects.
			List<Component> found = Runtime.AllObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(c => type.IsInstanceOfType(c)).ToList();
			Array arr = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++) arr.SetValue(found[i], i);
			return (Object[])arr;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool asset;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			// Every new object gets a RectTransform as its first component, whereas Unity gives
			// ordinary objects a plain Transform.
			components.Add(new RectTransform { gameObjectRef = this });
			Runtime.roots.Add(this);
			foreach (Type t in types) AddComponent(t);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeSelfFlag; } }
		public bool activeInHierarchy { get { return !destroyed && !asset && activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			bool was = activeInHierarchy;
			activeSelfFlag = value;
			bool now = activeInHierarchy;
			if (was != now) Runtime.HierarchyActivation(this, now);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObjectRef = this;
			components.Add(c);
			if (activeInHierarchy) Runtime.Awaken(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && !c.destroyed); }
		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			List<T> list = new List<T>();
			Collect(transform, includeInactive, list);
			return list.ToArray();
		}
		static void Collect<T>(Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy) return;
			list.AddRange(t.gameObject.GetComponents<T>());
			foreach (Transform child in t.children.ToList()) Collect(child, includeInactive, list);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null); }
		public void SendMessage(string methodName, object value)
		{
			// A method that no component has is skipped silently here, whereas Unity's default
			// SendMessage logs an error when nothing receives it.
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour mb) Runtime.Call(mb, methodName, value);
		}

		public static GameObject Find(string path)
		{
			string[] parts = path.Split('/').Where(p => p.Length > 0).ToArray();
			if (parts.Length == 0) return null;
			foreach (GameObject g in Runtime.AllObjects())
			{
				if (!g.activeInHierarchy || g.name != parts[parts.Length - 1]) continue;
				Transform t = g.transform;
				bool ok = true;
				for (int i = parts.Length - 2; i >= 0 && ok; i--) { t = t.parent; ok = t != null && t.name == parts[i]; }
				if (ok && (!path.StartsWith("/") || t.parent == null)) return g;
			}
			return null;
		}
		/// <summary>
		/// An unknown tag just matches nothing and gives an empty array here, whereas Unity throws
		/// for a tag that is not defined.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Runtime.AllObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }
		public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
	}

	public class Component : Object
	{
		internal GameObject gameObjectRef;
		public GameObject gameObject { get { return gameObjectRef; } }
		public Transform transform { get { return gameObjectRef.transform; } }
		public string tag { get { return gameObjectRef.tag; } set { gameObjectRef.tag = value; } }
		public override string name { get { return gameObjectRef.name; } set { gameObjectRef.name = value; } }
		public Component GetComponent(Type type) { return gameObjectRef.GetComponent(type); }
		public T GetComponent<T>() { return gameObjectRef.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObjectRef.GetComponents<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObjectRef.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { return gameObjectRef.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { gameObjectRef.SendMessage(methodName); }
		public void SendMessage(string methodName, object value) { gameObjectRef.SendMessage(methodName, value); }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled
		{
			get { return enabledFlag; }
			set
			{
				if (enabledFlag == value) return;
				enabledFlag = value;
				if (this is MonoBehaviour mb && gameObject.activeInHierarchy && mb.awoken)
					Runtime.Call(mb, value ? "OnEnable" : "OnDisable", null);
			}
		}
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal string methodName;
		internal MonoBehaviour owner;
		internal float waitLeft;
		internal int startFrame;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Runtime.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName)
		{
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return Runtime.StartCoroutine(this, (IEnumerator)m.Invoke(this, null), methodName);
		}
		public void StopCoroutine(string methodName) { Runtime.coroutines.Where(c => c.owner == this && c.methodName == methodName).ToList().ForEach(c => c.done = true); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentRef;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentRef; } set { SetParent(value); } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		public Vector3 lossyScale { get { return parentRef == null ? localScale : Vector3.Scale(parentRef.lossyScale, localScale); } }
		public Vector3 position
		{
			get { return parentRef == null ? localPosition : parentRef.TransformPoint(localPosition); }
			set { localPosition = parentRef == null ? value : parentRef.InverseTransformPoint(value); }
		}
		public Quaternion rotation
		{
			get { return parentRef == null ? localRotation : parentRef.rotation * localRotation; }
			set { localRotation = parentRef == null ? value : Quaternion.Inverse(parentRef.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p)
		{
			Vector3 s = lossyScale, l = Quaternion.Inverse(rotation) * (p - position);
			return new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
		}

		public void SetParent(Transform p) { SetParent(p, true); }
		public void SetParent(Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
			bool was = gameObject.activeInHierarchy;
			if (parentRef != null) parentRef.children.Remove(this); else Runtime.roots.Remove(gameObject);
			parentRef = p;
			if (p != null) p.children.Add(this); else Runtime.roots.Add(gameObject);
			if (worldPositionStays)
			{
				Vector3 ps = p != null ? p.lossyScale : Vector3.one;
				position = pos; rotation = rot;
				localScale = new Vector3(ps.x == 0 ? 0 : scale.x / ps.x, ps.y == 0 ? 0 : scale.y / ps.y, ps.z == 0 ? 0 : scale.z / ps.z);
			}
			bool now = gameObject.activeInHierarchy;
			if (was != now) Runtime.HierarchyActivation(gameObject, now);
		}

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/').Where(p => p.Length > 0))
			{
				t = t.children.FirstOrDefault(c => c.name == part && !c.gameObject.destroyed);
				if (t == null) return null;
			}
			return t;
		}
		public Transform FindChild(string path) { return Find(path); }

		List<Transform> Siblings { get { return parentRef != null ? parentRef.children : null; } }
		public void SetAsFirstSibling() { if (Siblings != null) { Siblings.Remove(this); Siblings.Insert(0, this); } }
		public void SetAsLastSibling() { if (Siblings != null) { Siblings.Remove(this); Siblings.Add(this); } }
		public void SetSiblingIndex(int i) { if (Siblings != null) { Siblings.Remove(this); Siblings.Insert(Math.Min(Math.Max(i, 0), Siblings.Count), this); } }

		public void LookAt(Transform target) { LookAt(target.position); }
		public void LookAt(Vector3 point) { Vector3 d = point - position; if (d.magnitude > 0) rotation = Quaternion.LookRotation(d); }
	}

	public class RectTransform : Transform { }
}
