// Plain stand-in for the Unity engine (object model: Object, GameObject, Component, Behaviour, MonoBehaviour, coroutines, attributes), not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Object
	{
		static int nextId = 1;
		internal int id = nextId++;
		internal bool destroyed;
		string objName = "";

		public virtual string name { get => objName; set => objName = value; }
		public override string ToString() => name + " (" + GetType().FullName + ")";
		public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
		public override int GetHashCode() => id;

		internal static bool Alive(Object o) => (object)o != null && !o.destroyed;
		public static bool operator ==(Object a, Object b)
		{
			if ((object)a == null) return !Alive(b);
			if ((object)b == null) return !Alive(a);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => Alive(o);

		internal Object ShallowCopy() { var o = (Object)MemberwiseClone(); o.id = nextId++; return o; }

		public static void Destroy(Object obj) => Destroy(obj, 0f);
		public static void Destroy(Object obj, float t) { if (Alive(obj)) Runtime.ScheduleDestroy(obj, t); }
		public static void DestroyImmediate(Object obj) { if (Alive(obj)) Runtime.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object obj) => Runtime.KeepOnLoad(obj);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Runtime.Clone(original, null, true, position, rotation, false);
	}

	public sealed class GameObject : Object
	{
		internal Transform tr;
		internal readonly List<Component> components = new List<Component>();
		internal bool activeSelfFlag = true;
		internal bool isPrefab;
		internal SceneData sceneData;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, null) { }
		public GameObject(string name, params Type[] types)
		{
			this.name = name;
			bool rect = types != null && Array.IndexOf(types, typeof(RectTransform)) >= 0;
			tr = rect ? new RectTransform() : new Transform();
			tr.go = this;
			components.Add(tr);
			Runtime.Register(this);
			if (types != null) foreach (Type t in types) if (t != typeof(RectTransform) && t != typeof(Transform)) AddComponent(t);
		}

		public Transform transform => tr;
		public GameObject gameObject => this;
		public string tag { get; set; } = "Untagged";
		public int layer { get; set; }
		public bool activeSelf => activeSelfFlag;
		public bool activeInHierarchy
		{
			get
			{
				if (destroyed || !activeSelfFlag) return false;
				Transform p = tr.parentTr;
				return p == null ? !isPrefab : p.go.activeInHierarchy;
			}
		}
		internal GameObject Root { get { Transform t = tr; while (t.parentTr != null) t = t.parentTr; return t.go; } }
		internal bool IsPrefab => Root.isPrefab;

		public void SetActive(bool value)
		{
			if (activeSelfFlag == value) return;
			activeSelfFlag = value;
			Runtime.Refresh(this);
		}

		public T GetComponent<T>() { foreach (Component c in components) if (c is T t) return t; return default; }
		public T GetComponentInChildren<T>(bool includeInactive = false) { T[] a = GetComponentsInChildren<T>(includeInactive); return a.Length > 0 ? a[0] : default; }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			var l = new List<T>();
			Collect(tr, includeInactive, l);
			return l.ToArray();
		}
		static void Collect<T>(Transform t, bool inactive, List<T> l)
		{
			if (!inactive && !t.go.activeInHierarchy) return;
			foreach (Component c in t.go.components) if (c is T x) l.Add(x);
			foreach (Transform ch in t.children) Collect(ch, inactive, l);
		}
		public T GetComponentInParent<T>()
		{
			for (Transform t = tr; t != null; t = t.parentTr) { T c = t.go.GetComponent<T>(); if (c != null) return c; }
			return default;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
		public Component AddComponent(Type type)
		{
			if (type == typeof(Transform)) return tr;
			if (type == typeof(RectTransform) || typeof(UI.Graphic).IsAssignableFrom(type)) MakeRect();
			if (type == typeof(RectTransform)) return tr;
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			Runtime.RegisterComponent(c);
			Runtime.UpdateState(c);
			return c;
		}

		void MakeRect()
		{
			if (tr is RectTransform) return;
			var r = new RectTransform();
			r.go = this;
			r.CopyFrom(tr);
			components[0] = r;
			tr = r;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, liveEnabled;

		public GameObject gameObject => go;
		public Transform transform => go?.tr;
		public override string name { get => go?.name; set { if (go != null) go.name = value; } }
		public T GetComponent<T>() => go.GetComponent<T>();
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);

		// engine state that a copy made by Instantiate must not share
		internal virtual void ResetForClone() { awoken = false; liveEnabled = false; destroyed = false; }
	}

	public class Behaviour : Component
	{
		bool enabledFlag = true;
		public bool enabled
		{
			get => enabledFlag;
			set { if (enabledFlag == value) return; enabledFlag = value; Runtime.UpdateState(this); }
		}
		public bool isActiveAndEnabled => enabledFlag && go != null && go.activeInHierarchy;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal Runtime.Messages messages;

		internal override void ResetForClone() { base.ResetForClone(); started = false; messages = null; }

		public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartCoroutine(this, routine);
		public void StopCoroutine(Coroutine routine) { if (routine != null && routine.owner == this) Runtime.StopCoroutine(routine); }
		public void StopAllCoroutines() => Runtime.StopCoroutines(this);
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal int kind;          // see Runtime.Wait*
		internal double resumeAt;
		internal int yieldFrame, stamp;
		internal bool done;
		internal List<Coroutine> waiters;
		internal Coroutine() { }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
	public sealed class WaitForFixedUpdate : YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	/// <summary>
	/// The header text is dropped here, unlike Unity's attribute, which keeps it in its header
	/// field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	/// <summary>
	/// The tooltip text is dropped here, unlike Unity's attribute, which keeps it in its tooltip
	/// field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	/// <summary>
	/// The height is dropped here, unlike Unity's attribute, which keeps it in its height field.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
}
