// Stand-ins for UnityEngine.Debug (writes to standard error), Resources and TextAsset (files in Engine.ResourcesPath).
using System;
using System.IO;

namespace UnityEngine {
	public static class Debug {
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogFormat(string format, params object[] args) { Log(string.Format(format, args)); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogErrorFormat(string format, params object[] args) { LogError(string.Format(format, args)); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
		public static void LogException(Exception exception, Object context) { LogException(exception); }
		public static void DrawLine(Vector3 start, Vector3 end) {}
		public static void DrawLine(Vector3 start, Vector3 end, Color color) {}
		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration) {}
		public static void DrawRay(Vector3 start, Vector3 dir) {}
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) {}
		public static void Break() {}
	}

	public static class Resources {
		// Objects the host registered under a path (Engine.Resources), else a text file <path>.json/.txt/.bytes.
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type) {
			if (Engine.Resources.TryGetValue(path, out var o) && type.IsInstanceOfType(o)) return o;
			if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
			foreach (var ext in new[] { ".json", ".txt", ".bytes", "" }) {
				string f = Path.Combine(Engine.ResourcesPath, path + ext);
				if (File.Exists(f)) return new TextAsset(File.ReadAllText(f), File.ReadAllBytes(f)) { name = Path.GetFileName(path) };
			}
			return null;
		}
		public static void UnloadAsset(Object o) {}
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true, progress = 1 }; }
	}

	public class TextAsset : Object {
		public string text { get; }
		public byte[] bytes { get; }
		public TextAsset() : this("") {}
		public TextAsset(string text) : this(text, System.Text.Encoding.UTF8.GetBytes(text)) {}
		internal TextAsset(string text, byte[] bytes) { this.text = text; this.bytes = bytes; }
		public override string ToString() { return text; }
	}
}
