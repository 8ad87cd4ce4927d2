using UnityEngine;
using Xunit;

public class AudioTests {
	static AudioPlayer Ap() { return Object.FindObjectOfType<AudioPlayer>(); }
	static bool Clicked(Runner r) {
		r.Exec("wait 0.2");
		Engine.DeviceLog.Clear();
		r.Exec("click MoreButton");
		return Engine.DeviceLog.Contains("sound: button_click");
	}

	[Fact]
	public void SoundSwitchSilencesAndRestoresButtonSounds() {
		var r = new Runner(LoadTests.Prefs(), 1, "menu");
		Assert.True(Clicked(r));
		r.Exec("click SoundButton");
		Assert.False(Clicked(r));
		r.Exec("click SoundButton");
		Assert.True(Clicked(r));
	}

	[Fact]
	public void MusicSwitchStopsAndRestartsMusic() {
		var r = new Runner(LoadTests.Prefs(), 1, "menu");
		Assert.True(Ap().bgmPlayer.isPlaying);
		r.Exec("click MusicButton");
		r.Exec("wait 1");
		Assert.False(Ap().bgmPlayer.isPlaying);
		r.Exec("click MusicButton");
		Assert.True(Ap().bgmPlayer.isPlaying);
	}

	[Fact]
	public void BothSwitchesAreRememberedAfterRestart() {
		string prefs = LoadTests.Prefs();
		var r = new Runner(prefs, 1, "menu");
		r.Exec("click SoundButton");
		r.Exec("click MusicButton");
		r = new Runner(prefs, 1, "menu");
		r.Exec("wait 1");
		Assert.False(Ap().bgmPlayer.isPlaying);
		Assert.False(Clicked(r));
		r.Exec("click MusicButton");
		r.Exec("click SoundButton");
		Assert.True(Ap().bgmPlayer.isPlaying);
		Assert.True(Clicked(r));
	}
}
