// Stand-in for the Unity engine, written from the game's calls: prefs, application, device settings and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class PlayerPrefs {
		/// <summary>
		/// Values are held in memory only and last as long as the process, while Unity writes them
		/// to device storage.
		/// </summary>
		static Dictionary<string, object> d = new Dictionary<string, object>();
		static T Get<T>(string key, T def) => d.TryGetValue(key, out object v) && v is T t ? t : def;
		public static int GetInt(string key, int def = 0) => Get(key, def);
		public static float GetFloat(string key, float def = 0) => Get(key, def);
		public static string GetString(string key, string def = "") => Get(key, def);
		public static void SetInt(string key, int value) => d[key] = value;
		public static void SetFloat(string key, float value) => d[key] = value;
		public static void SetString(string key, string value) => d[key] = value;
		public static bool HasKey(string key) => d.ContainsKey(key);
		public static void DeleteAll() => d.Clear();
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
	public enum iPhoneNetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaWiFiNetwork }

	public static class Application {
		public static string loadedLevelName = "";
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		/// <summary>
		/// Only records the name and logs it; no objects are unloaded or loaded, unlike a scene
		/// switch in Unity.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; Debug.Log("Load level: " + name); }
		public static void OpenURL(string url) => Debug.Log("Open URL: " + url);
		public static void CaptureScreenshot(string file) => Debug.Log("Screenshot: " + file);
	}

	public static class iPhoneSettings {
		public static iPhoneNetworkReachability internetReachability = iPhoneNetworkReachability.ReachableViaWiFiNetwork;
	}

	public static class QualitySettings {
		static int level;
		public static int GetQualityLevel() => level;
		public static void SetQualityLevel(int index) => level = index;
	}

	public static class Screen {
		public static int width = 1024, height = 768;
	}

	public static class NotificationServices {
		public static void ClearLocalNotifications() => Debug.Log("Local notifications cleared");
		public static void CancelAllLocalNotifications() => Debug.Log("Local notifications cancelled");
	}

	public static class Debug {
		public static void Log(object message) => Console.Out.WriteLine(message);
		public static void LogError(object message) => Console.Out.WriteLine("Error: " + message);
	}
}
