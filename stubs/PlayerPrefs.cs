// Stand-in for PreviewLabs.PlayerPrefs, the save store, not the library itself: the calls that
// highscore.cs makes, written from its callers. A key-value store in one file in
// Application.persistentDataPath, read on first use and written by Flush.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace PreviewLabs {
	public static class PlayerPrefs {
		static Dictionary<string, string> values;
		static string loaded_file;

		static string file { get { return Path.Combine(UnityEngine.Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> store() {
			if (values == null || loaded_file != file) {
				loaded_file = file;
				values = new Dictionary<string, string>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file)) {
						int at = line.IndexOf('=');
						if (at > 0) values[line.Substring(0, at)] = line.Substring(at + 1);
					}
			}
			return values;
		}

		static double get(string key) {
			string value;
			return store().TryGetValue(key, out value) ? double.Parse(value, CultureInfo.InvariantCulture) : 0;
		}
		public static int GetInt(string key) { return (int)get(key); }
		public static float GetFloat(string key) { return (float)get(key); }
		public static void SetInt(string key, int value) { store()[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { store()[key] = value.ToString("R", CultureInfo.InvariantCulture); }

		public static void Flush() {
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			List<string> lines = new List<string>();
			foreach (var pair in store()) lines.Add(pair.Key + "=" + pair.Value);
			File.WriteAllLines(file, lines);
		}
	}
}
