// Audio setup for the scene builders: the game's AudioPlayer on the given object ("UI Root", or a level's
// "GameManager"), every sound effect an AudioSource with a blank clip named after its field, PetSounds 1..11, and the
// music player with its track.
using System.Reflection;
using UnityEngine;

public static class AudioSetup {
	public static AudioPlayer Add(GameObject owner) {
		GameObject sounds = SceneKit.Obj("Sounds", owner);
		AudioPlayer ap = SceneKit.Add<AudioPlayer>(owner);
		foreach (FieldInfo f in typeof(AudioPlayer).GetFields())
			if (f.FieldType == typeof(AudioPlayer.SoundFx)) f.SetValue(ap, Fx(sounds, f.Name));
		ap.PetSounds = new AudioPlayer.SoundFx[11];
		for (int i = 0; i < 11; i++) ap.PetSounds[i] = Fx(sounds, "PetSound" + (i + 1));
		ap.bgm = new AudioClip[] { SceneKit.Clip("bgm") };
		ap.bgmPlayer = Source(sounds, "BGM", null);
		return ap;
	}

	static AudioPlayer.SoundFx Fx(GameObject parent, string name) {
		AudioPlayer.SoundFx fx = new AudioPlayer.SoundFx();
		fx.source = Source(parent, name, SceneKit.Clip(name));
		return fx;
	}

	static AudioSource Source(GameObject parent, string name, AudioClip clip) {
		AudioSource s = SceneKit.Add<AudioSource>(SceneKit.Obj(name, parent));
		s.playOnAwake = false;
		s.clip = clip;
		return s;
	}
}
