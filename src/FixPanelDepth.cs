/*
 * Component that deletes itself as soon as it starts, even in edit mode.
 */
using UnityEngine;

[ExecuteInEditMode]
public class FixPanelDepth : MonoBehaviour {
	void Start () {
		DestroyImmediate(this);
	}
}
