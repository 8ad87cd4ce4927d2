// Stand-in for Unity's Camera and Screen: no rendering, one linear (orthographic) mapping between world and screen.
namespace UnityEngine {
	public static class Screen {
		public static int width { get; set; } = 720;
		public static int height { get; set; } = 1280;
	}

	public class Camera : Behaviour {
		static Camera made;
		public float orthographicSize = 5, nearClipPlane = 0.3f;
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
				}
				return made;
			}
		}

		// World units per screen pixel.
		float Unit { get { return 2 * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			float k = Unit;
			return transform.position + transform.rotation * new Vector3((p.x - Screen.width / 2f) * k, (p.y - Screen.height / 2f) * k, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w) {
			Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
			float k = Unit;
			return new Vector3(l.x / k + Screen.width / 2f, l.y / k + Screen.height / 2f, l.z);
		}
		public Ray ScreenPointToRay(Vector3 p) {
			return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), transform.rotation * Vector3.forward);
		}
		// Camera space looks down -z, as the engine's.
		public Matrix4x4 cameraToWorldMatrix { get { return Matrix4x4.TRS(transform.position, transform.rotation, Vector3.one) * Matrix4x4.Scale(new Vector3(1, 1, -1)); } }
		public Matrix4x4 worldToCameraMatrix { get { return cameraToWorldMatrix.inverse; } }
	}
}
