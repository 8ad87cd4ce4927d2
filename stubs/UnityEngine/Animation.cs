// Stand-ins for Unity's Animation and Animator: nothing moves; they keep the state scripts read (which clip plays, for how long).
using System.Collections.Generic;

namespace UnityEngine {
	public class AnimationClip : Object {
		public float length = 0.5f;
	}

	public class Animation : Behaviour {
		public AnimationClip clip;
		// The clips by name; Play(name) plays one of them.
		public List<AnimationClip> clips = new List<AnimationClip>();
		public string playing;
		public void AddClip(AnimationClip c, string newName) { c.name = newName; clips.Add(c); if (clip == null) clip = c; }
		public AnimationClip GetClip(string name) { return clips.Find(c => c.name == name); }
		public bool Play(string name) {
			AnimationClip c = GetClip(name);
			if (c == null) { Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!"); return false; }
			playing = name;
			return true;
		}
	}

	public struct AnimatorStateInfo {
		public float normalizedTime;
	}

	public class Animator : Behaviour {
		public float speed = 1;
		readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		// A parameter change starts a new state; each state's clip lasts one second.
		float stateStart;
		void Changed() { stateStart = Time.time; }
		public int GetInteger(string name) { int v; ints.TryGetValue(name, out v); return v; }
		public void SetInteger(string name, int v) { if (GetInteger(name) != v) Changed(); ints[name] = v; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo { normalizedTime = (Time.time - stateStart) * speed };
		}
	}
}
