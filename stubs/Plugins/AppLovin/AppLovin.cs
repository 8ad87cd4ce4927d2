// Stand-in for the AppLovin Unity SDK: no ad network. Ads are ready once preloaded; showing writes one Engine.Device
// line. A rewarded video counts as watched to the end: the SDK's REWARDAPPROVEDINFO then HIDDENREWARDED events are sent
// (onAppLovinEventReceived) to the object named by SetUnityAdListener. No purchase is offered.
using UnityEngine;

public static class AppLovin {
	static string listener;
	static bool interstitialReady, rewardedReady;

	// Host-only: fresh state for a fresh world.
	public static void ResetStandIn() {
		listener = null;
		interstitialReady = rewardedReady = false;
	}

	public static void InitializeSdk() {
	}

	public static void SetUnityAdListener(string gameObjectToNotify) {
		listener = gameObjectToNotify;
	}

	public static void PreloadInterstitial() {
		interstitialReady = true;
	}

	public static bool IsIncentInterstitialReady() {
		return interstitialReady;
	}

	public static void ShowInterstitial() {
		if (!interstitialReady) return;
		Engine.Device("ad: applovin interstitial shown");
	}

	public static void LoadRewardedInterstitial() {
		rewardedReady = true;
	}

	public static bool IsPreloadedInterstitialVideo() {
		return rewardedReady;
	}

	public static void ShowRewardedInterstitial() {
		if (!rewardedReady) return;
		rewardedReady = false;
		Engine.Device("ad: rewarded video shown");
		Send("REWARDAPPROVEDINFO");
		Send("HIDDENREWARDED");
	}

	static void Send(string ev) {
		GameObject go = listener == null ? null : GameObject.Find(listener);
		if (go != null) go.SendMessage("onAppLovinEventReceived", ev, SendMessageOptions.DontRequireReceiver);
	}
}
