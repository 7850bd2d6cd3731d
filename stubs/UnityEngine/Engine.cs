// Stand-in for the Unity engine (not Unity itself): level loading, mouse position, saved
// settings, the log and the attributes and yield instructions that the scripts use.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine {
	public static class Application {
		// The level is loaded at the end of the frame.
		public static void LoadLevel(string name) {
			Host.pendingLevel = name;
		}
	}

	public static class Input {
		public static Vector3 mousePosition { get; set; }
	}

	// Values last from one run to the next in a plain file of key=value lines.
	public static class PlayerPrefs {
		static string file = Path.Combine(System.AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;

		public static string path {
			get { return file; }
			set {
				file = value;
				values = null;
			}
		}

		static Dictionary<string, int> Load() {
			if (values == null) {
				values = new Dictionary<string, int>();
				if (File.Exists(file)) {
					foreach (string line in File.ReadAllLines(file)) {
						int split = line.LastIndexOf('=');
						int value;
						if (split > 0 && int.TryParse(line.Substring(split + 1), out value)) {
							values[line.Substring(0, split)] = value;
						}
					}
				}
			}
			return values;
		}

		public static int GetInt(string key) {
			int value;
			return Load().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value) {
			Load()[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> pair in values) {
				lines.Add(pair.Key + "=" + pair.Value);
			}
			File.WriteAllLines(file, lines);
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Host.Write("log: " + message);
		}
	}

	public class HideInInspector : System.Attribute {
	}

	public class WaitForSeconds {
		public readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}
