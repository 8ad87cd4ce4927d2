// Small helpers for the scene builders: objects, components, prefab assets, NGUI buttons, labels and sprites.
using UnityEngine;

public static class SceneKit {
	public static GameObject Obj(string name, GameObject parent = null, bool active = true) {
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		if (!active) g.SetActive(false);
		return g;
	}
	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
	// A 2-D (orthographic) camera.
	public static Camera Ortho(GameObject go) {
		Camera c = Add<Camera>(go);
		c.orthographic = true;
		return c;
	}
	// A prefab asset: outside the scene until Instantiate makes a live copy.
	public static GameObject Prefab(string name) {
		var g = new GameObject(name);
		Engine.MakeAsset(g);
		return g;
	}
	// A UIButton whose onClick calls target.method (with arg when the method takes one).
	public static UIButton Button(GameObject go, MonoBehaviour target, string method, object arg = null) {
		var b = go.GetComponent<UIButton>() ?? go.AddComponent<UIButton>();
		var d = new EventDelegate(target, method);
		d.argument = arg;
		b.onClick.Add(d);
		return b;
	}
	public static UILabel Label(GameObject parent, string name, string text = "") {
		var l = Add<UILabel>(Obj(name, parent));
		l.text = text;
		return l;
	}
	public static UISprite Sprite(GameObject parent, string name, string spriteName = "") {
		var s = Add<UISprite>(Obj(name, parent));
		s.spriteName = spriteName;
		return s;
	}
	// Blank placeholder art named after what it stands for.
	public static Sprite Art(string name) { return new Sprite { name = name }; }
	// A panel (its own sprite shows it is open in `show`).
	public static GameObject Panel(string name, GameObject parent, bool active = false) {
		GameObject g = Obj(name, parent, active);
		Add<UISprite>(g).spriteName = name;
		return g;
	}
	// A button showing the placeholder sprite "button" whose onClick calls target.method (with arg).
	public static GameObject SpriteButton(GameObject parent, string name, MonoBehaviour target, string method, object arg = null) {
		GameObject g = Sprite(parent, name, "button").gameObject;
		Button(g, target, method, arg);
		return g;
	}
	// A "button" sprite that shows (open) or hides panel.
	public static void Opener(GameObject parent, string name, GameObject panel, bool open) {
		Add<UIButton>(Sprite(parent, name, "button").gameObject).onClick.Add(new EventDelegate(() => panel.SetActive(open)));
	}
	// An Animation with blank 0.2 s clips of these names.
	public static void AnimClips(GameObject g, params string[] clips) {
		Animation a = Add<Animation>(g);
		foreach (string c in clips) a.AddClip(new AnimationClip { length = 0.2f }, c);
	}
	// A blank sound clip named after what it stands for.
	public static AudioClip Clip(string name) { return new AudioClip { name = name }; }
}
