// Stand-in for Stan's Assets Android Native base parts: SA_Singleton<T> (lazily created DontDestroyOnLoad object named
// after the type), the debug status bar, native popups (one Engine.Device line each), and a reset for the host.
using UnityEngine;

public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour {
	static T _instance;
	static bool _destroyed;

	public static T Instance {
		get {
			if (_instance == null) {
				GameObject go = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(go);
				_instance = go.AddComponent<T>();
				_destroyed = false;
			}
			return _instance;
		}
	}
	public static T instance { get { return Instance; } }
	public static bool IsDestroyed { get { return _destroyed; } }

	protected void OnDestroy() {
		_destroyed = true;
	}

	internal static void Forget() {
		_instance = null;
		_destroyed = false;
	}
}

public static class SA_StatusBar {
	public static string text = "";
}

public class AN_PoupsProxy {
	public static void showMessage(string title, string message) {
		Engine.Device("popup: " + title + " " + message);
	}
}

public class AndroidMessage {
	public static AndroidMessage Create(string title, string message) {
		Engine.Device("popup: " + title + " " + message);
		return new AndroidMessage();
	}
}

// Host-only: clears the Stan's Assets stand-ins' static state for a fresh world (Engine.Reset destroys their objects).
public static class StansAssetsStandIn {
	public static void Reset() {
		SA_Singleton<GooglePlayConnection>.Forget();
		SA_Singleton<GooglePlayManager>.Forget();
		SA_Singleton<AndroidNotificationManager>.Forget();
		GooglePlayConnection.Reset();
		GooglePlayManager.Reset();
		GoogleMobileAd.Reset();
		SA_StatusBar.text = "";
	}
}
