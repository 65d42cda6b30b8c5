// Stand-in for the game engine's static services (Time, Input, Application, Resources, PlayerPrefs, Debug, Screen, Physics), written from the callers in src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }
	public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }
	public enum SystemLanguage { Chinese = 6, English = 10, Unknown = 42 }
	public enum KeyCode { None = 0, Backspace = 8, Return = 13, Escape = 27, Space = 32, A = 97, D = 100, S = 115, W = 119, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319 }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
		public Touch(Vector2 position, TouchPhase phase) { this.position = position; this.phase = phase; }
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		internal static float level_load;
		public static float timeSinceLevelLoad { get { return time - level_load; } }
		internal static void Advance(float dt) {
			deltaTime = dt * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { timeScale = 1f; deltaTime = 0f; time = 0f; level_load = 0f; }
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> next_held = new HashSet<KeyCode>();
		static HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		internal static Touch[] touches = new Touch[0];
		internal static void NextFrame() { before = held; held = new HashSet<KeyCode>(next_held); }
		internal static void Reset() { next_held.Clear(); held = new HashSet<KeyCode>(); before = new HashSet<KeyCode>(); touches = new Touch[0]; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return !held.Contains(key) && before.Contains(key); }
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public sealed class AsyncOperation : YieldInstruction
	{
		internal string level;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback log_callback;
		public static int targetFrameRate { get; set; } = -1;
		/// <summary>
		/// Always Chinese in this stub; Unity reports the device's system language.
		/// </summary>
		public static SystemLanguage systemLanguage { get { return SystemLanguage.Chinese; } }
		public static string temporaryCachePath {
			get { string p = Path.Combine(Host.DataFolder, "cache"); Directory.CreateDirectory(p); return p; }
		}
		public static void RegisterLogCallback(LogCallback handler) { log_callback = handler; }
		public static void Quit() { Host.Quit = true; }
		public static AsyncOperation LoadLevelAsync(string name) {
			AsyncOperation op = new AsyncOperation { level = name };
			Runtime.pending_load = op;
			return op;
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 1280;
		public static int height { get; private set; } = 720;
		public static int sleepTimeout { get; set; }
		/// <summary>
		/// The full-screen flag is ignored in this stub; in Unity it also switches full-screen
		/// mode.
		/// </summary>
		public static void SetResolution(int w, int h, bool full) { width = w; height = h; }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message, LogType.Log, ""); }
		public static void LogError(object message) { Write(message, LogType.Error, "Error: "); }
		static void Write(object message, LogType type, string prefix) {
			string text = message == null ? "Null" : message.ToString();
			Host.Write(prefix + text);
			Application.log_callback?.Invoke(text, "", type);
		}
	}

	public static class Resources
	{
		/// <summary>A TextAsset from the build's Resources folder; any other asset a blank placeholder of the type its folder holds.</summary>
		public static Object Load(string path) {
			// Unity returns null for a path with no asset; this stub never returns null and falls
			// back to a placeholder instead.
			return Runtime.Asset(path, () => {
				foreach (string ext in new[] { ".xml", ".txt", ".bytes" }) {
					string file = Path.Combine(Host.ResourcesFolder, path + ext);
					if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
				}
				string leaf = Path.GetFileName(path);
				if (path.StartsWith("Audios/")) return new AudioClip { name = leaf };
				if (path.StartsWith("Textures/")) return new Texture2D(1, 1) { name = leaf };
				if (path.StartsWith("Materials/") || leaf.StartsWith("tex_") || leaf.EndsWith("_Mat")) return new Material { name = leaf };
				return new GameObject(leaf, true);
			});
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string File_Path { get { return Path.Combine(Host.DataFolder, "PlayerPrefs.txt"); } }
		internal static void Reload() {
			values = new Dictionary<string, string>();
			if (!File.Exists(File_Path)) return;
			foreach (string line in File.ReadAllLines(File_Path)) {
				int tab = line.IndexOf('\t');
				if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
			}
		}
		static Dictionary<string, string> Values { get { if (values == null) Reload(); return values; } }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int default_value) { return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : default_value; }
		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string default_value) { return Values.TryGetValue(key, out string v) ? v : default_value; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save() { File.WriteAllLines(File_Path, Values.Select(kv => kv.Key + "\t" + kv.Value)); }
	}

	public static class Physics
	{
		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, -1); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layer_mask) {
			// Only the distance from each collider's transform position to the centre is checked,
			// not the collider's shape as in Unity, so a large collider whose centre lies beyond
			// the radius is missed.
			return Runtime.SceneObjects().Where(g => g.activeInHierarchy && (layer_mask & (1 << g.layer)) != 0)
				.SelectMany(g => g.components.OfType<Collider>())
				.Where(c => !c.destroyed && c.enabled && Vector3.Distance(c.transform.position, position) <= radius).ToArray();
		}
	}
}
