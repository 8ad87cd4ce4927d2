// Stand-in for NGUI's UICamera: the UI event camera; Raycast hits colliders under the same root as a UICamera (the UI tree).
using System.Collections.Generic;
using UnityEngine;

public class UICamera : MonoBehaviour {
	public static List<UICamera> list = new List<UICamera>();
	public static RaycastHit lastHit;
	static Camera mCurrent;

	public Camera cachedCamera { get { return GetComponent<Camera>(); } }

	// The camera that handled the last event; as in NGUI, the first UI camera when none did.
	public static Camera currentCamera {
		get { return mCurrent != null ? mCurrent : mainCamera; }
		set { mCurrent = value; }
	}

	public static Camera mainCamera {
		get {
			list.RemoveAll(c => c == null);
			foreach (UICamera c in list) if (c.enabled && c.gameObject.activeInHierarchy && c.cachedCamera != null) return c.cachedCamera;
			return Camera.main;
		}
	}

	void OnEnable() { if (!list.Contains(this)) list.Add(this); }
	void OnDisable() { list.Remove(this); }

	public static bool Raycast(Vector3 inPos) {
		list.RemoveAll(c => c == null);
		foreach (UICamera c in list.ToArray()) {
			Camera cam = c.cachedCamera;
			if (!c.enabled || cam == null || !c.gameObject.activeInHierarchy) continue;
			RaycastHit hit;
			if (Physics.Raycast(cam.ScreenPointToRay(inPos), out hit) && hit.collider.transform.root == c.transform.root) {
				lastHit = hit;
				mCurrent = cam;
				return true;
			}
		}
		return false;
	}
}
