/*
 * Component that deletes itself as soon as it starts, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class AutoBreakPrefabConnection : MonoBehaviour {
	void Start () {
		DestroyImmediate(this);
	}
}
