// Stand-in for Unity's Physics raycasts, Collider, BoxCollider and RaycastHit: rays against the boxes of enabled colliders on active objects.
using System.Collections.Generic;

namespace UnityEngine {
	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics {
		public const int DefaultRaycastLayers = -5;
		public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			var l = new List<RaycastHit>();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider))) {
				RaycastHit h;
				if ((layerMask & 1 << c.gameObject.layer) != 0 && c.Raycast(ray, out h, maxDistance)) l.Add(h);
			}
			l.Sort((a, b) => a.distance.CompareTo(b.distance));
			return l.ToArray();
		}
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) {
			RaycastHit[] a = RaycastAll(ray, maxDistance, layerMask);
			hit = a.Length > 0 ? a[0] : new RaycastHit();
			return a.Length > 0;
		}
	}

	public class Collider : Behaviour {
		public bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit();
			float d;
			if (!enabled || !LocalHit(ray, out d) || d > maxDistance) return false;
			hit.collider = this; hit.distance = d; hit.point = ray.GetPoint(d);
			return true;
		}
		internal virtual bool LocalHit(Ray ray, out float d) { d = 0; return false; }
	}

	public class BoxCollider : Collider {
		public Vector3 center, size = Vector3.one;
		// The ray is taken into the box's own space, where the box is center +- size/2; distances stay those of the world ray.
		internal override bool LocalHit(Ray ray, out float d) {
			Vector3 s = transform.lossyScale;
			Quaternion qi = Quaternion.Inverse(transform.rotation);
			d = 0;
			if (s.x == 0 || s.y == 0 || s.z == 0) return false;
			Vector3 o = qi * (ray.origin - transform.position), dir = qi * ray.direction;
			o = new Vector3(o.x / s.x, o.y / s.y, o.z / s.z); dir = new Vector3(dir.x / s.x, dir.y / s.y, dir.z / s.z);
			Vector3 h = size * 0.5f;
			return Bounds.Slab(center - Vector3.Max(h, -h), center + Vector3.Max(h, -h), o, dir, out d);
		}
	}
}
