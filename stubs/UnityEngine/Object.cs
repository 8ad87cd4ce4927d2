// Stand-in for UnityEngine.Object: names, the engine's null test, Instantiate (deep clone), Destroy, Find.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		internal string objName = "";

		public string name {
			get { return this is Component c ? c.gameObject.objName : objName; }
			set { if (this is Component c) c.gameObject.objName = value; else objName = value; }
		}
		/// <summary>
		/// Identity hash codes can repeat between live objects, while Unity's instance IDs are
		/// unique to each loaded object.
		/// </summary>
		public int GetInstanceID() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		static bool Dead(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) {
			bool an = Dead(a), bn = Dead(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Dead(o); }
		public override bool Equals(object o) { return o is Object u ? this == u : o == null && destroyed; }
		public override int GetHashCode() { return GetInstanceID(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float delay) { if (!Dead(obj)) Engine.QueueDestroy(obj, delay); }
		public static void DestroyImmediate(Object obj) { if (!Dead(obj)) Engine.DestroyNow(obj); }
		public static void DontDestroyOnLoad(Object target) {
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.keep = true;
		}
		public static Object[] FindObjectsOfType(Type type) {
			var r = new List<Object>();
			foreach (var go in Engine.Live())
				if (go.activeInHierarchy) {
					if (type.IsInstanceOfType(go)) r.Add(go);
					foreach (var c in go.comps) if (type.IsInstanceOfType(c)) r.Add(c);
				}
			return r.ToArray();
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return Array.ConvertAll(FindObjectsOfType(typeof(T)), o => (T)o); }
		public static Object FindObjectOfType(Type type) { var a = FindObjectsOfType(type); return a.Length > 0 ? a[0] : null; }
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Clone(original, null, null); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Clone(original, position, rotation); }

		static Object Clone(Object original, Vector3? pos, Quaternion? rot) {
			if (Dead(original)) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject ?? (original as Component)?.gameObject;
			// Objects outside a GameObject are copied field by field here, so their
			// reference-typed fields are shared with the original, while Unity copies their
			// serialized data.
			if (src == null) { var o = (Object)original.MemberwiseClone(); o.destroyed = false; return o; }
			var map = new Dictionary<Object, Object>();
			GameObject copy;
			Engine.defer++;
			try {
				copy = CloneTree(src, null, map);
				copy.objName += "(Clone)";
				if (pos.HasValue) copy.transform.position = pos.Value;
				if (rot.HasValue) copy.transform.rotation = rot.Value;
				foreach (var kv in map)
					if (kv.Key is Component c && !(c is Transform)) CopyFields(c, kv.Value, map, 0);
			} finally { Engine.defer--; }
			Engine.Flush();
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map) {
			var go = new GameObject(src.objName);
			go.tag = src.tag; go.layer = src.layer; go.activeSelf = src.activeSelf;
			map[src] = go; map[src.transform] = go.transform;
			Transform t = go.transform, s = src.transform;
			if (parent != null) t.SetParent(parent, false);
			t.localPosition = s.localPosition; t.localRotation = s.localRotation; t.localScale = s.localScale;
			foreach (var c in src.comps.ToArray()) {
				if (c is Transform) continue;
				var n = go.AddComponent(c.GetType());
				if (c is Behaviour b) ((Behaviour)n).enabledSelf = b.enabledSelf;
				map[c] = n;
			}
			foreach (var ch in s.children.ToArray()) CloneTree(ch.gameObject, t, map);
			return go;
		}

		// Serialized fields: public or [SerializeField], not static, not [NonSerialized]; plus backing fields of public auto-properties.
		internal static IEnumerable<FieldInfo> SerializedFields(Type t) {
			for (; t != null && t != typeof(object) && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsNotSerialized || f.IsInitOnly) continue;
					// Unity does not serialize auto-property backing fields unless they are marked
					// [field: SerializeField]. Here the backing field of any auto-property with a
					// public getter counts as serialized, so Instantiate copies it and
					// InitSerialized fills it.
					bool auto = f.Name.EndsWith(">k__BackingField") && t.GetProperty(f.Name.Substring(1, f.Name.IndexOf('>') - 1))?.GetGetMethod() != null;
					if (f.IsPublic || auto || f.IsDefined(typeof(SerializeField), true)) yield return f;
				}
		}

		static void CopyFields(object from, object to, Dictionary<Object, Object> map, int depth) {
			foreach (var f in SerializedFields(from.GetType())) {
				object v = f.GetValue(from);
				if (CopyValue(ref v, f.FieldType, map, depth)) f.SetValue(to, v);
			}
		}

		static bool CopyValue(ref object v, Type type, Dictionary<Object, Object> map, int depth) {
			if (v == null || type.IsValueType || v is string || v.GetType().IsValueType) return true;
			if (v is Object o) { if (map.TryGetValue(o, out var m)) v = m; return true; }
			if (v is Array a) {
				var na = (Array)a.Clone();
				for (int i = 0; i < na.Length; i++) { object e = na.GetValue(i); if (CopyValue(ref e, a.GetType().GetElementType(), map, depth + 1)) na.SetValue(e, i); }
				v = na; return true;
			}
			if (v is IList l && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) {
				var nl = (IList)Activator.CreateInstance(v.GetType());
				foreach (var e0 in l) { object e = e0; CopyValue(ref e, type.GetGenericArguments()[0], map, depth + 1); nl.Add(e); }
				v = nl; return true;
			}
			if (Plain(v.GetType()) && depth < 7) {
				object n = Activator.CreateInstance(v.GetType());
				CopyFields(v, n, map, depth + 1);
				v = n; return true;
			}
			return false;
		}

		// A [Serializable] class of the game or a plugin, which the engine serializes by value.
		static bool Plain(Type t) {
			return t.IsClass && !t.IsAbstract && (t.Attributes & TypeAttributes.Serializable) != 0 && t.Assembly != typeof(object).Assembly
				&& !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t) && t.GetConstructor(Type.EmptyTypes) != null;
		}

		// Fresh serialized fields as the engine leaves them: "" strings, empty arrays and lists, new [Serializable] objects.
		internal static void InitSerialized(object obj, int depth) {
			foreach (var f in SerializedFields(obj.GetType())) {
				if (f.GetValue(obj) != null) continue;
				Type t = f.FieldType;
				object v = null;
				if (t == typeof(string)) v = "";
				else if (t.IsArray && t.GetArrayRank() == 1) v = Array.CreateInstance(t.GetElementType(), 0);
				else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) v = Activator.CreateInstance(t);
				else if (depth < 7 && Plain(t)) { v = Activator.CreateInstance(t); InitSerialized(v, depth + 1); }
				if (v != null) f.SetValue(obj, v);
			}
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	/// <summary>
	/// Only Self is declared here, with the value 0, while Unity's Space has World as 0 and Self as
	/// 1.
	/// </summary>
	public enum Space { Self }
}
