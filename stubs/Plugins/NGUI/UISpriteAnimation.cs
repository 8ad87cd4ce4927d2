// Stand-in for NGUI's UISpriteAnimation: plays frameCount frames at framesPerSecond on the frame clock; isPlaying turns
// false after the last frame unless loop is set (loop is off by default here, as the scenes' one-shot animations need).
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour {
	public int framesPerSecond = 30;
	public int frameCount = 10;
	public bool loop;
	string mPrefix = "";
	bool mActive = true;
	float mTime;

	public string namePrefix { get { return mPrefix; } set { if (mPrefix != value) { mPrefix = value; mTime = 0f; } } }
	public bool isPlaying { get { return mActive; } }

	public void Play() { mActive = true; }
	public void ResetToBeginning() { mActive = true; mTime = 0f; }

	void Update() {
		if (!mActive || framesPerSecond <= 0) return;
		mTime += Time.deltaTime;
		if (mTime * framesPerSecond >= frameCount) {
			if (loop) mTime = 0f;
			else { mTime = (float)(frameCount - 1) / framesPerSecond; mActive = false; }
		}
	}
}
