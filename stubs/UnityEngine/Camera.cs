// Stand-in for Unity's Camera and Screen: no rendering, the mapping between world and screen (orthographic, or perspective by
// field of view).
namespace UnityEngine {
	public static class Screen {
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
	}

	public class Camera : Behaviour {
		static Camera made;
		public bool orthographic;
		public float orthographicSize = 5, fieldOfView = 60, nearClipPlane = 0.3f;
		float aspectSet;
		public float aspect { get { return aspectSet > 0 ? aspectSet : (float)Screen.width / Screen.height; } set { aspectSet = value; } }

		// The first enabled camera tagged MainCamera; without one, a camera made on demand at (0, 0, -10).
		public static Camera main {
			get {
				foreach (Camera c in FindObjectsOfType(typeof(Camera)))
					if (c.enabled && c.gameObject.tag == "MainCamera") return c;
				if (made == null) {
					GameObject go = new GameObject("Main Camera");
					go.tag = "MainCamera";
					go.transform.position = new Vector3(0, 0, -10);
					made = go.AddComponent<Camera>();
					made.orthographic = true;
				}
				return made;
			}
		}

		// World units per screen pixel, at distance d before a perspective camera.
		float Unit(float d) { return 2 * (orthographic ? orthographicSize : d * (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2)) / Screen.height; }
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float k = Unit(p.z);
			return transform.position + transform.rotation * new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float k = Unit(l.z);
			return new Vector3(l.x / k + Screen.width / 2f, l.y / k + Screen.height / 2f, l.z);
		}
		public Ray ScreenPointToRay(Vector3 p) {
			Vector3 o = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
			return new Ray(o, orthographic ? transform.rotation * Vector3.forward : o - transform.position);
		}
		// Camera space looks down -z, as the engine's.
		public Matrix4x4 cameraToWorldMatrix { get { return Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one) * Matrix4x4.Scale(new Vector3(1, 1, -1)); } }
		public Matrix4x4 worldToCameraMatrix { get { return cameraToWorldMatrix.inverse; } }
	}
}
