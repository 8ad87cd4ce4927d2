using I2.Loc;
using UnityEngine;
using Xunit;

public class PluginTests {
	[Fact]
	public void LanguageSwitchRelabelsLocalizedLabels() {
		var r = new Runner(TestKit.Saved(""), 1, "menu");
		var label = SceneKit.Label(null, "TargetName");
		SceneKit.Add<Localize>(label.gameObject).SetTerm("TARGET");
		Assert.Equal("TARGET", label.text);
		var lang = Engine.FindPath("MorePanel/ChineseButton", true).GetComponent<SetLanguage>();
		lang._Language = "Klingon";	// a language the terms file lacks
		r.Exec("click MorePanel/ChineseButton");
		Assert.Equal("TARGET", label.text);
		lang._Language = "Chinese";
		r.Exec("click MorePanel/ChineseButton");
		Assert.Equal("目标", label.text);
	}
}
