// Stand-ins for UnityEngine's immediate-mode GUI: GUI.Label/Button/HorizontalScrollbar record what the current OnGUI
// pass draws (Engine.GuiDrawn); GUI.Button returns true once for the text the host clicked (Engine.ClickGui).
namespace UnityEngine {
	public static class GUI {
		static GUISkin def = new GUISkin(), cur = def;
		public static GUISkin skin { get { return cur; } set { cur = value ?? def; } }
		static void Draw(string what) { Engine.guiPass?.Add(what); }
		public static void Label(Rect position, string text) { Draw("label: " + text); }
		public static bool Button(Rect position, string text) {
			Draw("button: " + text);
			if (Engine.guiPass == null || Engine.guiClick != text) return false;
			Engine.guiClick = null;
			return true;
		}
		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue, GUIStyle style) {
			Draw("bar: " + size.ToString("0.##", System.Globalization.CultureInfo.InvariantCulture));
			return value;
		}
	}
	public class GUISkin : Object {
		public GUIStyle GetStyle(string styleName) { return new GUIStyle(); }
	}
	public class GUIStyle { }
}
