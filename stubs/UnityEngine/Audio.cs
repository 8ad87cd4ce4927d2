// Stand-ins for Unity's AudioSource and AudioClip: no sound (clip lengths run in unscaled time); each played clip writes "sound: <clip name>" through Engine.Device.
namespace UnityEngine {
	public class AudioClip : Object {
		public float length = 1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public float volume = 1, pitch = 1;
		public bool loop, mute, playOnAwake = true;
		bool playing, paused;
		float end;
		public bool isPlaying { get { return playing && (loop || Time.unscaledTime < end); } }
		static void Sound(AudioClip c, bool mute) { if (c != null && !mute) Engine.Device("sound: " + c.name); }
		public void Play() {
			if (clip == null) return;
			playing = true; paused = false; end = Time.unscaledTime + clip.length;
			Sound(clip, mute);
		}
		public void Pause() { if (playing) { playing = false; paused = true; } }
		public void UnPause() { if (paused) { playing = true; paused = false; } }
		public void Stop() { playing = paused = false; }
		public void PlayOneShot(AudioClip c) { Sound(c, mute); }
		public void PlayOneShot(AudioClip c, float volumeScale) { Sound(c, mute); }
		public static void PlayClipAtPoint(AudioClip c, Vector3 position) { Sound(c, false); }
	}
}
