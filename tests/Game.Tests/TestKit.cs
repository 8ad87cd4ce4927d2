using System.IO;
using UnityEngine;

// What the tests share: a saved player state to start from, and what the screen shows.
public static class TestKit {
	// A fresh prefs file holding these saved PlayerPrefs ints and strings (JSON members, "key":value, ...); the cross-scene
	// statics that a new process starts without are cleared.
	public static string Saved(string ints, string strings = "") {
		string p = LoadTests.Prefs();
		File.WriteAllText(p, "{\"ints\":{" + ints + "},\"floats\":{},\"strings\":{" + strings + "}}");
		Commondata.isGotoPlayPanel = Commondata.pause = Commondata.isGotoBuyCoin = GameData.rewardPanel = GameData.petAds = false;
		Guidedata.guide_state = Guidedata.guide_state_selectlayer = Guidedata.guide_state_selectlayer_waiting = false;
		return p;
	}
	public static bool Open(string path) { return Engine.FindPath(path, true) != null; }
	public static string Text(string path) { return Engine.FindPath(path, true).GetComponent<UILabel>().text; }
}
