// Stand-ins for Unity's AudioSource and AudioClip: no sound (clip lengths run in unscaled time); each played clip writes "sound: <clip name>" through Engine.Device.
namespace UnityEngine {
	public class AudioClip : Object {
		public float length = 1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop, mute, playOnAwake = true;
		bool playing;
		float end;
		public bool isPlaying { get { return playing && (loop || Time.unscaledTime < end); } }
		static void Sound(AudioClip c, bool mute) { if (c != null && !mute) Engine.Device("sound: " + c.name); }
		public void Play() {
			if (clip == null) return;
			playing = true; end = Time.unscaledTime + clip.length;
			Sound(clip, mute);
		}
		public void Pause() { playing = false; }
	}
}
