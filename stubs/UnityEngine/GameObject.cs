// Stand-in for Unity's GameObject: components, activity, tag and layer, Find, SendMessage, and the old
// shortcuts (collider, rigidbody, renderer, camera, animation). An object that stands for a scene or prefab
// asset (asset == true) answers GetComponent<T>() by adding T, as the asset would hold it.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool activeFlag = true;
		internal bool keep;
		internal bool asset;
		readonly Transform ownTransform;

		/// <summary>
		/// Any string is taken as a tag here; Unity throws when a tag that is not defined in its
		/// tag manager is assigned.
		/// </summary>
		public string tag = "Untagged";
		public int layer;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) : this(name, true) { }
		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			ownTransform = new Transform();
			ownTransform.attach(this);
			components.Add(ownTransform);
			if (inScene) Engine.AddRoot(this);
		}

		public Transform transform { get { return ownTransform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return activeFlag; } }
		public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
		public bool activeInHierarchy
		{
			get { for (Transform t = ownTransform; t != null; t = t.parent) if (!t.gameObject.activeFlag) return false; return true; }
		}

		public void SetActive(bool value)
		{
			if (activeFlag == value) return;
			bool was = activeInHierarchy;
			activeFlag = value;
			Engine.ActivityChanged(this, was);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.attach(this);
			components.Add(c);
			if (asset) Engine.Fill(c);
			if (activeInHierarchy && !Engine.Filling) Engine.Awaken(c);
			return c;
		}
		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type type)
		{
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			if (asset && !type.IsAbstract && type != typeof(Component)) return AddComponent(type);
			return null;
		}
		public T GetComponent<T>() where T : class { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(string typeName)
		{
			foreach (Component c in components) if (c.GetType().Name == typeName && !c.destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() where T : class { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }

		public T GetComponentInChildren<T>() where T : class
		{
			foreach (GameObject go in Hierarchy(false)) { T c = go.components.Where(x => !x.destroyed).OfType<T>().FirstOrDefault(); if (c != null) return c; }
			return null;
		}
		public T[] GetComponentsInChildren<T>() where T : class { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) where T : class
		{
			return Hierarchy(includeInactive).SelectMany(go => go.components.Where(x => !x.destroyed).OfType<T>()).ToArray();
		}

		internal IEnumerable<GameObject> Hierarchy(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			yield return this;
			foreach (Transform child in ownTransform.children.ToArray())
				foreach (GameObject go in child.gameObject.Hierarchy(includeInactive)) yield return go;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour && !c.destroyed && Engine.Invoke(c, methodName, value)) received = true;
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		public bool CompareTag(string t) { return tag == t; }

		public Collider collider { get { return GetComponent<Collider>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }

		public static GameObject Find(string name)
		{
			if (name.Contains("/"))
			{
				string[] parts = name.Trim('/').Split('/');
				foreach (GameObject root in Engine.Roots())
					if (root.name == parts[0] && root.activeFlag)
					{
						Transform t = parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
						if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
					}
				return null;
			}
			foreach (GameObject go in Engine.AllObjects()) if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}
		public static GameObject FindWithTag(string tag)
		{
			// A tag that is not defined simply yields null here, while Unity's FindWithTag throws
			// for it.
			foreach (GameObject go in Engine.AllObjects()) if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}
}
