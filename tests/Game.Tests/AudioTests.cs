/*
 * Checks the sound and music switches by driving the menu and a level through Runner commands.
 * Button sounds are read from the engine's device log and music from the AudioPlayer's bgm player,
 * including after a restart on the same prefs and from a level's pause panel.
 */
using UnityEngine;
using Xunit;

public class AudioTests {
	static AudioPlayer Ap() { return Object.FindObjectOfType<AudioPlayer>(); }
	static bool Clicked(Runner r) {
		// The 0.2 s wait comes first, and its log entries are then cleared, so only the sound of
		// this one MoreButton click is looked for.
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
		// Music is checked a second after it is switched off, while switching it back on is
		// checked at once.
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
		// A new Runner on the same prefs acts as a restart, so both switch states must come back
		// from saved data.
		r = new Runner(prefs, 1, "menu");
		r.Exec("wait 1");
		Assert.False(Ap().bgmPlayer.isPlaying);
		Assert.False(Clicked(r));
		r.Exec("click MusicButton");
		r.Exec("click SoundButton");
		Assert.True(Ap().bgmPlayer.isPlaying);
		Assert.True(Clicked(r));
	}

	[Fact]
	public void LevelPausePanelSoundSwitchReachesTheMenuGroupAndItsClosesResumeAndSlideBack() {
		var r = new Runner(LoadTests.Prefs(), 1, "3");
		r.Exec("wait 3");
		r.Exec("click ButtonPause");
		r.Exec("click SoundOn");
		r.Exec("click ButtonClose");
		// Closing the pause panel must restore normal time, show the pause button in place of play
		// and remove the panel.
		Assert.Equal(1f, Time.timeScale);
		Assert.True(Engine.FindPath("TopBar/ButtonPause", true) != null && Engine.FindPath("TopBar/ButtonPlay", true) == null);
		Assert.Null(Engine.FindPath("UI Root/PausePanel", true));
		// The log is cleared so that opening the menu is the only thing checked, and the sound
		// switched off from the pause panel must keep panel_up silent there too.
		Engine.DeviceLog.Clear();
		r.Exec("click ButtonMenu");
		Assert.DoesNotContain("sound: panel_up", Engine.DeviceLog);
		r.Exec("click ButtonCloseMenu"); r.Exec("wait 1");
		Assert.Null(Engine.FindPath("TopBar/MenuButtons", true));
	}
}
