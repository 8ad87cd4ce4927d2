// Stand-in for Unity's Random: one seeded generator (Engine.Reset calls InitState with the host's seed).
namespace UnityEngine {
	public static class Random {
		static System.Random rng = new System.Random(0);
		public static void InitState(int seed) { rng = new System.Random(seed); }
		// Max excluded; an empty range gives min.
		public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
	}
}
