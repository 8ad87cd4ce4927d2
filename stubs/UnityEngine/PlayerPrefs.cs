// Stand-in for UnityEngine.PlayerPrefs: int/float/string values kept in a JSON file (the path Engine.Reset names).
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class PlayerPrefs {
		/// <summary>
		/// Float values are loaded from the file, checked by HasKey and removed by Drop, but no
		/// SetFloat or GetFloat is given here, unlike Unity's PlayerPrefs.
		/// </summary>
		class Store { public Dictionary<string, int> ints { get; set; } = new(); public Dictionary<string, float> floats { get; set; } = new(); public Dictionary<string, string> strings { get; set; } = new(); }
		static Store st = new Store();
		static bool dirty;
		internal static string path;

		internal static void Bind(string file) {
			Flush();
			path = file; st = new Store(); dirty = false;
			if (file != null && File.Exists(file) && new FileInfo(file).Length > 0) st = JsonSerializer.Deserialize<Store>(File.ReadAllText(file)) ?? new Store();
		}
		internal static void Flush() {
			if (!dirty || path == null) return;
			dirty = false;
			File.WriteAllText(path, JsonSerializer.Serialize(st));
		}
		static void Drop(string key) { dirty |= st.ints.Remove(key) | st.floats.Remove(key) | st.strings.Remove(key); }

		public static void SetInt(string key, int value) { Drop(key); st.ints[key] = value; dirty = true; }
		public static void SetString(string key, string value) { Drop(key); st.strings[key] = value ?? ""; dirty = true; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return st.ints.TryGetValue(key, out var v) ? v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return st.strings.TryGetValue(key, out var v) ? v : defaultValue; }
		public static bool HasKey(string key) { return st.ints.ContainsKey(key) || st.floats.ContainsKey(key) || st.strings.ContainsKey(key); }
		public static void DeleteKey(string key) { Drop(key); }
		public static void Save() { Flush(); }
	}
}
