// Stand-in for the Game Data Editor runtime (GDEDataManager, DictionaryExtensions): loads Resources/<file>.json
// (item key -> field values) and keeps changed values in PlayerPrefs under "<item>_<field>".
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace GameDataEditor {
	public static class GDEDataManager {
		public static Dictionary<string, object> DataDictionary;

		// Plain: Resources/<file>.json. Encrypted: Resources/<file>.bytes holding the cipher text, with the key
		// (Salt and IV in base64, Pass) in Resources/<file>_key.json, decrypted by GDECrypto.
		public static bool Init(string dataFilePath, bool encrypted = false) {
			try {
				string dir = Engine.ResourcesPath, text;
				if (encrypted) {
					GDECrypto crypto = new GDECrypto();
					using (JsonDocument key = JsonDocument.Parse(File.ReadAllText(Path.Combine(dir, dataFilePath + "_key.json")))) {
						crypto.Salt = key.RootElement.GetProperty("Salt").GetBytesFromBase64();
						crypto.IV = key.RootElement.GetProperty("IV").GetBytesFromBase64();
						crypto.Pass = key.RootElement.GetProperty("Pass").GetString();
					}
					text = crypto.Decrypt(File.ReadAllBytes(Path.Combine(dir, dataFilePath + ".bytes")));
				} else text = File.ReadAllText(Path.Combine(dir, dataFilePath + ".json"));
				using (JsonDocument doc = JsonDocument.Parse(text)) DataDictionary = (Dictionary<string, object>)Convert(doc.RootElement);
				return true;
			} catch (Exception e) {
				Debug.LogError("GDEDataManager: cannot read " + dataFilePath + ": " + e.Message);
				return false;
			}
		}

		// JSON value -> int, bool, string, List<object> or Dictionary<string, object>.
		static object Convert(JsonElement e) {
			switch (e.ValueKind) {
			case JsonValueKind.Object:
				Dictionary<string, object> d = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Convert(p.Value);
				return d;
			case JsonValueKind.Array:
				List<object> l = new List<object>();
				foreach (JsonElement x in e.EnumerateArray()) l.Add(Convert(x));
				return l;
			// In this stub, numbers are read only as int. A fraction or a value outside the int
			// range throws here, and Init then logs the error and returns false. Game Data Editor
			// itself also keeps float fields.
			case JsonValueKind.Number: return e.GetInt32();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			case JsonValueKind.String: return e.GetString();
			default: return null;
			}
		}

		public static bool Get(string key, out Dictionary<string, object> data) {
			object o = null;
			if (DataDictionary != null) DataDictionary.TryGetValue(key, out o);
			data = o as Dictionary<string, object>;
			return data != null;
		}

		public static int GetInt(string key, int defaultVal) { return PlayerPrefs.GetInt(key, defaultVal); }
		public static bool GetBool(string key, bool defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultVal; }
		public static string GetString(string key, string defaultVal) { return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultVal; }
		public static List<int> GetIntList(string key, List<int> defaultVal) { return Load(key, defaultVal); }
		public static List<bool> GetBoolList(string key, List<bool> defaultVal) { return Load(key, defaultVal); }
		public static List<List<int>> GetIntTwoDList(string key, List<List<int>> defaultVal) {
			if (PlayerPrefs.HasKey(key)) return JsonSerializer.Deserialize<List<List<int>>>(PlayerPrefs.GetString(key));
			if (defaultVal == null) return null;
			List<List<int>> copy = new List<List<int>>();
			foreach (List<int> row in defaultVal) copy.Add(row == null ? null : new List<int>(row));
			return copy;
		}
		// Lists are saved as JSON text; every call returns a list of its own.
		static List<T> Load<T>(string key, List<T> defaultVal) {
			if (PlayerPrefs.HasKey(key)) return JsonSerializer.Deserialize<List<T>>(PlayerPrefs.GetString(key));
			return defaultVal == null ? null : new List<T>(defaultVal);
		}

		public static void SetInt(string key, int val) { PlayerPrefs.SetInt(key, val); PlayerPrefs.Save(); }
		public static void SetBool(string key, bool val) { SetInt(key, val ? 1 : 0); }
		public static void SetString(string key, string val) { PlayerPrefs.SetString(key, val); PlayerPrefs.Save(); }
		public static void SetIntList(string key, List<int> val) { SetString(key, JsonSerializer.Serialize(val)); }
		public static void SetBoolList(string key, List<bool> val) { SetString(key, JsonSerializer.Serialize(val)); }
		public static void SetIntTwoDList(string key, List<List<int>> val) { SetString(key, JsonSerializer.Serialize(val)); }

		public static void ResetToDefault(string itemName, string fieldName) { PlayerPrefs.DeleteKey(itemName + "_" + fieldName); PlayerPrefs.Save(); }
	}

	public static class DictionaryExtensions {
		// Builds the record from the item's file values; LoadFromDict then lays the saved values over them.
		public static bool TryGetCustom<TKey, TValue, TCustom>(this Dictionary<TKey, TValue> dict, TKey key, out TCustom result) where TCustom : IGDEData, new() {
			result = null;
			TValue v;
			if (dict == null || !dict.TryGetValue(key, out v) || !(v is Dictionary<string, object>)) return false;
			result = new TCustom();
			result.LoadFromDict(key.ToString(), v as Dictionary<string, object>);
			return true;
		}

		public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int result) { return TryGet(dict, key, out result); }
		public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool result) { return TryGet(dict, key, out result); }
		public static bool TryGetString(this Dictionary<string, object> dict, string key, out string result) { return TryGet(dict, key, out result); }
		public static bool TryGetIntList(this Dictionary<string, object> dict, string key, out List<int> result) { return TryGetList(dict, key, out result); }
		public static bool TryGetBoolList(this Dictionary<string, object> dict, string key, out List<bool> result) { return TryGetList(dict, key, out result); }
		public static bool TryGetIntTwoDList(this Dictionary<string, object> dict, string key, out List<List<int>> result) {
			List<object> rows; result = null;
			if (!TryGet(dict, key, out rows)) return false;
			result = rows.ConvertAll(row => ((List<object>)row).ConvertAll(x => (int)x));
			return true;
		}
		// The value under `key` when it is a T (as GDEDataManager.Convert built it).
		static bool TryGet<T>(Dictionary<string, object> dict, string key, out T result) {
			object o; result = default(T);
			if (!dict.TryGetValue(key, out o) || !(o is T)) return false;
			result = (T)o; return true;
		}
		static bool TryGetList<T>(Dictionary<string, object> dict, string key, out List<T> result) {
			List<object> l; result = null;
			if (!TryGet(dict, key, out l)) return false;
			result = l.ConvertAll(x => (T)x);
			return true;
		}
	}
}
