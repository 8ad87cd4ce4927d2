using UnityEngine;

/// <summary>
/// Shared access to the level's managers and sizing of board objects to the cell size.
/// </summary>
public static class JMFUtils {
	static GameManager current;
	/// <summary>The running level's GameManager (set by its Awake; looked up when missing).</summary>
	public static GameManager gm {
		get {
			if (current == null) {
				Object[] found = Object.FindObjectsOfType(typeof(GameManager));
				current = found.Length > 0 ? (GameManager)found[0] : null;
			}
			return current;
		}
		set { current = value; }
	}
	public static WinningConditions wc {
		get { return gm != null ? gm.GetComponent<WinningConditions>() : null; }
	}
	public static bool isPooling {
		get { return gm != null && gm.usingPoolManager; }
	}
	/// <summary>Fits a unit-sized object to one cell.</summary>
	public static void autoScale(GameObject obj) {
		autoScaleRatio(obj, 1f);
	}
	public static void autoScaleHexagon(GameObject obj) {
		autoScaleRatio(obj, 1.15f);
	}
	public static void autoScaleRatio(GameObject obj, float ratio) {
		float s = gm.size * ratio;
		obj.transform.localScale = new Vector3(s, s, s);
	}
	/// <summary>Placeholder objects are unit quads, so the bounds follow the object's scale.</summary>
	public static Bounds findObjectBounds(GameObject obj) {
		return new Bounds(obj.transform.position, obj.transform.localScale);
	}
}
