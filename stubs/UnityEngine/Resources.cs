// Stand-in for UnityEngine.Resources (Unity is not available here): assets the host registered, else text files
// under <output>/Resources/ as TextAssets.
using System;
using System.IO;

namespace UnityEngine {
	public static class Resources {
		public static Object Load (string path) {
			Object asset;
			if (Engine.resources.TryGetValue(path, out asset)) return asset;
			string full = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
			if (!Directory.Exists(dir)) return null;
			var matches = Directory.GetFiles(dir, file + ".*");
			Array.Sort(matches, StringComparer.Ordinal);
			foreach (var m in matches)
				if (!m.EndsWith(".meta", StringComparison.Ordinal) && Path.GetFileNameWithoutExtension(m) == file)
					return new TextAsset(File.ReadAllText(m)) { name = file };
			return null;
		}
	}
}
