// Stand-in for Unity 4's static services (Screen, Time, Debug, Random, PlayerPrefs, Input, GUI,
// Application): only what the scripts in src/ call, written from those callers. The host sets the
// input and reads the rest through Engine.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>A fixed 1024×768 screen.</summary>
	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
	}

	/// <summary>Every frame is 1/60 s.</summary>
	public static class Time {
		public static float deltaTime { get { return 1f / 60; } }
	}

	public static class Debug {
		public static void Log(object message) { Engine._log.Add(message == null ? "Null" : message.ToString()); }
	}

	public static class Random {
		static System.Random _random = new System.Random(0);

		public static int seed { set { _random = new System.Random(value); } }

		/// <summary>An int from min to max, max excluded.</summary>
		public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }

		public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		static readonly Dictionary<string, object> _prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value) { _prefs[key] = value; }

		public static bool HasKey(string key) { return _prefs.ContainsKey(key); }

		public static void DeleteAll() { _prefs.Clear(); }
	}

	/// <summary>Reads the state that the host set for this frame.</summary>
	public static class Input {
		internal static readonly HashSet<string> _held = new HashSet<string>(), _down = new HashSet<string>(), _keysDown = new HashSet<string>();
		internal static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetButton(string buttonName) { return _held.Contains(buttonName); }

		public static bool GetButtonDown(string buttonName) { return _down.Contains(buttonName); }

		public static float GetAxisRaw(string axisName) {
			float value;
			return _axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetKeyDown(string name) { return _keysDown.Contains(name); }
	}

	public static class GUI {
		/// <summary>Records the button for the host; true for the one that the host clicked this frame.</summary>
		public static bool Button(Rect position, string text) {
			Engine._buttons.Add(text);
			if (Engine._click != text) return false;
			Engine._click = null;
			return true;
		}
	}

	public static class Application {
		/// <summary>The named scene is built at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine._pendingLevel = name; }

		public static string loadedLevelName { get; internal set; }

		public static void Quit() { Engine.quit = true; }
	}
}
