// Scene 0 "LoadScene": the loading bar, a UISlider driven by LoadSceneScript on the same object.
public static class LoadScene {
	public static void Build() {
		var root = SceneKit.Obj("UI Root");
		var bar = SceneKit.Obj("LoadingBar", root);
		SceneKit.Add<UISlider>(bar);
		SceneKit.Add<LoadSceneScript>(bar);
	}
}
