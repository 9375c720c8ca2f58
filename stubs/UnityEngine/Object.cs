// Stand-in for Unity's UnityEngine.Object: names, Destroy, Instantiate (a deep copy of an object with its
// components and children, references inside the copy pointing into the copy) and DontDestroyOnLoad.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = ReferenceEquals(a, null) || a.destroyed, bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : (o == null && !this); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float delay)
		{
			if (!obj) return;
			if (delay <= 0f) Engine.DestroyNow(obj);
			else Engine.Schedule(Time.time + delay, () => Engine.DestroyNow(obj));
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
			// The flag goes to the root even when a child or its component is passed; Unity's
			// DontDestroyOnLoad works only on root objects and warns for others.
			if (go != null) go.transform.root.gameObject.keep = true;
		}

		public static Object Instantiate(Object original) { return Engine.Clone(original, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			Object copy = Engine.Clone(original, null);
			Transform t = (copy as GameObject)?.transform ?? (copy as Component)?.transform;
			if (t != null) { t.position = position; t.rotation = rotation; }
			return copy;
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in Engine.AllObjects())
				if (go.activeInHierarchy) { T c = go.GetComponent(typeof(T)) as T; if (c) return c; }
			return null;
		}
	}

	public class HideInInspector : Attribute { }
	public class SerializeField : Attribute { }
	/// <summary>
	/// The type is dropped, so AddComponent here adds no required component, as Unity's would.
	/// </summary>
	public class RequireComponent : Attribute { public RequireComponent(Type t) { } }
}
