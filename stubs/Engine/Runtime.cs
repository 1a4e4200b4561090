// Plain stand-in for the Unity engine (the player loop: messages, frames, coroutines, destroy, instantiate, scenes), not Unity's code.
// Runtime is stub-only: the headless player and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Runtime
	{
		public static Action<string> Log = Console.WriteLine;
		public static Action<string> SceneBuilder;
		public static readonly List<Exception> Exceptions = new List<Exception>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> comps = new List<Component>();
		internal static readonly List<Behaviour> tickers = new List<Behaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, double>> pendingDestroy = new List<KeyValuePair<Object, double>>();
		internal static string[] buildList = new string[0];
		internal static readonly List<SceneData> loaded = new List<SceneData>();
		internal static SceneData active;
		internal static SceneData ddol = new SceneData("DontDestroyOnLoad", -1);
		static readonly Stack<SceneData> building = new Stack<SceneData>();
		static readonly List<SceneData> pendingInit = new List<SceneData>();
		static SceneData initializing;
		internal static double time, fixedTime;
		static double fixedAcc;
		internal static bool inFixed;
		static bool inFrame;
		static int passId;

		// ---- setup for the player and tests ----
		public static void SetBuildList(params string[] names) { buildList = names ?? new string[0]; }

		public static void MakePrefab(GameObject go)
		{
			Transform t = go.tr;
			if (t.parentTr != null) { t.parentTr.children.Remove(t); t.parentTr = null; }
			go.isPrefab = true;
			go.sceneData = null;
			Refresh(go);
		}

		public static void Reset()
		{
			foreach (GameObject g in objects) { g.destroyed = true; foreach (Component c in g.components) c.destroyed = true; }
			foreach (Coroutine c in coroutines) c.done = true;
			objects.Clear(); comps.Clear(); tickers.Clear(); coroutines.Clear(); pendingDestroy.Clear();
			loaded.Clear(); building.Clear(); pendingInit.Clear();
			active = initializing = null;
			ddol = new SceneData("DontDestroyOnLoad", -1);
			time = fixedTime = fixedAcc = 0;
			inFixed = inFrame = false;
			Time.ResetDefaults();
			Input.ResetDefaults();
			Application.ResetDefaults();
			SystemInfo.ResetDefaults();
			QualitySettings.ResetDefaults();
			Screen.ResetDefaults();
			Debug.isDebugBuild = false;
			Physics.ResetDefaults();
			RenderSettings.skybox = null;
			Random.InitState(0);
			Resources.ClearCache();
			PlayerPrefs.Reload();
			Exceptions.Clear();
		}

		public static IEnumerable<GameObject> AllObjects()
		{
			var l = new List<GameObject>();
			foreach (GameObject g in objects) if (!g.destroyed && !g.IsPrefab) l.Add(g);
			return l;
		}

		public static string GetPath(GameObject g)
		{
			if (g == null) return "";
			string p = g.name;
			for (Transform t = g.tr.parentTr; t != null; t = t.parentTr) p = t.go.name + "/" + p;
			return p;
		}

		// ---- logging and exceptions ----
		internal static void Print(string s) => Log?.Invoke(s);
		internal static void Report(Exception e)
		{
			Exceptions.Add(e);
			Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
		}

		// ---- messages ----
		internal sealed class Msg { public MethodInfo m; public bool arg; }
		internal sealed class Messages { public Msg Awake, OnEnable, OnDisable, Start, Update, FixedUpdate, LateUpdate, OnDestroy, OnCollisionEnter, OnTriggerEnter; }
		static readonly Dictionary<Type, Messages> msgCache = new Dictionary<Type, Messages>();

		internal static Messages MessagesOf(MonoBehaviour mb)
		{
			if (mb.messages != null) return mb.messages;
			Type t = mb.GetType();
			if (!msgCache.TryGetValue(t, out Messages m))
			{
				m = new Messages
				{
					Awake = Find(t, "Awake", null), OnEnable = Find(t, "OnEnable", null), OnDisable = Find(t, "OnDisable", null),
					Start = Find(t, "Start", null), Update = Find(t, "Update", null), FixedUpdate = Find(t, "FixedUpdate", null),
					LateUpdate = Find(t, "LateUpdate", null), OnDestroy = Find(t, "OnDestroy", null),
					OnCollisionEnter = Find(t, "OnCollisionEnter", typeof(Collision)), OnTriggerEnter = Find(t, "OnTriggerEnter", typeof(Collider)),
				};
				msgCache[t] = m;
			}
			return mb.messages = m;
		}

		static Msg Find(Type t, string name, Type arg)
		{
			const BindingFlags bf = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type k = t; k != null && k != typeof(MonoBehaviour); k = k.BaseType)
				foreach (MethodInfo mi in k.GetMethods(bf))
				{
					if (mi.Name != name || mi.IsGenericMethod) continue;
					ParameterInfo[] ps = mi.GetParameters();
					if (ps.Length == 0) return new Msg { m = mi };
					if (arg != null && ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(arg)) return new Msg { m = mi, arg = true };
				}
			return null;
		}

		internal static void Call(MonoBehaviour mb, Msg msg, object arg = null)
		{
			if (msg == null) return;
			try
			{
				object r = msg.m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, msg.arg ? new[] { arg } : null, null);
				if (r is IEnumerator e) StartCoroutine(mb, e);
			}
			catch (Exception e) { Report(e); }
		}

		// Sends a physics message to the scripts of an object (also disabled ones, as the engine does)
		internal static void SendPhysics(GameObject g, bool trigger, object arg)
		{
			if (g == null || g.destroyed || !g.activeInHierarchy) return;
			foreach (Component c in g.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
				{
					Messages m = MessagesOf(mb);
					Call(mb, trigger ? m.OnTriggerEnter : m.OnCollisionEnter, arg);
				}
		}

		// ---- object registry and life cycle ----
		internal static void Register(GameObject g)
		{
			objects.Add(g);
			g.sceneData = TargetScene();
		}

		static SceneData TargetScene()
		{
			if (building.Count > 0) return building.Peek();
			if (initializing != null && initializing.loaded) return initializing;
			if (active == null)
			{
				active = new SceneData("Untitled", -1) { loaded = true };
				loaded.Add(active);
			}
			return active;
		}

		internal static void RegisterComponent(Component c)
		{
			comps.Add(c);
			if (c is Animator || c is Animation) tickers.Add((Behaviour)c);
		}

		// Brings one component in line with its object's state: Awake once, OnEnable / OnDisable on changes.
		internal static void UpdateState(Component c)
		{
			if (building.Count > 0 || c.destroyed || c.go == null) return;
			GameObject g = c.go;
			MonoBehaviour mb = c as MonoBehaviour;
			if (!g.activeInHierarchy)
			{
				if (c.liveEnabled) { c.liveEnabled = false; if (mb != null) Call(mb, MessagesOf(mb).OnDisable); (c as Animator)?.Rewind(); }
				if (mb != null) StopCoroutines(mb);
				return;
			}
			if (!c.awoken)
			{
				c.awoken = true;
				if (mb != null) Call(mb, MessagesOf(mb).Awake);
				if (c.destroyed) return;
			}
			bool want = g.activeInHierarchy && !(c is Behaviour b && !b.enabled) && !c.destroyed;
			if (want && !c.liveEnabled) { c.liveEnabled = true; if (mb != null) Call(mb, MessagesOf(mb).OnEnable); }
			else if (!want && c.liveEnabled) { c.liveEnabled = false; if (mb != null) Call(mb, MessagesOf(mb).OnDisable); (c as Animator)?.Rewind(); }
			if (mb != null && !g.activeInHierarchy) StopCoroutines(mb);
		}

		internal static void Refresh(GameObject root)
		{
			if (building.Count > 0 || root == null || root.destroyed) return;
			foreach (GameObject g in Subtree(root))
				foreach (Component c in g.components.ToArray()) UpdateState(c);
		}

		static List<GameObject> Subtree(GameObject root)
		{
			var l = new List<GameObject>();
			void Walk(Transform t) { l.Add(t.go); foreach (Transform ch in t.children) Walk(ch); }
			Walk(root.tr);
			return l;
		}

		internal static void ScheduleDestroy(Object o, float t) => pendingDestroy.Add(new KeyValuePair<Object, double>(o, time + t));

		static void ProcessDestroys()
		{
			for (int guard = 0; guard < 100 && pendingDestroy.Count > 0; guard++)
			{
				var due = pendingDestroy.FindAll(p => p.Value <= time + 1e-6);
				if (due.Count == 0) break;
				pendingDestroy.RemoveAll(p => p.Value <= time + 1e-6);
				foreach (var p in due) if (!p.Key.destroyed) DestroyNow(p.Key);
			}
		}

		internal static void DestroyNow(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject g)
			{
				List<GameObject> all = Subtree(g);
				foreach (GameObject x in all)
					foreach (Component c in x.components.ToArray())
						if (c.liveEnabled) { c.liveEnabled = false; if (c is MonoBehaviour mb) Call(mb, MessagesOf(mb).OnDisable); }
				foreach (GameObject x in all)
					foreach (Component c in x.components.ToArray())
						if (c.awoken && c is MonoBehaviour mb && !c.destroyed) Call(mb, MessagesOf(mb).OnDestroy);
				foreach (GameObject x in all)
				{
					x.destroyed = true;
					foreach (Component c in x.components) { c.destroyed = true; if (c is MonoBehaviour mb) StopCoroutines(mb); }
				}
				Transform t = g.tr;
				if (t.parentTr != null) t.parentTr.children.Remove(t);
			}
			else if (o is Transform)
				Print("Destroying the transform component is not permitted. Destroy the GameObject instead.");
			else if (o is Component c)
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (c.liveEnabled) { c.liveEnabled = false; if (mb != null) Call(mb, MessagesOf(mb).OnDisable); }
				if (c.awoken && mb != null) Call(mb, MessagesOf(mb).OnDestroy);
				c.destroyed = true;
				if (mb != null) StopCoroutines(mb);
				c.go?.components.Remove(c);
			}
			else o.destroyed = true;
		}

		static void Compact()
		{
			objects.RemoveAll(g => g.destroyed);
			comps.RemoveAll(c => c.destroyed);
			tickers.RemoveAll(c => c.destroyed);
			coroutines.RemoveAll(c => c.done);
		}

		internal static void KeepOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.go;
			if (g == null || g.destroyed) return;
			if (g.tr.parentTr != null) { Print("DontDestroyOnLoad only works for root GameObjects or components on root GameObjects."); return; }
			g.sceneData = ddol;
		}

		// ---- Instantiate ----
		internal static Object Clone(Object original, Transform parent, bool setPose, Vector3 pos, Quaternion rot, bool worldStays)
		{
			if (!Object.Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.go;
			if (src == null)
			{
				Object copy = original is Material m ? new Material(m) : original.ShallowCopy();
				copy.name = original.name + "(Clone)";
				return copy;
			}
			var map = new Dictionary<Object, Object>();
			var made = new List<Component>();
			GameObject root = CloneTree(src, null, map, made);
			root.name = src.name + "(Clone)";
			Transform rt = root.tr;
			if (parent != null) { rt.parentTr = parent; parent.children.Add(rt); }
			if (setPose) { rt.position = pos; rt.rotation = rot; }
			else if (parent == null || worldStays) { rt.position = src.tr.position; rt.rotation = src.tr.rotation; }
			foreach (Component c in made) Remap(c, map);
			Refresh(root);
			return original is GameObject ? root : map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			var g = src.tr is RectTransform ? new GameObject(src.name, typeof(RectTransform)) : new GameObject(src.name);
			g.tag = src.tag; g.layer = src.layer; g.activeSelfFlag = src.activeSelfFlag;
			g.tr.lpos = src.tr.lpos; g.tr.lrot = src.tr.lrot; g.tr.lscale = src.tr.lscale;
			if (parent != null) { g.tr.parentTr = parent; parent.children.Add(g.tr); }
			map[src] = g; map[src.tr] = g.tr;
			for (int i = 1; i < src.components.Count; i++)
			{
				Component c = src.components[i];
				var k = (Component)c.ShallowCopy();
				k.go = g;
				k.ResetForClone();
				g.components.Add(k);
				RegisterComponent(k);
				map[c] = k;
				made.Add(k);
			}
			foreach (Transform ch in src.tr.children) CloneTree(ch.go, g.tr, map, made);
			return g;
		}

		static readonly Assembly engineAsm = typeof(Object).Assembly;

		/// <summary>
		/// References to objects of the source hierarchy are swapped for their clones only in
		/// fields declared by types outside the engine assembly: direct fields, the elements of
		/// one-dimensional arrays, and fields whose value is exactly a List&lt;&gt;. Unity also
		/// remaps references inside nested serializable classes and structs.
		/// </summary>
		static void Remap(Component c, Dictionary<Object, Object> map)
		{
			const BindingFlags bf = BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			for (Type t = c.GetType(); t != null && t.Assembly != engineAsm; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(bf))
				{
					object v = f.GetValue(c);
					if (v == null) continue;
					Type ft = f.FieldType;
					if (v is Object o) { if (map.TryGetValue(o, out Object n)) f.SetValue(c, n); }
					else if (v is Array a && a.Rank == 1)
					{
						var copy = (Array)a.Clone();
						for (int i = 0; i < copy.Length; i++) if (copy.GetValue(i) is Object e && map.TryGetValue(e, out Object n)) copy.SetValue(n, i);
						f.SetValue(c, copy);
					}
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && v.GetType() == ft)
					{
						var list = (IList)Activator.CreateInstance(ft, v);
						for (int i = 0; i < list.Count; i++) if (list[i] is Object e && map.TryGetValue(e, out Object n)) list[i] = n;
						f.SetValue(c, list);
					}
				}
		}

		// ---- coroutines ----
		internal const int WaitFrame = 0, WaitSeconds = 1, WaitFixed = 2, WaitEnd = 3, WaitNested = 4;

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (owner.destroyed || owner.go == null || !owner.go.activeInHierarchy)
			{
				Print("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var c = new Coroutine { routine = routine, owner = owner };
			coroutines.Add(c);
			Step(c);
			return c;
		}

		static void Step(Coroutine c)
		{
			if (c.done) return;
			bool more;
			try { more = c.routine.MoveNext(); }
			catch (Exception e) { Report(e); more = false; }
			if (c.done) return;
			if (!more) { Finish(c); return; }
			c.yieldFrame = Time.frameCount;
			switch (c.routine.Current)
			{
				case WaitForSeconds w: c.kind = WaitSeconds; c.resumeAt = (inFixed ? fixedTime : time) + w.seconds; break;
				case WaitForFixedUpdate _: c.kind = WaitFixed; break;
				case WaitForEndOfFrame _: c.kind = WaitEnd; break;
				case Coroutine inner: WaitOn(c, inner); break;
				case IEnumerator e:
					var sub = new Coroutine { routine = e, owner = c.owner };
					coroutines.Add(sub);
					Step(sub);
					WaitOn(c, sub);
					break;
				default: c.kind = WaitFrame; break;
			}
			c.stamp = passId;
		}

		static void WaitOn(Coroutine c, Coroutine inner)
		{
			if (inner.done) { c.kind = WaitFrame; return; }
			c.kind = WaitNested;
			(inner.waiters ??= new List<Coroutine>()).Add(c);
		}

		static void Finish(Coroutine c)
		{
			c.done = true;
			if (c.waiters == null) return;
			foreach (Coroutine w in c.waiters) if (!w.done && w.kind == WaitNested) Step(w);
		}

		internal static void StopCoroutine(Coroutine c) => c.done = true;
		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine c in coroutines)
				if (!c.done && ReferenceEquals(c.owner, owner)) c.done = true;
		}

		static void Resume(int kind)
		{
			passId++;
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || c.stamp == passId) continue;
				bool go = kind == WaitFixed ? c.kind == WaitFixed
					: kind == WaitEnd ? c.kind == WaitEnd
					: c.yieldFrame < Time.frameCount && (c.kind == WaitFrame || (c.kind == WaitSeconds && time >= c.resumeAt - 1e-6));
				if (go) Step(c);
			}
		}

		// ---- the frame ----
		public static void Frame(float dt = 1f / 60f)
		{
			if (inFrame) return;
			inFrame = true;
			try
			{
				Input.BeginFrame();
				Time.frameCount++;
				float sdt = dt * Time.timeScale;
				Time.deltaTime = sdt;
				time += sdt;
				RunStarts();
				fixedAcc += sdt;
				float fdt = Time.fixedDeltaTime;
				// At most 50 fixed steps run in a frame, and the leftover time stays in fixedAcc.
				// Unity instead bounds the catch-up through Time.maximumDeltaTime, which this loop
				// does not use.
				for (int n = 0; fdt > 0 && fixedAcc >= fdt - 1e-7 && n < 50; n++)
				{
					fixedAcc -= fdt;
					fixedTime += fdt;
					inFixed = true;
					Send(m => m.FixedUpdate);
					Physics.Step(fdt);
					inFixed = false;
					Resume(WaitFixed);
				}
				RunStarts();
				Send(m => m.Update);
				// Animators and Animations advance here, after Update and before the coroutines
				// waiting a frame resume. In Unity's frame order, the internal animation update
				// comes after those coroutines.
				foreach (Behaviour b in tickers.ToArray()) if (b.liveEnabled && !b.destroyed) ((ITick)b).Tick(sdt);
				Resume(WaitFrame);
				Send(m => m.LateUpdate);
				// WaitForEndOfFrame coroutines resume straight after LateUpdate, because nothing
				// is rendered; in Unity they resume after the frame has been rendered.
				Resume(WaitEnd);
				ProcessDestroys();
				Compact();
			}
			finally
			{
				inFixed = false;
				Input.EndFrame();
				inFrame = false;
			}
		}

		static void RunStarts()
		{
			foreach (Component c in comps.ToArray())
				if (c is MonoBehaviour mb && !mb.started && mb.liveEnabled && !mb.destroyed)
				{
					mb.started = true;
					Call(mb, MessagesOf(mb).Start);
				}
		}

		static void Send(Func<Messages, Msg> pick)
		{
			foreach (Component c in comps.ToArray())
				if (c is MonoBehaviour mb && mb.started && mb.liveEnabled && !mb.destroyed)
				{
					Msg m = pick(MessagesOf(mb));
					if (m != null) Call(mb, m);
				}
		}

		// ---- scenes ----
		internal static void LoadScene(string name, int index, LoadSceneMode mode)
		{
			if (mode == LoadSceneMode.Single) foreach (SceneData s in loaded.ToArray()) Unload(s);
			var sd = new SceneData(name, index) { loaded = true };
			loaded.Add(sd);
			if (mode == LoadSceneMode.Single || active == null || !active.loaded) active = sd;
			building.Push(sd);
			try { SceneBuilder?.Invoke(name); }
			catch (Exception e) { Report(e); }
			finally { building.Pop(); }
			Print("scene loaded: " + name);
			pendingInit.Add(sd);
			if (building.Count > 0) return;
			while (pendingInit.Count > 0)
			{
				SceneData s = pendingInit[0];
				pendingInit.RemoveAt(0);
				List<GameObject> mine = objects.FindAll(g => !g.destroyed && g.Root.sceneData == s);
				SceneData outer = initializing;
				initializing = s;
				try { foreach (GameObject g in mine) foreach (Component c in g.components.ToArray()) UpdateState(c); }
				finally { initializing = outer; }
			}
		}

		internal static void Unload(SceneData s)
		{
			s.loaded = false;
			loaded.Remove(s);
			foreach (GameObject g in objects.ToArray())
				if (!g.destroyed && g.tr.parentTr == null && g.sceneData == s) DestroyNow(g);
			if (active == s) active = loaded.Count > 0 ? loaded[0] : null;
			Compact();
			Print("scene unloaded: " + s.name);
		}
	}

	internal interface ITick { void Tick(float dt); }
}
