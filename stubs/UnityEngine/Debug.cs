// Stand-ins for UnityEngine.Debug (writes to standard error), Resources and TextAsset (files in Engine.ResourcesPath).
using System;
using System.IO;

namespace UnityEngine {
	public static class Debug {
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
		/// <summary>
		/// Draws nothing, where Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) {}
	}

	public static class Resources {
		// Objects the host registered under a path (Engine.Resources), else a text file <path>.json/.txt/.bytes.
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		public static Object Load(string path, Type type) {
			if (Engine.Resources.TryGetValue(path, out var o) && type.IsInstanceOfType(o)) return o;
			if (!type.IsAssignableFrom(typeof(TextAsset))) return null;
			foreach (var ext in new[] { ".json", ".txt", ".bytes", "" }) {
				string f = Path.Combine(Engine.ResourcesPath, path + ext);
				if (File.Exists(f)) return new TextAsset(File.ReadAllText(f)) { name = Path.GetFileName(path) };
			}
			return null;
		}
	}

	public class TextAsset : Object {
		public string text { get; }
		internal TextAsset(string text) { this.text = text; }
		public override string ToString() { return text; }
	}
}
