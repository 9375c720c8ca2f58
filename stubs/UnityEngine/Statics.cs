// Stand-ins for Unity's static services: Time (advanced by the host's frame loop), Input (set by the host),
// Screen, Application (scenes through the host's scene table, OpenURL printed, Quit ending the host),
// SystemInfo, Debug (to standard error and the registered log callback), PlayerPrefs (kept in a file under
// Application.persistentDataPath) and Resources (TextAssets from the Resources folder, else a prefab object).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; private set; }
		public static float deltaTime { get { return Engine.FrameTime; } }
		/// <summary>
		/// Reads the host's frame time here, so it is read-only and follows deltaTime, whereas
		/// Unity keeps a separate, settable fixed step.
		/// </summary>
		public static float fixedDeltaTime { get { return Engine.FrameTime; } }
		public static float fixedTime { get { return time; } }
		internal static void Advance(float dt) { time += dt; }
	}

	public enum KeyCode { None, Escape }

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		public static Vector3 mousePosition;
		public static bool multiTouchEnabled = true;
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		/// <summary>The host presses a key for the next frame.</summary>
		public static void PressKey(KeyCode key) { down.Add(key); }
		internal static void EndFrame() { down.Clear(); }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

	public static class Screen
	{
		/// <summary>
		/// These sizes are fixed, writable fields in this stub, while Unity reports the real screen
		/// through read-only properties.
		/// </summary>
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.Unknown;
		public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeLeft, autorotateToLandscapeRight;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum LogType { Error, Assert, Warning, Log, Exception }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback logCallback;

		public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "CoinParty");
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static bool isLoadingLevel { get { return Engine.Loading; } }

		public static void LoadLevel(string name) { Engine.QueueLoad(name, false); }
		public static void LoadLevelAdditive(string name) { Engine.QueueLoad(name, true); }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Engine.QuitRequested = true; }
		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get { return "Console host"; } }
		public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
		/// <summary>
		/// Gives the machine name, not Unity's per-device unique identifier.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return Environment.MachineName; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogError(object message) { Write(message, LogType.Error); }
		public static void LogException(Exception e) { Write(e.GetType().Name + ": " + e.Message, LogType.Exception, e.StackTrace); }
		static void Write(object message, LogType type, string stack = "")
		{
			string text = message == null ? "Null" : message.ToString();
			Console.Error.WriteLine(type + ": " + text + (type == LogType.Exception ? "\n" + stack : ""));
			Application.logCallback?.Invoke(text, stack ?? "", type);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null && loadedFrom == FilePath) return values;
				values = new Dictionary<string, string>();
				loadedFrom = FilePath;
				if (File.Exists(FilePath))
					foreach (string line in File.ReadAllLines(FilePath))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
					}
				return values;
			}
		}

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in Values) lines.Add(Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value));
			File.WriteAllLines(FilePath, lines);
		}

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Values.TryGetValue(key, out string v) && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0f); }
		public static float GetFloat(string key, float defaultValue) { return Values.TryGetValue(key, out string v) && float.TryParse(v, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : defaultValue; }
		/// <summary>
		/// Writes the file on every set here, while Unity writes only on Save or when the
		/// application quits.
		/// </summary>
		public static void SetString(string key, string value) { Values[key] = value ?? ""; Save(); }
		public static void SetInt(string key, int value) { SetString(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetFloat(string key, float value) { SetString(key, value.ToString("R", CultureInfo.InvariantCulture)); }
	}

	public class TextAsset : Object
	{
		public TextAsset(string text) { this.text = text; }
		public string text { get; private set; }
	}

	public static class Resources
	{
		/// <summary>The folder of the game's data (src/Resources, copied beside the program).</summary>
		public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		public static Object Load(string name)
		{
			if (loaded.TryGetValue(name, out Object o) && o) return o;
			string file = Path.Combine(Folder, name + ".txt");
			if (File.Exists(file)) o = new TextAsset(File.ReadAllText(file)) { name = name };
			else o = Engine.MakeAsset(Path.GetFileName(name));
			return loaded[name] = o;
		}
		public static void UnloadAsset(Object asset)
		{
			foreach (KeyValuePair<string, Object> kv in loaded) if (ReferenceEquals(kv.Value, asset)) { loaded.Remove(kv.Key); break; }
		}
		/// <summary>
		/// Does nothing here, while Unity frees unreferenced assets and returns an AsyncOperation.
		/// </summary>
		public static void UnloadUnusedAssets() { }
	}
}
