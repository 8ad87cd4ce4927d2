// Stand-in for NGUI's UIProgressBar / UISlider: a value from 0 to 1, snapped to numberOfSteps when set.
using UnityEngine;

public class UIProgressBar : MonoBehaviour {
	public int numberOfSteps;
	float mValue = 1f;

	public float value {
		get { return numberOfSteps > 1 ? Mathf.Round(mValue * (numberOfSteps - 1)) / (numberOfSteps - 1) : mValue; }
		set { mValue = Mathf.Clamp01(value); }
	}
}

public class UISlider : UIProgressBar {
}
