// Stand-in for UnityEngine.GameObject: name, tag, active flags, components, messages, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public sealed class GameObject : Object {
		internal List<Component> comps = new List<Component>();
		internal bool keep, asset;
		Transform tr;
		/// <summary>
		/// Any string can be assigned as the tag here, while Unity throws a UnityException when the
		/// tag is not defined in the project's tag list.
		/// </summary>
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; internal set; } = true;

		public GameObject(string name) {
			objName = name;
			tr = new Transform(); tr.go = this; comps.Add(tr);
			Engine.all.Add(this);
		}

		public Transform transform { get { return tr; } }
		public GameObject gameObject { get { return this; } }
		public bool activeInHierarchy { get { return !destroyed && activeSelf && (tr.parentT == null || tr.parentT.gameObject.activeInHierarchy); } }
		internal bool IsAsset { get { return tr.root.gameObject.asset; } }

		public void SetActive(bool value) {
			if (activeSelf == value) return;
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.ActiveChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			comps.Add(c);
			InitSerialized(c, 0);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>() { foreach (var c in comps) if (c is T t) return t; return default(T); }
		public Component GetComponent(Type type) { foreach (var c in comps) if (type.IsInstanceOfType(c)) return c; return null; }
		public Component GetComponent(string type) { foreach (var c in comps) if (c.GetType().Name == type) return c; return null; }
		public T[] GetComponents<T>() { var r = new List<T>(); foreach (var c in comps) if (c is T t) r.Add(t); return r.ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
		public T GetComponentInChildren<T>(bool includeInactive) { var a = GetComponentsInChildren<T>(includeInactive); return a.Length > 0 ? a[0] : default(T); }
		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
		public T[] GetComponentsInChildren<T>(bool includeInactive) { var r = new List<T>(); Collect(this, includeInactive, r); return r.ToArray(); }
		static void Collect<T>(GameObject g, bool inactive, List<T> r) {
			if (!inactive && !g.activeInHierarchy) return;
			foreach (var c in g.comps) if (c is T t) r.Add(t);
			foreach (var ch in g.tr.children) Collect(ch.gameObject, inactive, r);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options) {
			bool any = false;
			if (activeInHierarchy) foreach (var c in comps.ToArray()) if (c is MonoBehaviour && !c.destroyed) any |= Engine.Call(c, methodName, value);
			if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		// By name, or by path ("a/b", "/root/a/b") matched against the object's parents, among active objects.
		public static GameObject Find(string name) { return Engine.FindPath(name, true); }
	}
}
