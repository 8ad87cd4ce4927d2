// Stand-in for Stan's Assets Ultimate Mobile share utility: no share sheet; one Engine.Device line.
using UnityEngine;

public static class UM_ShareUtility {
	public static void ShareMedia(string caption, string message) {
		Engine.Device("share: " + caption + ": " + message);
	}
}
