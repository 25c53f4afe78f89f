// Stand-in for the Unity engine's PlayerPrefs: kept in a plain text file in the current folder, one
// "key=value" a line, read at start and written on each change.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine {
	public static class PlayerPrefs {
		const string FileName = "playerprefs.txt";
		static Dictionary<string, string> values = Read();

		internal static Dictionary<string, string> Read () {
			if (!File.Exists(FileName)) return new Dictionary<string, string>();
			return File.ReadAllLines(FileName).Where(l => l.Contains('='))
				.ToDictionary(l => l.Substring(0, l.IndexOf('=')), l => l.Substring(l.IndexOf('=') + 1));
		}
		internal static void Reload () { values = Read(); }

		static void Set (string key, string value) {
			values[key] = value;
			File.WriteAllLines(FileName, values.Select(kv => kv.Key + "=" + kv.Value));
		}

		public static bool HasKey (string key) { return values.ContainsKey(key); }
		public static void DeleteAll () {
			values.Clear();
			File.WriteAllText(FileName, "");
		}

		public static int GetInt (string key) { return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? v : 0; }
		public static float GetFloat (string key) { return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : 0f; }
		public static string GetString (string key) { return values.TryGetValue(key, out string v) ? v : ""; }
		public static void SetInt (string key, int value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }
		public static void SetString (string key, string value) { Set(key, value); }
	}
}
