// Stand-in for the Facebook Unity SDK 6.x static API (FB) and its namespaces: no network; state is read from the FacebookMainWrapper stand-in.
namespace Facebook {
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isGameShown);
}
namespace Facebook.MiniJSON {
}

public static class FB {
	public static bool IsInitialized { get { return FacebookMainWrapper.instance != null && FacebookMainWrapper.instance.initialized; } }
	public static bool IsLoggedIn { get { return FacebookMainWrapper.instance != null && FacebookMainWrapper.instance.loggedIn; } }

	// Like the SDK: marks the SDK ready, restores a stored session, then calls onInitComplete.
	public static void Init(Facebook.InitDelegate onInitComplete, Facebook.HideUnityDelegate onHideUnity = null, string authResponse = null) {
		if (FacebookMainWrapper.instance != null) FacebookMainWrapper.instance.Init();
		if (onInitComplete != null) onInitComplete();
	}
}
