// The host's command runner: builds the world (scenes in build order, services), runs frames, executes commands
// and prints screens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public class Runner {
	public static List<string> Sets = new List<string>();
	public bool Quit;
	StringBuilder left = new StringBuilder();
	bool changed;

	// prefsPath null: a fresh temporary file.
	public Runner(string prefsPath = null, int seed = 0, string scene = null, IEnumerable<string> sets = null) {
		Sets = sets != null ? new List<string>(sets) : new List<string>();
		Engine.Reset(prefsPath ?? Path.Combine(Path.GetTempPath(), "match3-" + Guid.NewGuid().ToString("N") + ".json"), seed);
		Engine.SceneLeaving += s => { if (s != "") left.Append(Show()); changed = true; };
		Engine.RegisterScene("LoadScene", LoadScene.Build);
		Engine.RegisterScene("menu", MenuScene.Build);
		Engine.RegisterScene("map", MapScene.Build);
		for (int i = 1; i <= 100; i++) { int n = i; Engine.RegisterScene(i.ToString(), () => LevelScene.Build(n)); }
		// the Facebook test console (GuiManager's buttons), the debug scene it loads
		Engine.RegisterScene("InteractiveConsole", () => SceneKit.Add<GuiManager>(SceneKit.Obj("GuiManager")));
		Engine.BuildObjects(ServiceSetup.Build);
		// A level started directly is the one being played, as the map's play panel sets before it loads a level.
		int level;
		if (int.TryParse(scene, out level)) Singleton<GameDataManager>.Instance.setLevelNumber(level);
		Engine.LoadScene(scene ?? "LoadScene");
		if (Application.loadedLevelName == "") throw new ArgumentException("unknown scene: " + scene);
		Engine.Step();
		left.Clear();
		Quit = Engine.QuitRequested;
	}

	// Runs one command line; returns what it prints (screens of scenes left on the way, show's screen, errors).
	public string Exec(string commandLine) {
		var a = commandLine.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return "";
		string rest = commandLine.Trim().Substring(a[0].Length).Trim(), res = "";
		left.Clear();
		changed = false;
		try {
			res = Do(a, rest);
			// A scene loaded by the command gets its first frame (Start) before the command returns.
			if (changed && a[0] != "wait") Engine.Step();
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) { res = "bad command: " + commandLine + "\n"; }
		Quit |= Engine.QuitRequested;
		return left + res;
	}

	string Do(string[] a, string rest) {
		switch (a[0]) {
		case "click": {
			var g = Engine.FindPath(rest, true);
			if (g != null) g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
			else if (Engine.GuiDrawn.Contains("button: " + rest)) Engine.ClickGui(rest);
			else return "no such object: " + rest + "\n";
			Engine.Step();
			return "";
		}
		case "tap": {
			var p = Cell(Num(a[1]), Num(a[2]));
			if (p == null) return "no such cell\n";
			p.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
			Engine.Step();
			return "";
		}
		case "touch":
		case "drag": {
			string path = a[0] == "touch" ? rest : string.Join(" ", a, 1, a.Length - 3);
			var g = Engine.FindPath(path, true);
			if (g == null) return "no such object: " + path + "\n";
			if (Camera.main == null) return "no camera\n";
			Vector3 from = Camera.main.WorldToScreenPoint(g.transform.position), to = from;
			if (a[0] == "drag") {
				var p = Cell(Num(a[a.Length - 2]), Num(a[a.Length - 1]));
				if (p == null) return "no such cell\n";
				to = Camera.main.WorldToScreenPoint(p.transform.position);
			}
			Press(from, to);
			return "";
		}
		case "swipe": {	// from the screen's centre, by DX DY pixels
			Vector3 c = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);
			Press(c, c + new Vector3(Num(a[1]), Num(a[2]), 0));
			return "";
		}
		case "key": {
			var k = (KeyCode)Enum.Parse(typeof(KeyCode), rest, true);
			Engine.SetKey(k, true); Engine.Step();
			Engine.SetKey(k, false); Engine.Step();
			return "";
		}
		case "pause":
		case "resume":
			Engine.Broadcast("OnApplicationPause", a[0] == "pause");
			Engine.Step();
			return "";
		case "wait": Engine.Run(float.Parse(a[1], CultureInfo.InvariantCulture)); return "";
		case "show": return Show();
		case "scene": Engine.LoadScene(rest); Engine.Step(); return "";
		case "quit": Quit = true; PlayerPrefs.Save(); return "";
		}
		return "unknown command: " + a[0] + "\n";
	}

	// Mouse down at from, moved to to over five frames, released.
	static void Press(Vector3 from, Vector3 to) {
		Engine.SetMouse(from); Engine.SetMouseButton(0, true); Engine.Step();
		for (int i = 1; i <= 5 && to != from; i++) { Engine.SetMouse(from + (to - from) * (i / 5f)); Engine.Step(); }
		Engine.SetMouseButton(0, false); Engine.Step();
	}
	static int Num(string s) { return int.Parse(s, CultureInfo.InvariantCulture); }
	static PanelTracker Cell(int x, int y) {
		foreach (var p in Object.FindObjectsOfType<PanelTracker>()) if (p.arrayRef[0] == x && p.arrayRef[1] == y) return p;
		return null;
	}

	// The screen: scene name, then "path: what" for each active object that shows something, IMGUI, the board.
	public string Show() {
		var sb = new StringBuilder(Application.loadedLevelName + "\n");
		foreach (var r in Engine.Roots()) Walk(r.transform, r.name, sb);
		foreach (var g in Engine.GuiDrawn) sb.Append("gui " + g + "\n");
		if (int.TryParse(Application.loadedLevelName, out _)) sb.AppendLine(BoardSetup.BoardText());
		if (Application.loadedLevelName == "map") sb.Append(MapScene.Where());
		return sb.ToString();
	}
	static void Walk(Transform t, string path, StringBuilder sb) {
		if (!t.gameObject.activeSelf) return;
		foreach (var c in t.GetComponents<Component>()) {
			string what = What(c);
			if (!string.IsNullOrEmpty(what)) sb.Append(path + ": " + what + "\n");
		}
		foreach (Transform ch in t) Walk(ch, path + "/" + ch.name, sb);
	}
	static string What(Component c) {
		if (c is Behaviour b && !b.enabled) return null;
		switch (c) {
		case UILabel l: return l.text;
		case UISprite s: return s.spriteName;
		case UI2DSprite s2: return s2.sprite2D != null ? s2.sprite2D.name : null;
		case UISlider sl: return sl.value.ToString("0.##", CultureInfo.InvariantCulture);
		case TextMesh tm: return tm.text;
		}
		return null;
	}
}
