// The engine's part of the stand-in: the objects in the open scenes, the frame loop that the host drives
// (Awake, Start, FixedUpdate, Update, coroutines, Invoke timers), scene loading through the scene table the
// host registers, the field fill that stands for scene files, and Instantiate's copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 0.02f;
		const int FillDepth = 3;

		static readonly List<GameObject> roots = new List<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<Timer> timers = new List<Timer>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly List<KeyValuePair<string, bool>> pendingLoads = new List<KeyValuePair<string, bool>>();
		internal static bool Filling;

		class Timer { public MonoBehaviour owner; public string method; public Action action; public float at, repeat; }

		/// <summary>The host's scene table: the builder that makes the root objects of each scene.</summary>
		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static bool QuitRequested { get; internal set; }

		internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
		internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
		public static IEnumerable<GameObject> Roots() { return roots.ToArray(); }
		public static IEnumerable<GameObject> AllObjects() { return roots.ToArray().SelectMany(r => r.Hierarchy(true)); }

		/// <summary>Builds the named scene now; LoadLevel (not additive) first destroys every root not kept.</summary>
		public static void LoadScene(string name, bool additive)
		{
			if (!scenes.TryGetValue(name, out Action build)) { Debug.LogError("Scene '" + name + "' is not in the scene table"); return; }
			if (!additive)
				foreach (GameObject root in roots.ToArray()) if (!root.keep) DestroyNow(root);
			Build(build);
		}

		/// <summary>Runs a builder as a scene file would load: the objects it makes get the field fill, then Awake.</summary>
		public static void Build(Action build)
		{
			HashSet<GameObject> before = new HashSet<GameObject>(AllObjects());
			bool wasFilling = Filling;
			Filling = true;
			try
			{
				build();
				foreach (GameObject go in AllObjects().Where(go => !before.Contains(go)).ToList())
					foreach (Component c in go.components.ToArray()) Fill(c);
			}
			finally { Filling = wasFilling; }
			if (Filling) return;
			foreach (GameObject go in AllObjects().Where(go => !before.Contains(go)).ToList())
				if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) Awaken(c);
		}

		/// <summary>Ends every object, coroutine, timer and pending load: a fresh start for the next run.</summary>
		public static void Reset()
		{
			foreach (GameObject root in roots.ToArray()) DestroyNow(root);
			coroutines.Clear(); timers.Clear(); pendingLoads.Clear();
			QuitRequested = false;
		}

		internal static void QueueLoad(string name, bool additive) { pendingLoads.Add(new KeyValuePair<string, bool>(name, additive)); }
		internal static bool Loading { get { return pendingLoads.Count > 0; } }

		/// <summary>Gives each public object field of a scene or prefab component that is still null a child
		/// object named after the field, as the scene file would.</summary>
		internal static void Fill(Component c)
		{
			if (c is Transform || Depth(c.gameObject) >= FillDepth) return;
			// Unity leaves an unset reference null. Here, each public object-type field that is
			// still null, and each null or destroyed element of an object array or list, gets a
			// new child object named after the field, with the index added for elements. Scripts
			// then find an object where the scene would have set one.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				Type t = f.FieldType;
				Type element = t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
				if (element != null && IsObjectType(element))
				{
					System.Collections.IList list = (System.Collections.IList)f.GetValue(c);
					if (list == null) { f.SetValue(c, t.IsArray ? Array.CreateInstance(element, 0) : Activator.CreateInstance(t)); continue; }
					for (int i = 0; i < list.Count; i++)
						if (list[i] == null || !(Object)list[i]) list[i] = MakeChild(c.gameObject, f.Name + i, element);
				}
				else if (IsObjectType(t) && (f.GetValue(c) == null)) f.SetValue(c, MakeChild(c.gameObject, f.Name, t));
			}
		}

		static int Depth(GameObject go) { int d = 0; for (Transform t = go.transform; t.parent != null && t.gameObject.asset; t = t.parent) d++; return d; }
		static bool IsObjectType(Type t) { return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour)); }

		static Object MakeChild(GameObject parent, string name, Type type)
		{
			GameObject go = new GameObject(name, false) { asset = true };
			go.transform.attachTo(parent.transform);
			if (type == typeof(GameObject)) return go;
			if (type == typeof(Transform)) return go.transform;
			return go.GetComponent(type);
		}

		/// <summary>A new object standing for a prefab asset (Resources.Load): outside the scene until instantiated.</summary>
		public static GameObject MakeAsset(string name) { return new GameObject(name, false) { asset = true }; }

		internal static void Awaken(Component c)
		{
			MonoBehaviour m = c as MonoBehaviour;
			if (m == null || m.awoken || m.destroyed) return;
			m.awoken = true;
			Call(m, "Awake", null);
			if (m.enabled && !m.destroyed && m.gameObject.activeInHierarchy) Call(m, "OnEnable", null);
		}

		internal static void ActivityChanged(GameObject go, bool wasActive)
		{
			bool now = go.activeInHierarchy;
			if (now == wasActive) return;
			foreach (GameObject o in go.Hierarchy(true).ToArray())
			{
				if (!o.activeInHierarchy && now) continue;
				foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToArray())
				{
					if (now) { if (!m.awoken) Awaken(m); else if (m.enabled) Call(m, "OnEnable", null); }
					else if (m.awoken && m.enabled) Call(m, "OnDisable", null);
				}
				if (!now) coroutines.RemoveAll(co => co.owner.gameObject == o);
			}
		}

		internal static void EnabledChanged(Behaviour b)
		{
			if (b is MonoBehaviour m && m.awoken && m.gameObject.activeInHierarchy) Call(m, m.enabled ? "OnEnable" : "OnDisable", null);
		}

		/// <summary>One frame: Start where due, FixedUpdate, Update, coroutines, timers, then pending scene loads.</summary>
		public static void Step()
		{
			// Each Step advances time by exactly FrameTime, whatever the wall clock does, so 50
			// Steps make one second of Time.time; Unity's frame time follows real elapsed time.
			Time.Advance(FrameTime);
			List<MonoBehaviour> live = Live();
			foreach (MonoBehaviour m in live)
				if (!m.started && IsLive(m)) { m.started = true; Call(m, "Start", null); }
			foreach (MonoBehaviour m in live) if (IsLive(m)) Call(m, "FixedUpdate", null);
			Physics.Simulate(FrameTime);
			// No LateUpdate is called here; Unity calls it on every live behaviour after all
			// Updates of the frame.
			foreach (MonoBehaviour m in live) if (IsLive(m)) Call(m, "Update", null);
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.done && (co.waitFor != null ? co.waitFor() : Time.time >= co.wakeAt)) Advance(co);
			coroutines.RemoveAll(co => co.done);
			foreach (Timer t in timers.ToArray())
			{
				if (Time.time < t.at || !timers.Contains(t)) continue;
				if (t.repeat > 0f) t.at += t.repeat; else timers.Remove(t);
				if (t.action != null) t.action();
				else if (IsLive(t.owner)) Call(t.owner, t.method, null);
			}
			timers.RemoveAll(t => t.owner != null && t.owner.destroyed);
			Input.EndFrame();
			while (pendingLoads.Count > 0)
			{
				KeyValuePair<string, bool> load = pendingLoads[0];
				pendingLoads.RemoveAt(0);
				LoadScene(load.Key, load.Value);
			}
		}

		static List<MonoBehaviour> Live() { return AllObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList(); }
		static bool IsLive(MonoBehaviour m) { return m != null && !m.destroyed && m.enabled && m.awoken && m.gameObject.activeInHierarchy; }

		/// <summary>Sends a message to every live component of every active object, as Unity does for application events.</summary>
		public static void Broadcast(string method, object arg)
		{
			foreach (MonoBehaviour m in Live()) if (IsLive(m)) Invoke(m, method, arg);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine(owner, routine);
			coroutines.Add(co);
			Advance(co);
			return co;
		}

		static void Advance(Coroutine co)
		{
			co.waitFor = null;
			while (co.stack.Count > 0)
			{
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.stack.Clear(); break; }
				if (!more) { co.stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
				if (y is WaitForSeconds w) co.wakeAt = Time.time + w.seconds;
				else if (y is WWW www) co.waitFor = () => www.isDone;
				else if (y is Coroutine other) co.waitFor = () => other.done;
				else co.wakeAt = Time.time;
				return;
			}
			co.done = true;
		}

		internal static void StopCoroutines(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == owner && (routine == null || c.stack.Contains(routine)))) co.done = true;
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeat)
		{
			timers.Add(new Timer { owner = owner, method = method, at = Time.time + time, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method) { timers.RemoveAll(t => t.owner == owner && (method == null || t.method == method)); }
		internal static void Schedule(float at, Action action) { timers.Add(new Timer { action = action, at = at }); }

		/// <summary>Calls the named method if the component has one; false when it has none.</summary>
		public static bool Invoke(Component c, string method, object arg)
		{
			MethodInfo mi = Find(c.GetType(), method, arg);
			if (mi == null) return false;
			object result = Call(c, mi, arg);
			if (result is IEnumerator routine && c is MonoBehaviour m) StartCoroutine(m, routine);
			return true;
		}

		internal static object Call(Component c, string method, object arg)
		{
			MethodInfo mi = Find(c.GetType(), method, arg);
			return mi == null ? null : Call(c, mi, arg);
		}

		static object Call(Component c, MethodInfo mi, object arg)
		{
			try { return mi.Invoke(c, mi.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
		}

		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static MethodInfo Find(Type type, string name, object arg)
		{
			string key = type.FullName + ":" + name + ":" + (arg != null);
			if (methods.TryGetValue(key, out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length <= 1)
					.OrderBy(m => m.GetParameters().Length == (arg != null ? 1 : 0) ? 0 : 1).FirstOrDefault();
			return methods[key] = found;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (GameObject o in go.Hierarchy(true).Reverse().ToArray())
				{
					foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>().ToArray())
						if (m.awoken) { if (m.enabled && o.activeInHierarchy) Call(m, "OnDisable", null); Call(m, "OnDestroy", null); }
					foreach (Component c in o.components) c.destroyed = true;
					o.destroyed = true;
				}
				Transform p = go.transform.parent;
				if (p != null) p.children.Remove(go.transform); else roots.Remove(go);
				coroutines.RemoveAll(co => co.owner.destroyed);
			}
			else if (obj is Component c)
			{
				if (c is Transform) { DestroyNow(c.gameObject); return; }
				if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy", null);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		/// <summary>Instantiate: copies the object, its components and children; references inside the copy are
		/// pointed at the copy's own parts.</summary>
		internal static Object Clone(Object original, Transform parent)
		{
			GameObject source = original as GameObject ?? (original as Component)?.gameObject;
			if (source == null) return original;
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, parent, map);
			foreach (KeyValuePair<object, object> pair in map.ToArray())
				if (pair.Value is Component c && !(c is Transform)) Remap(c, map);
			foreach (GameObject go in copy.Hierarchy(false)) foreach (Component c in go.components.ToArray()) Awaken(c);
			return original is Component oc ? (Object)map[oc] : copy;
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
		{
			// A copy made under a parent keeps the source's name. Unity appends "(Clone)" to the
			// top copy even when a parent is given.
			GameObject go = new GameObject(parent == null ? source.name + "(Clone)" : source.name, parent == null)
			{ tag = source.tag, layer = source.layer, activeFlag = source.activeFlag, asset = source.asset };
			if (parent != null) go.transform.attachTo(parent);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			map[source] = go; map[source.transform] = go.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform || c.destroyed) continue;
				// MemberwiseClone copies every field, private and non-serialized ones too, and
				// shares reference-type values with the source. Remap later replaces only lists
				// and arrays of Object elements, so lists of other types stay shared between
				// source and copy; Unity copies only serialized fields and gives the copy its own
				// lists.
				Component cc = (Component)MemberwiseCopy(c);
				cc.attach(go);
				if (cc is MonoBehaviour m) { m.awoken = false; m.started = false; }
				if (cc is Collider col) col.touching = new HashSet<Collider>();   // a copy touches nothing yet
				go.components.Add(cc);
				map[c] = cc;
			}
			foreach (Transform child in source.transform.children.ToArray()) CopyTree(child.gameObject, go.transform, map);
			return go;
		}

		static readonly MethodInfo memberwise = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
		static object MemberwiseCopy(object o) { return memberwise.Invoke(o, null); }

		static void Remap(Component c, Dictionary<object, object> map)
		{
			for (Type t = c.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
				{
					object v = f.GetValue(c);
					if (v != null && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
					else if (v is IList list && typeof(Object).IsAssignableFrom(v is Array ? v.GetType().GetElementType() : v.GetType().IsGenericType ? v.GetType().GetGenericArguments()[0] : typeof(object)))
					{
						// an array or list of the copy's own, as Unity serializes it
						IList copy = v is Array a ? (IList)a.Clone() : (IList)Activator.CreateInstance(v.GetType(), v);
						for (int i = 0; i < copy.Count; i++) { object e = copy[i]; if (e != null && map.TryGetValue(e, out object me)) copy[i] = me; }
						f.SetValue(c, copy);
					}
				}
		}
	}
}
