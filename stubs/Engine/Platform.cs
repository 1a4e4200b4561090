// Plain stand-in for the Unity engine (platform: Time, Input, Application, SystemInfo, QualitySettings, Screen, Debug, PlayerPrefs), not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		static float dt, scale = 1f;
		public static float deltaTime { get => Runtime.inFixed ? fixedDeltaTime : dt; internal set => dt = value; }
		public static float fixedDeltaTime { get; set; } = 0.02f;
		public static float timeScale { get => scale; set => scale = Math.Max(0f, value); }
		public static int frameCount { get; internal set; }
		internal static void ResetDefaults() { dt = 0; scale = 1f; fixedDeltaTime = 0.02f; frameCount = 0; }
	}

	/// <summary>
	/// The members here are numbered consecutively from zero, which does not match Unity's KeyCode
	/// values.
	/// </summary>
	public enum KeyCode
	{
		None, Backspace, Tab, Return, Escape, Space,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		internal static int pendingTouches;
		internal static readonly HashSet<KeyCode> pendingKeys = new HashSet<KeyCode>();
		static HashSet<KeyCode> down = new HashSet<KeyCode>();

		public static int touchCount { get; private set; }
		public static bool GetKeyDown(KeyCode key) => down.Contains(key);
		public static Vector3 acceleration => InputFeed.acceleration;

		internal static void BeginFrame()
		{
			touchCount = pendingTouches;
			pendingTouches = 0;
			down = new HashSet<KeyCode>(pendingKeys);
			pendingKeys.Clear();
		}
		internal static void EndFrame()
		{
			down = new HashSet<KeyCode>();
			touchCount = 0;
		}
		internal static void ResetDefaults()
		{
			pendingTouches = 0; pendingKeys.Clear();
			touchCount = 0;
			down = new HashSet<KeyCode>();
			InputFeed.acceleration = new Vector3(0, 0, -1);
		}
	}

	// Stub-only: the player feeds input here; a touch or key press is seen during the next Runtime.Frame only
	public static class InputFeed
	{
		public static Vector3 acceleration = new Vector3(0, 0, -1);
		public static void Touch() => Input.pendingTouches++;
		public static void PressKey(KeyCode key) => Input.pendingKeys.Add(key);
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish,
		French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian,
		Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese,
		ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		/// <summary>
		/// This only prints the URL in this stub, unlike Unity, which opens it in the system's
		/// browser.
		/// </summary>
		public static void OpenURL(string url) => Runtime.Print("open url: " + url);
		internal static void ResetDefaults() { targetFrameRate = -1; systemLanguage = SystemLanguage.English; }
	}

	public static class SystemInfo
	{
		public static string deviceModel = "Unknown device";
		public static int graphicsShaderLevel = 30, processorCount = 2, graphicsMemorySize = 128;
		internal static void ResetDefaults() { deviceModel = "Unknown device"; graphicsShaderLevel = 30; processorCount = 2; graphicsMemorySize = 128; }
	}

	public static class QualitySettings
	{
		static int level;
		public static int antiAliasing;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => level = index;
		internal static void ResetDefaults() { level = 0; antiAliasing = 0; }
	}

	public static class Screen
	{
		public static int sleepTimeout = SleepTimeout.SystemSetting;
		internal static void ResetDefaults() { sleepTimeout = SleepTimeout.SystemSetting; }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1, SystemSetting = -2;
	}

	public static class Debug
	{
		public static bool isDebugBuild;
		static string Str(object m) => m == null ? "Null" : m.ToString();
		public static void Log(object message) => Runtime.Print(Str(message));
		public static void LogWarning(object message) => Runtime.Print("Warning: " + Str(message));
		public static void LogError(object message) => Runtime.Print("Error: " + Str(message));
		/// <summary>
		/// This does nothing in this stub, unlike Unity, which draws the ray in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default, float duration = 0, bool depthTest = true) { }
	}

	// Kept in a text file, one "type<TAB>key<TAB>value" line per key (key and value %-escaped), written on every change
	public static class PlayerPrefs
	{
		// Stub-only: the file; read again on first use after it changes (and after Runtime.Reset)
		public static string FilePath = "playerprefs.prefs";
		static Dictionary<string, KeyValuePair<char, string>> data;
		static string loadedFrom;

		internal static void Reload() => data = null;

		static Dictionary<string, KeyValuePair<char, string>> Data
		{
			get
			{
				if (data != null && loadedFrom == FilePath) return data;
				data = new Dictionary<string, KeyValuePair<char, string>>();
				loadedFrom = FilePath;
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						string[] p = line.Split('\t');
						if (p.Length == 3 && p[0].Length == 1) data[Unescape(p[1])] = new KeyValuePair<char, string>(p[0][0], Unescape(p[2]));
					}
				return data;
			}
		}

		static string Escape(string s) => Uri.EscapeDataString(s);
		static string Unescape(string s) => Uri.UnescapeDataString(s);

		static void Set(string key, char type, string value) { Data[key] = new KeyValuePair<char, string>(type, value); Save(); }
		static bool TryGet(string key, char type, out string value)
		{
			value = null;
			if (!Data.TryGetValue(key, out var e) || e.Key != type) return false;
			value = e.Value;
			return true;
		}

		public static void SetInt(string key, int value) => Set(key, 'i', value.ToString(CultureInfo.InvariantCulture));
		public static void SetString(string key, string value) => Set(key, 's', value ?? "");
		public static int GetInt(string key, int defaultValue = 0) => TryGet(key, 'i', out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int r) ? r : defaultValue;
		public static string GetString(string key, string defaultValue = "") => TryGet(key, 's', out string v) ? v : defaultValue;
		public static bool HasKey(string key) => Data.ContainsKey(key);
		public static void DeleteKey(string key) { if (Data.Remove(key)) Save(); }
		public static void DeleteAll() { Data.Clear(); Save(); }
		public static void Save()
		{
			var b = new StringBuilder();
			foreach (var kv in Data) b.Append(kv.Value.Key).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(kv.Value.Value)).Append('\n');
			string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, b.ToString());
		}
	}
}
