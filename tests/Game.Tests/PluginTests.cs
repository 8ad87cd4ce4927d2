using I2.Loc;
using UnityEngine;
using Xunit;

public class PluginTests {
	[Fact]
	public void LanguageSwitchRelabelsLocalizedLabels() {
		Engine.Reset(LoadTests.Prefs(), 1);
		var label = SceneKit.Label(null, "TargetName");
		SceneKit.Add<Localize>(label.gameObject).SetTerm("TARGET");
		Assert.Equal("TARGET", label.text);
		var lang = SceneKit.Add<SetLanguage>(SceneKit.Obj("Lang"));
		lang._Language = "Klingon";
		lang.ApplyLanguage();
		Assert.Equal("TARGET", label.text);
		lang._Language = "Chinese";
		lang.ApplyLanguage();
		Assert.Equal("目标", label.text);
	}
}
