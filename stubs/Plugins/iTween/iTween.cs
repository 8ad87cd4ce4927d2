// Stand-in for iTween: MoveTo/MoveFrom/ScaleTo/ScaleFrom/FadeTo add an iTween component that tweens the object on the frame
// clock over `time` (or distance / `speed`), then sends `oncomplete` to `oncompletetarget` (default: the object).
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear, easeOutQuad, easeInCubic, easeOutCubic, easeInOutSine, easeOutExpo, easeOutBack, easeOutElastic }

	public string type;
	public float time = 1f;
	public EaseType easeType = EaseType.easeOutExpo;
	Hashtable args;
	Vector3 from, to;
	float elapsed;
	bool started, done;

	public static Hashtable Hash(params object[] args) {
		Hashtable h = new Hashtable(args.Length / 2);
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, "move", false); }
	public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, "move", true); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, "scale", false); }
	public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, "scale", true); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, args, "fade", false); }

	internal static iTween Launch(GameObject target, Hashtable args, string type, bool reverse) {
		// A new tween of the same kind replaces the running one, so the two never fight.
		foreach (iTween old in target.GetComponents<iTween>()) if (old.type == type && !old.done) { old.done = true; Destroy(old); }
		iTween t = target.AddComponent<iTween>();
		t.type = type;
		t.args = args;
		// Only time, speed, easetype, position or scale, x, y, alpha, includechildren and the
		// oncomplete keys are read; iTween's delay, islocal, looptype and z keys have no effect
		// here.
		if (args.ContainsKey("time")) t.time = Convert.ToSingle(args["time"]);
		object e = args["easetype"];
		if (e is EaseType) t.easeType = (EaseType)e;
		else if (e is string) t.easeType = (EaseType)Enum.Parse(typeof(EaseType), (string)e);
		if (reverse) {
			// From: the object jumps to the given values now and tweens back to where it was.
			t.to = t.Value();
			t.Apply(t.Target(t.to));
			t.from = t.Value();
			t.started = true;
			t.SetTime();
		}
		return t;
	}

	Vector3 Value() {
		switch (type) {
		case "scale": return transform.localScale;
		// Fades the alpha of NGUI UIWidget components, where iTween's FadeTo fades renderer, light
		// and GUI colours.
		case "fade": UIWidget w = GetComponent<UIWidget>(); return new Vector3(w != null ? w.alpha : 1f, 0f, 0f);
		default: return transform.position;
		}
	}

	void Apply(Vector3 v) {
		if (type == "scale") transform.localScale = v;
		else if (type == "fade") {
			bool children = !args.ContainsKey("includechildren") || (bool)args["includechildren"];
			foreach (UIWidget w in children ? GetComponentsInChildren<UIWidget>() : GetComponents<UIWidget>()) w.alpha = v.x;
		} else transform.position = v;
	}

	Vector3 Target(Vector3 v) {
		if (type == "fade") return new Vector3(args.ContainsKey("alpha") ? Convert.ToSingle(args["alpha"]) : 0f, 0f, 0f);
		object p = args[type == "scale" ? "scale" : "position"];
		if (p is Transform) v = type == "scale" ? ((Transform)p).localScale : ((Transform)p).position;
		else if (p is Vector3) v = (Vector3)p;
		if (args.ContainsKey("x")) v.x = Convert.ToSingle(args["x"]);
		if (args.ContainsKey("y")) v.y = Convert.ToSingle(args["y"]);
		return v;
	}

	void SetTime() {
		if (args != null && args.ContainsKey("speed")) time = Vector3.Distance(from, to) / Convert.ToSingle(args["speed"]);
	}

	void Update() {
		if (done) return;
		if (!started) { started = true; from = Value(); to = Target(from); SetTime(); }
		elapsed += Time.deltaTime;
		float p = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		Apply(p >= 1f ? to : from + (to - from) * Ease(easeType, p));
		if (p < 1f) return;
		done = true;
		Destroy(this);
		if (args == null || args["oncomplete"] == null) return;
		object target = args["oncompletetarget"];
		GameObject go = target is GameObject ? (GameObject)target : target is Component ? ((Component)target).gameObject : gameObject;
		go.SendMessage((string)args["oncomplete"], args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
	}

	internal static float Ease(EaseType e, float t) {
		switch (e) {
		case EaseType.easeOutQuad: return t * (2f - t);
		case EaseType.easeInCubic: return t * t * t;
		case EaseType.easeOutCubic: return 1f - (1f - t) * (1f - t) * (1f - t);
		case EaseType.easeInOutSine: return 0.5f - 0.5f * Mathf.Cos(Mathf.PI * t);
		case EaseType.easeOutExpo: return 1f - Mathf.Pow(2f, -10f * t);
		case EaseType.easeOutBack: float s = 1.70158f; t -= 1f; return t * t * ((s + 1f) * t + s) + 1f;
		case EaseType.easeOutElastic: return t >= 1f ? 1f : Mathf.Pow(2f, -10f * t) * Mathf.Sin((t - 0.075f) * 2f * Mathf.PI / 0.3f) + 1f;
		default: return t;
		}
	}
}
