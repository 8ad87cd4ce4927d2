// Stand-in for Stan's Assets Google Mobile Ad (AdMob banners and interstitials): no ad network. Ads "load" on the next
// frame (a hidden DontDestroyOnLoad pump object), then the plugin's callbacks fire; showing writes one Engine.Device line.
// No in-app purchase request is ever raised (OnAdInAppRequest never fires).
using System;
using System.Collections.Generic;
using UnityEngine;

public enum GADBannerSize { SMART_BANNER }
public enum GADInAppResolution { RESOLUTION_SUCCESS }

public class GoogleMobileAdBanner {
	public int id;
	public bool ShowOnLoad = true, IsOnScreen;
	public Action<GoogleMobileAdBanner> OnLoadedAction = delegate { };

	public void Show() {
		if (IsOnScreen) return;
		IsOnScreen = true;
		Engine.Device("ad: banner " + id + " shown");
	}

	internal void Loaded() {
		OnLoadedAction(this);
		if (ShowOnLoad) Show();
	}
}

public class GoogleMobileAdPump : MonoBehaviour {
	void Update() {
		if (GoogleMobileAd.pending.Count == 0) return;
		List<Action> due = GoogleMobileAd.pending;
		GoogleMobileAd.pending = new List<Action>();
		foreach (Action a in due) a();
	}
}

public static class GoogleMobileAd {
	public static Action OnInterstitialLoaded = delegate { };
	public static Action OnInterstitialOpened = delegate { };
	public static Action<string> OnAdInAppRequest = delegate { };
	internal static List<Action> pending = new List<Action>();
	static Dictionary<int, GoogleMobileAdBanner> banners = new Dictionary<int, GoogleMobileAdBanner>();
	static GoogleMobileAdPump pump;
	static int lastId;
	static bool interstitialReady, showOnLoad;

	internal static void Reset() {
		OnInterstitialLoaded = delegate { };
		OnInterstitialOpened = delegate { };
		OnAdInAppRequest = delegate { };
		pending.Clear();
		banners.Clear();
		pump = null;
		interstitialReady = showOnLoad = false;
	}

	static void Later(Action a) {
		if (pump == null) {
			GameObject go = new GameObject("GoogleMobileAd");
			UnityEngine.Object.DontDestroyOnLoad(go);
			pump = go.AddComponent<GoogleMobileAdPump>();
		}
		pending.Add(a);
	}

	/// <summary>
	/// Only logs a line; no ad SDK is started.
	/// </summary>
	public static void Init() {
		Engine.Device("ad: admob init");
	}

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size) {
		GoogleMobileAdBanner b = new GoogleMobileAdBanner { id = ++lastId };
		banners[b.id] = b;
		Later(() => { if (banners.ContainsKey(b.id)) b.Loaded(); });
		return b;
	}

	public static GoogleMobileAdBanner GetBanner(int id) {
		GoogleMobileAdBanner b;
		return banners.TryGetValue(id, out b) ? b : null;
	}

	public static void DestroyBanner(int id) {
		GoogleMobileAdBanner b = GetBanner(id);
		if (b == null) return;
		banners.Remove(id);
		if (b.IsOnScreen) Engine.Device("ad: banner " + id + " removed");
		b.IsOnScreen = false;
	}

	// Loads an interstitial and shows it as soon as it is loaded.
	public static void StartInterstitialAd() {
		showOnLoad = true;
		LoadInterstitialAd();
	}

	public static void LoadInterstitialAd() {
		Later(() => {
			interstitialReady = true;
			OnInterstitialLoaded();
			if (showOnLoad) { showOnLoad = false; ShowInterstitialAd(); }
		});
	}

	public static void ShowInterstitialAd() {
		if (!interstitialReady) return;
		interstitialReady = false;
		Engine.Device("ad: interstitial shown");
		OnInterstitialOpened();
	}

	public static void RecordInAppResolution(GADInAppResolution resolution) {
		Engine.Device("ad: in-app resolution " + resolution);
	}
}
