// Stand-in for Stan's Assets Android Native share intent and Google+ (+1) button: no native view; one Engine.Device line each.
using System;
using UnityEngine;

public enum AN_PlusBtnSize { SIZE_TALL }
public enum AN_PlusBtnAnnotation { ANNOTATION_BUBBLE }

public class AndroidSocialGate {
	public static void StartShareIntent(string caption, string message, string packageNamePattern) {
		Engine.Device("share: " + caption + ": " + message + " (" + packageNamePattern + ")");
	}
}

public class AN_PlusButton {
	public Action ButtonClicked = delegate { };
	string url;
	int x, y;

	public AN_PlusButton(string url, AN_PlusBtnSize size, AN_PlusBtnAnnotation annotation) {
		this.url = url;
	}

	public void SetPosition(int x, int y) {
		this.x = x; this.y = y;
	}

	public void Show() {
		Engine.Device("g+ button shown: " + url + " at " + x + "," + y);
	}

	public void Hide() {
		Engine.Device("g+ button hidden");
	}
}
