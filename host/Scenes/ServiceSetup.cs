// Service objects kept across scenes (the outside services' stand-ins): the Facebook wrapper with its callback and
// listener on one object; the Stan's Assets singletons create themselves on first use. Static state of the stand-ins
// is cleared first, as the world was just reset.
using UnityEngine;

public static class ServiceSetup {
	public static void Build() {
		StansAssetsStandIn.Reset();
		AppLovin.ResetStandIn();
		GameObject fb = new GameObject("FacebookMainCallback");
		fb.AddComponent<FacebookMainWrapper>();
		// The callback records the session ("haveSession") only with its login-OK panel assigned: the menu assigns its
		// FBLoginOk; in the other scenes, a blank stand-in panel (put back whenever a scene is left).
		GameObject ok = SceneKit.Obj("LoginOkPanel", fb, false);
		FacebookMainCallback cb = fb.AddComponent<FacebookMainCallback>();
		cb.LoginOkPanel = ok;
		Engine.SceneLeaving += s => cb.LoginOkPanel = ok;
		fb.AddComponent<WRPSampleListener>();
		Object.DontDestroyOnLoad(fb);
	}
}
