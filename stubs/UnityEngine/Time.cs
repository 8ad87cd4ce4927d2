// Stand-in for UnityEngine.Time: a fixed simulated step (Engine.DeltaTime) scaled by timeScale.
namespace UnityEngine {
	public static class Time {
		public static float time { get { return (float)Engine.time; } }
		public static float deltaTime { get { return Engine.lastDelta; } }
		public static float unscaledTime { get { return (float)Engine.realtime; } }
		public static int frameCount { get { return Engine.frameCount; } }
		public static float timeScale { get { return Engine.timeScale; } set { Engine.timeScale = value < 0 ? 0 : value; } }
	}
}
