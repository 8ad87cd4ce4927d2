// Stand-ins for Unity's Animation and Animator: nothing moves; they keep the state scripts read (which clip plays, for how long).
using System.Collections.Generic;

namespace UnityEngine {
	public class AnimationClip : Object {
		public float length = 0.5f;
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		// The clips by name; Play(name) plays one of them for its length.
		public List<AnimationClip> clips = new List<AnimationClip>();
		public string playing;
		float end = -1;
		public void AddClip(AnimationClip c, string newName) { c.name = newName; clips.Add(c); if (clip == null) clip = c; }
		public AnimationClip GetClip(string name) { return clips.Find(c => c.name == name); }
		public int GetClipCount() { return clips.Count; }
		public bool isPlaying { get { return playing != null && Time.time < end; } }
		public bool IsPlaying(string name) { return isPlaying && playing == name; }
		public bool Play() { return clip != null && Play(clip.name); }
		public bool Play(string name) {
			AnimationClip c = GetClip(name);
			if (c == null) { Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			playing = name; end = Time.time + c.length;
			return true;
		}
		public void Stop() { playing = null; }
		public void Stop(string name) { if (playing == name) Stop(); }
	}

	public struct AnimatorStateInfo {
		public float normalizedTime, length;
	}

	public class Animator : Behaviour {
		public float speed = 1;
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		// A parameter change starts a new state; each state's clip lasts one second.
		float stateStart;
		void Changed() { stateStart = Time.time; }
		public int GetInteger(string name) { int v; ints.TryGetValue(name, out v); return v; }
		public void SetInteger(string name, int v) { if (GetInteger(name) != v) Changed(); ints[name] = v; }
		public bool GetBool(string name) { bool v; bools.TryGetValue(name, out v); return v; }
		public void SetBool(string name, bool v) { if (GetBool(name) != v) Changed(); bools[name] = v; }
		public void SetTrigger(string name) { Changed(); }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo { normalizedTime = (Time.time - stateStart) * speed, length = 1 };
		}
	}
}
