/// <summary>
/// Three image sources; Library is 0 and therefore the default value.
/// </summary>
public enum ISN_ImageSource {
	Library,
	Album,
	Camera
}
