// Stand-in for Unity's Random: one seeded generator (Engine.Reset calls InitState with the host's seed).
namespace UnityEngine {
	public static class Random {
		static System.Random rng = new System.Random(0);
		static int s;
		public static void InitState(int seed) { s = seed; rng = new System.Random(seed); }
		public static int seed { get { return s; } set { InitState(value); } }
		// Max excluded; an empty range gives min.
		public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
		// Both ends included.
		public static float Range(float min, float max) { return min + (max - min) * value; }
		public static float value { get { return rng.Next(0x1000001) / 16777216f; } }
		public static Vector2 insideUnitCircle {
			get { while (true) { Vector2 v = new Vector2(Range(-1f, 1f), Range(-1f, 1f)); if (v.sqrMagnitude <= 1) return v; } }
		}
		public static Vector3 insideUnitSphere {
			get { while (true) { Vector3 v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); if (v.sqrMagnitude <= 1) return v; } }
		}
	}
}
