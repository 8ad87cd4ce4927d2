/*
 * Checks that the load scene's slider reaches 1 before the menu scene replaces it; Prefs gives
 * each Runner a new, uniquely named prefs file path in the temp folder.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class LoadTests {
	public static string Prefs() { return Path.Combine(Path.GetTempPath(), "match3-test-" + Guid.NewGuid().ToString("N") + ".json"); }

	[Fact]
	public void LoadingBarFillsThenMenuLoads() {
		var r = new Runner(Prefs(), 1);
		Assert.Equal("LoadScene", Application.loadedLevelName);
		var slider = UnityEngine.Object.FindObjectOfType<UISlider>();
		float last = 0;
		for (int i = 0; i < 300 && Application.loadedLevelName == "LoadScene"; i++) { last = slider.value; r.Exec("wait 0.02"); }
		Assert.Equal(1f, last);
		Assert.StartsWith("menu\n", r.Show());
	}
}
