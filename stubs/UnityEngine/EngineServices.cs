// Stands in for Unity's services: Time, Input, Application, PlayerPrefs, Resources, Debug, SystemInfo,
// Screen, QualitySettings and the coroutine yield instructions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
	public class YieldInstruction { }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		static float scale = 1;
		public static float time { get; private set; }
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static float fixedDeltaTime = 0.02f;
		public static int frameCount { get { return Host.FrameCount; } }
		public static float timeScale { get { return scale; } set { scale = Math.Max(0, value); } }
		internal static void Advance(float real)
		{
			unscaledDeltaTime = real;
			deltaTime = real * scale;
			time += deltaTime;
			realtimeSinceStartup += real;
		}
		internal static void Reset() { time = deltaTime = 0; scale = 1; }
	}

	public enum KeyCode { None, Escape, UpArrow, DownArrow, LeftArrow, RightArrow, Space, Return, A, D, S, W }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
		public int fingerId;
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static readonly Queue<Touch> touches = new Queue<Touch>();
		static Touch? touch;
		public static Vector3 mousePosition;

		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		/// <summary>
		/// This is always false in this stub, whatever the button; Unity reports a real press.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return false; }
		public static int touchCount { get { return touch.HasValue ? 1 : 0; } }
		/// <summary>
		/// The index is ignored, so any index returns the one current touch, and with no touch the
		/// nullable's Value throws InvalidOperationException; Unity checks the index against
		/// touchCount.
		/// </summary>
		public static Touch GetTouch(int index) { return touch.Value; }

		/// <summary>The player's typed key: down for the next frame, up the frame after.</summary>
		public static void PressKey(KeyCode key) { down.Add(key); held.Add(key); }
		/// <summary>The player's swipe: a touch that begins, moves by delta, and ends, one phase a frame.</summary>
		public static void Swipe(Vector2 delta)
		{
			touches.Enqueue(new Touch { phase = TouchPhase.Began, position = new Vector2(320, 568) });
			touches.Enqueue(new Touch { phase = TouchPhase.Moved, position = new Vector2(320, 568) + delta });
			touches.Enqueue(new Touch { phase = TouchPhase.Ended, position = new Vector2(320, 568) + delta });
			touch = touches.Dequeue();
		}
		internal static void EndFrame()
		{
			up.Clear();
			foreach (KeyCode k in down) { held.Remove(k); up.Add(k); }
			down.Clear();
			touch = touches.Count > 0 ? touches.Dequeue() : (Touch?)null;
		}
		internal static void Clear() { down.Clear(); held.Clear(); up.Clear(); touches.Clear(); touch = null; }
	}

	public enum RuntimePlatform { WindowsEditor, LinuxPlayer, Android, IPhonePlayer }

	public class AsyncOperation : YieldInstruction
	{
		public bool allowSceneActivation = true;
		public float progress { get; private set; }
		public bool isDone { get; private set; }
		internal string scene;
		internal void Tick()
		{
			if (progress < 0.9f) progress = Math.Min(0.9f, progress + 0.3f);
			else if (allowSceneActivation) Host.pendingScene = scene;
		}
		internal void Done() { progress = 1; isDone = true; }
	}

	public static class Application
	{
		/// <summary>
		/// This is fixed to LinuxPlayer, whatever the machine.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get { return Host.LoadedScene; } }
		public static bool isPlaying { get { return true; } }
		public static void LoadLevel(string name) { Host.pendingScene = name; }
		public static AsyncOperation LoadLevelAsync(string name)
		{
			Host.pendingAsync = new AsyncOperation { scene = name };
			return Host.pendingAsync;
		}
		/// <summary>
		/// The URL is only written to the console, and nothing is opened.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
		public static void Quit() { Console.WriteLine("Application.Quit"); Host.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width = 640, height = 1136;
		public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
	}

	public static class QualitySettings
	{
		public static int level;
		public static void SetQualityLevel(int l) { level = l; }
	}

	public static class SystemInfo
	{
		/// <summary>A stable id of this machine; the setting DEVICE_ID overrides it.</summary>
		public static string deviceUniqueIdentifier
		{
			get
			{
				string id = Environment.GetEnvironmentVariable("DEVICE_ID");
				if (!string.IsNullOrEmpty(id)) return id;
				string seed = File.Exists("/etc/machine-id") ? File.ReadAllText("/etc/machine-id").Trim() : Environment.MachineName;
				return Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(seed))).ToLowerInvariant();
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	/// <summary>PlayerPrefs saved to a JSON file; its path is the setting PLAYER_PREFS_FILE.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string loadedFrom;

		static string FilePath
		{
			get
			{
				string p = Environment.GetEnvironmentVariable("PLAYER_PREFS_FILE");
				return string.IsNullOrEmpty(p) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "runner-game", "PlayerPrefs.json") : p;
			}
		}

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				string path = FilePath;
				if (values == null || loadedFrom != path)
				{
					loadedFrom = path;
					values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)) : new Dictionary<string, JsonElement>();
				}
				return values;
			}
		}

		internal static void Reload() { values = null; }

		static void Set(string key, object v)
		{
			Values[key] = JsonSerializer.SerializeToElement(v);
			// Each set writes the whole file at once, where Unity keeps changes in memory until
			// Save or quit.
			Save();
		}

		public static void Save()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values, new JsonSerializerOptions { WriteIndented = true }));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetFloat(string key, float value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static int GetInt(string key, int defaultValue = 0)
		{
			JsonElement e;
			int i;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number && e.TryGetInt32(out i) ? i : defaultValue;
		}
		public static float GetFloat(string key, float defaultValue = 0)
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetSingle() : defaultValue;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			JsonElement e;
			return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : defaultValue;
		}
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
		public byte[] bytes { get { return Encoding.UTF8.GetBytes(text); } }
		public override string ToString() { return text; }
	}

	/// <summary>Resources: text files from the Resources folder (setting RESOURCES_DIR), prefabs from the scene table, blank art.</summary>
	public static class Resources
	{
		static string Root
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable("RESOURCES_DIR");
				if (!string.IsNullOrEmpty(dir)) return dir;
				return Path.Combine(AppContext.BaseDirectory, "Resources");
			}
		}

		static string TextFile(string path)
		{
			string full = Path.Combine(Root, path);
			string dir = Path.GetDirectoryName(full);
			if (!Directory.Exists(dir)) return null;
			foreach (string f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*")) return f;
			return null;
		}

		public static Object Load(string path)
		{
			string file = TextFile(path);
			if (file != null) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			if (path.StartsWith("Audio/")) return new AudioClip { name = Path.GetFileName(path) };
			return Host.Prefab(path);
		}

		public static Object Load(string path, Type type)
		{
			if (type == typeof(TextAsset))
			{
				string file = TextFile(path);
				return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			}
			if (type == typeof(GameObject)) return Host.Prefab(path);
			if (type == typeof(Object)) return Load(path);
			// Any other type gives a fresh blank instance whether or not the path exists, where
			// Unity returns null for a missing asset.
			return (Object)Activator.CreateInstance(type, true);
		}

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
	}
}
