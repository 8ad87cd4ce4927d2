// Stand-in for UnityEngine.Transform: parent/children, local and world position, rotation, scale, Find by name or path.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Transform : Component, IEnumerable {
		internal Transform parentT;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition { get; set; }
		public Quaternion localRotation { get; set; } = Quaternion.identity;
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		public Transform parent { get { return parentT; } set { SetParent(value, true); } }
		public Transform root { get { var t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public void SetParent(Transform p, bool worldPositionStays) {
			if (ReferenceEquals(p, parentT)) return;
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			bool was = go.activeInHierarchy, wasAsset = go.IsAsset;
			parentT?.children.Remove(this);
			parentT = p;
			p?.children.Add(this);
			if (worldPositionStays) { position = wp; rotation = wr; localScale = p == null ? ws : Div(ws, p.lossyScale); }
			Engine.Reparented(go, was, wasAsset);
		}

		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
		}
		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }

		static Vector3 Div(Vector3 a, Vector3 b) { return new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z); }
		/// <summary>
		/// Here the whole parent chain's scale is applied as one per-axis product before the world
		/// rotation. Unity composes each ancestor's full matrix, so the results differ once a
		/// rotated ancestor has non-uniform scale.
		/// </summary>
		public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
		public Vector3 InverseTransformPoint(Vector3 p) { return Div(Quaternion.Inverse(rotation) * (p - position), lossyScale); }

		public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z), Space.Self); }
		public void Translate(Vector3 v, Space relativeTo) { position = position + (relativeTo == Space.Self ? rotation * v : v); }
		public void Rotate(float x, float y, float z, Space relativeTo) { Rotate(new Vector3(x, y, z), relativeTo); }
		public void Rotate(Vector3 e, Space relativeTo) {
			var q = Quaternion.Euler(e.x, e.y, e.z);
			if (relativeTo == Space.Self) localRotation = localRotation * q; else rotation = q * rotation;
		}

		/// <summary>
		/// An index out of range throws the list's ArgumentOutOfRangeException here, whereas Unity
		/// throws a UnityException.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
		public int childCount { get { return children.Count; } }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		// Child by name or "a/b" path; inactive children too.
		public Transform Find(string name) {
			Transform t = this;
			foreach (var part in name.Split('/')) {
				Transform next = null;
				foreach (var c in t.children) if (c.go.objName == part) { next = c; break; }
				if (next == null) return null;
				t = next;
			}
			return t;
		}
		public Transform FindChild(string name) { return Find(name); }
	}
}
