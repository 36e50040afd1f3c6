// Stand-in for UnityEngine.PlayerPrefs (Unity is not available here): typed key/value store, read from FilePath at
// first use and written there on Save().
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine {
	public static class PlayerPrefs {
		static string path = "PlayerPrefs.txt";
		static Dictionary<string, object> values;

		/// <summary>
		/// Unity's PlayerPrefs has no FilePath; setting it here drops the loaded values, so unsaved
		/// changes are lost and the next access reads the new file.
		/// </summary>
		public static string FilePath { get { return path; } set { path = value; values = null; } }

		static Dictionary<string, object> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(path))
					foreach (var line in File.ReadAllLines(path)) {
						var parts = line.Split('\t');
						if (parts.Length != 3) continue;
						string key = Unescape(parts[1]), val = Unescape(parts[2]);
						if (parts[0] == "i") values[key] = int.Parse(val, CultureInfo.InvariantCulture);
						else if (parts[0] == "f") values[key] = float.Parse(val, CultureInfo.InvariantCulture);
						else values[key] = val;
					}
				return values;
			}
		}

		static T Get<T> (string key, T defaultValue) {
			object v;
			return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
		}

		public static int GetInt (string key) { return Get(key, 0); }
		public static int GetInt (string key, int defaultValue) { return Get(key, defaultValue); }
		public static float GetFloat (string key) { return Get(key, 0f); }
		public static string GetString (string key) { return Get(key, ""); }
		public static string GetString (string key, string defaultValue) { return Get(key, defaultValue); }
		public static void SetInt (string key, int value) { Values[key] = value; }
		public static void SetFloat (string key, float value) { Values[key] = value; }
		public static void SetString (string key, string value) { Values[key] = value ?? ""; }

		public static void Save () {
			var sb = new StringBuilder();
			foreach (var pair in Values) {
				string type = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string val = pair.Value is float ? ((float)pair.Value).ToString("R", CultureInfo.InvariantCulture)
					: System.Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				sb.Append(type).Append('\t').Append(Escape(pair.Key)).Append('\t').Append(Escape(val)).Append('\n');
			}
			File.WriteAllText(path, sb.ToString());
		}

		static string Escape (string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape (string s) {
			var sb = new StringBuilder();
			for (int i = 0; i < s.Length; i++) {
				char c = s[i];
				if (c == '\\' && i + 1 < s.Length) {
					c = s[++i];
					c = c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c;
				}
				sb.Append(c);
			}
			return sb.ToString();
		}

		internal static void Reset () { path = "PlayerPrefs.txt"; values = null; }
	}
}
