using UnityEngine;
using System.Collections;
using GameDataEditor;

/// <summary>
/// The game's sound effects and music, on "UI Root". A sound effect sounds only while sound effects are on
/// and it may play (canPlay): after sounding it rests for a short scaled-time pause, so many pieces breaking
/// at once give one sound; callers that need it again at once (buttons while paused) set canPlay back.
/// Music plays bgm[0] through bgmPlayer while enableMusic is on; a paused bgmPlayer restarts with the
/// current bgm[0] as long as music stays on.
/// </summary>
public class AudioPlayer : MonoBehaviour {

	[System.Serializable]
	public class SoundFx {
		public AudioSource source;
		public bool canPlay = true;

		// In a level: the level's player, found through the GameManager.
		public void play() {
			play_withoutGM(JMFUtils.gm.audioScript);
		}

		// Outside a level (or with a player at hand): the given player.
		public void play_withoutGM(AudioPlayer ap) {
			if (ap == null || !ap.enableSoundFX || !canPlay || source == null) return;
			source.Play();
			canPlay = false;
			ap.StartCoroutine(ap.Rest(this));
		}
	}

	public SoundFx button_click, button_click_canel, button_click_ok, button_click_select, coin_use,
		panel_up, panel_down, transitionsStar, get_OneStar, misssionComplateOne, level_win, level_lose,
		noMoveOrNoTime, gameOverSoundFx, convertingSpecialFx, chocolatePanelHitFx, rockPanelHitFx,
		randomMonster_move, game_bearAttack, game_bearDead, game_bearHit, game_petmagic,
		game_prop1, game_prop2, game_prop3, game_prop4, game_prop5, game_reward, chongwuchoujiang,
		Lucky_get, egg_shake, egg_sleep, girl_fail, girl_happy, girl_idle, pet_comeIn, pet_fly;
	public SoundFx[] PetSounds;

	public AudioClip[] bgm;
	public AudioSource bgmPlayer;
	public bool enableMusic = true;
	public bool enableSoundFX = true;

	void Awake() {
		// Both switches start as the player last left them.
		GDEglobal_dataData data;
		if (GDEDataManager.Init("12Animal_data") && GDEDataManager.DataDictionary.TryGetCustom(GDEItemKeys.global_data_global_item, out data)) {
			enableMusic = data.isMusicOn;
			enableSoundFX = data.isSoundOn;
		}
	}

	void Update() {
		if (enableMusic && bgmPlayer != null && !bgmPlayer.isPlaying) playBGM();
	}

	void playBGM() {
		if (bgm != null && bgm.Length > 0) bgmPlayer.clip = bgm[0];
		bgmPlayer.loop = true;
		bgmPlayer.Play();
	}

	public void toggleBGM() {
		enableMusic = !enableMusic;
		if (bgmPlayer == null) return;
		if (enableMusic) playBGM();
		else bgmPlayer.Pause();
	}

	IEnumerator Rest(SoundFx fx) {
		yield return new WaitForSeconds(0.1f);
		fx.canPlay = true;
	}
}
