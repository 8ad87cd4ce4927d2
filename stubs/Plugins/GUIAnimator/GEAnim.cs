// Stand-in for GUI Animator's GEAnim: moving in shows the object at once; moving out hides it (SetActive(false)) once the
// move has taken `moveOutTime` seconds on the frame clock. ResetAllChildren puts the child GEAnims back to before their move-in (hidden).
using UnityEngine;

public class GEAnim : MonoBehaviour {
	public float moveOutTime = 0.5f;
	float mHideIn = -1f;

	public void MoveIn() { MoveIn(eGUIMove.Self); }

	public void MoveIn(eGUIMove moveType) {
		foreach (GEAnim a in Targets(moveType)) { a.mHideIn = -1f; a.gameObject.SetActive(true); }
	}

	public void MoveOut(eGUIMove moveType) {
		foreach (GEAnim a in Targets(moveType)) if (a.gameObject.activeInHierarchy) a.mHideIn = a.moveOutTime; else a.gameObject.SetActive(false);
	}

	public void ResetAllChildren() {
		foreach (GEAnim a in Targets(eGUIMove.Children)) { a.mHideIn = -1f; a.gameObject.SetActive(false); }
	}

	GEAnim[] Targets(eGUIMove moveType) {
		if (moveType == eGUIMove.Self) return new GEAnim[] { this };
		System.Collections.Generic.List<GEAnim> l = new System.Collections.Generic.List<GEAnim>(GetComponentsInChildren<GEAnim>(true));
		if (moveType == eGUIMove.Children) l.Remove(this);
		return l.ToArray();
	}

	void Update() {
		if (mHideIn < 0f) return;
		mHideIn -= Time.deltaTime;
		if (mHideIn <= 0f) { mHideIn = -1f; gameObject.SetActive(false); }
	}
}
