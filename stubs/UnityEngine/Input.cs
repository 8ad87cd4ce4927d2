// Stand-in for UnityEngine.Input: mouse, keys and one touch (mirroring mouse button 0), set by the host through Engine.
using System.Collections.Generic;

namespace UnityEngine {
	public static class Input {
		internal static Vector3 mouse, prevMouse;
		internal static bool[] held = new bool[3], prev = new bool[3];
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), prevKeys = new HashSet<KeyCode>();
		internal static void Clear() { mouse = prevMouse = new Vector3(0, 0, 0); held = new bool[3]; prev = new bool[3]; keys.Clear(); prevKeys.Clear(); }
		internal static void EndFrame() { prev = (bool[])held.Clone(); prevMouse = mouse; prevKeys = new HashSet<KeyCode>(keys); }

		public static Vector3 mousePosition { get { return mouse; } }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return held[button] && !prev[button]; }
		public static bool GetMouseButtonUp(int button) { return !held[button] && prev[button]; }
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key) && !prevKeys.Contains(key); }
		/// <summary>
		/// Names are parsed as KeyCode member names with spaces removed, so Unity key names such as
		/// "up" or "1" don't reach UpArrow or Alpha1. An unknown name gives KeyCode.None here and
		/// returns false, while Unity throws an ArgumentException.
		/// </summary>
		public static bool GetKeyDown(string name) { return GetKeyDown(Code(name)); }
		static KeyCode Code(string name) { return System.Enum.TryParse(name.Replace(" ", ""), true, out KeyCode k) ? k : KeyCode.None; }

		public static int touchCount { get { return held[0] || prev[0] ? 1 : 0; } }
		/// <summary>
		/// The index is ignored here, while Unity throws an ArgumentException for an index outside
		/// the current touches.
		/// </summary>
		public static Touch GetTouch(int index) {
			var t = new Touch { position = new Vector2(mouse.x, mouse.y) };
			t.phase = GetMouseButtonDown(0) ? TouchPhase.Began : GetMouseButtonUp(0) ? TouchPhase.Ended
				: mouse.x != prevMouse.x || mouse.y != prevMouse.y ? TouchPhase.Moved : TouchPhase.Stationary;
			return t;
		}
	}

	public struct Touch {
		public Vector2 position;
		public TouchPhase phase;
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended }
	public enum KeyCode {
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319, Mouse0 = 323, Mouse1, Mouse2
	}
}
