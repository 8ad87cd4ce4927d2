// Stand-ins for UnityEngine.Application (scenes from the host's list, Quit, OpenURL, platform) and AsyncOperation.
namespace UnityEngine {
	public static class Application {
		public static string loadedLevelName { get { return Engine.sceneName; } }
		public static void LoadLevel(string name) { Engine.QueueLoad(Engine.SceneIndex(name)); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.LoadAsync(index); }
		public static void Quit() { Engine.QuitRequested = true; }
		public static void OpenURL(string url) { Engine.Device("url: " + url); }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
	}

	// Loading runs ahead of the frames: progress is 0.9 at once; the scene switches at the end of the frame
	// in which allowSceneActivation is true, then isDone.
	public class AsyncOperation : YieldInstruction {
		internal int index;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; } = 0.9f;
		public bool allowSceneActivation { get; set; } = true;
	}
}
