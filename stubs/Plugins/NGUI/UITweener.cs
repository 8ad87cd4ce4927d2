// Stand-in for NGUI's UITweener, TweenPosition (localPosition), TweenRotation (local Euler angles) and TweenAlpha (widget alpha):
// plays once on the frame clock while enabled, after `delay`, from `from` to `to` in `duration`, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour {
	public float delay;
	public float duration = 1f;
	bool mStarted;
	float mWait, mFactor, mDir = 1f;

	public void Play() { Play(true); }
	public void Play(bool forward) { mDir = forward ? 1f : -1f; enabled = true; }

	public void ResetToBeginning() {
		mStarted = false;
		mFactor = mDir < 0f ? 1f : 0f;
		OnUpdate(mFactor);
	}

	void Update() {
		if (!mStarted) { mStarted = true; mWait = delay; }
		if (mWait > 0f) { mWait -= Time.deltaTime; return; }
		mFactor = duration > 0f ? Mathf.Clamp01(mFactor + mDir * Time.deltaTime / duration) : (mDir > 0f ? 1f : 0f);
		OnUpdate(mFactor);
		if (mFactor == (mDir > 0f ? 1f : 0f)) { mStarted = false; enabled = false; }
	}

	protected abstract void OnUpdate(float factor);
}

public class TweenPosition : UITweener {
	public Vector3 from, to;
	protected override void OnUpdate(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenRotation : UITweener {
	public Vector3 from, to;
	protected override void OnUpdate(float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

public class TweenAlpha : UITweener {
	public float from = 1f, to = 1f;
	protected override void OnUpdate(float f) {
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.alpha = Mathf.Lerp(from, to, f);
	}
}
