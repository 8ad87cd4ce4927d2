// Stand-in for LeanTween: scale(go, to, time) tweens localScale on the frame clock (run by the iTween stand-in); setEase keeps the ease type.
using System;
using UnityEngine;

public enum LeanTweenType { easeOutElastic }

public class LTDescr {
	internal iTween tween;

	public LTDescr setEase(LeanTweenType easeType) {
		tween.easeType = (iTween.EaseType)Enum.Parse(typeof(iTween.EaseType), easeType.ToString());
		return this;
	}
}

public static class LeanTween {
	public static LTDescr scale(GameObject gameObject, Vector3 to, float time) {
		return new LTDescr { tween = iTween.Launch(gameObject, iTween.Hash("scale", to, "time", time, "easetype", iTween.EaseType.linear), "scale", false) };
	}
}
