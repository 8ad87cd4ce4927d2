// Stand-in for I2 Localization's LocalizationManager: languages and terms from Resources/I2Languages.json
// ({"languages": [...], "terms": {"TERM": [one text per language]}}); the chosen language is kept in PlayerPrefs ("I2 Language").
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace I2.Loc {
	public static class LocalizationManager {
		static List<string> mLanguages;
		static Dictionary<string, string[]> mTerms;

		public static List<string> Languages { get { Load(); return mLanguages; } }

		public static string CurrentLanguage {
			get {
				string l = PlayerPrefs.GetString("I2 Language", "");
				return Languages.Contains(l) ? l : Languages.Count > 0 ? Languages[0] : "";
			}
			set {
				string l = Supported(value, true);
				if (l == null) return;
				PlayerPrefs.SetString("I2 Language", l);
				foreach (Localize loc in UnityEngine.Object.FindObjectsOfType<Localize>()) loc.OnLocalize();
			}
		}

		public static bool HasLanguage(string language, bool allowDiscartingRegion = true, bool initialize = true) {
			return Supported(language, allowDiscartingRegion) != null;
		}

		/// <summary>
		/// This stub ignores fixForRTL and returns the text exactly as stored. I2 reshapes
		/// right-to-left languages when fixForRTL is true.
		/// </summary>
		public static string GetTermTranslation(string term, bool fixForRTL = true) {
			Load();
			string[] texts;
			int i = Languages.IndexOf(CurrentLanguage);
			if (term == null || i < 0 || !mTerms.TryGetValue(term, out texts) || i >= texts.Length || string.IsNullOrEmpty(texts[i])) return null;
			return texts[i];
		}

		// "English (Canada)" or "en-CA" also finds "English"/"en" when the region may be dropped.
		static string Supported(string language, bool allowDiscartingRegion) {
			if (string.IsNullOrEmpty(language)) return null;
			foreach (string l in Languages) if (string.Equals(l, language, StringComparison.OrdinalIgnoreCase)) return l;
			if (!allowDiscartingRegion) return null;
			string bare = language.Split('(', '-')[0].Trim();
			foreach (string l in Languages) if (string.Equals(l.Split('(', '-')[0].Trim(), bare, StringComparison.OrdinalIgnoreCase)) return l;
			return null;
		}

		static void Load() {
			if (mTerms != null) return;
			TextAsset asset = Resources.Load<TextAsset>("I2Languages");
			if (asset == null) throw new FileNotFoundException("no I2Languages in " + Engine.ResourcesPath);
			using (JsonDocument doc = JsonDocument.Parse(asset.text)) {
				mLanguages = new List<string>();
				foreach (JsonElement e in doc.RootElement.GetProperty("languages").EnumerateArray()) mLanguages.Add(e.GetString());
				mTerms = new Dictionary<string, string[]>();
				foreach (JsonProperty p in doc.RootElement.GetProperty("terms").EnumerateObject()) {
					List<string> texts = new List<string>();
					foreach (JsonElement e in p.Value.EnumerateArray()) texts.Add(e.GetString());
					mTerms[p.Name] = texts.ToArray();
				}
			}
		}
	}
}
