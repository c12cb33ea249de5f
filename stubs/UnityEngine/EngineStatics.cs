// Stand-in for the Unity engine: Debug, PlayerPrefs (in memory), Application, RuntimePlatform, Input and the inspector attributes.
using System.Collections.Generic;

namespace UnityEngine {

	// Each message is one line on standard output.
	public static class Debug {
		public static void Log (object message) { System.Console.Out.WriteLine(message); }
		public static void LogWarning (object message) { System.Console.Out.WriteLine("Warning: " + message); }
		public static void LogError (object message) { System.Console.Out.WriteLine("Error: " + message); }
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) { }
	}

	// Kept for the life of the process. A key holding another type reads as the default, as in Unity.
	public static class PlayerPrefs {
		static Dictionary<string, object> sValues = new Dictionary<string, object>();

		public static int GetInt (string key, int defaultValue = 0) => sValues.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		public static float GetFloat (string key, float defaultValue = 0f) => sValues.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
		public static string GetString (string key, string defaultValue = "") => sValues.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		public static void SetInt (string key, int value) { sValues[key] = value; }
		public static void SetFloat (string key, float value) { sValues[key] = value; }
		public static void SetString (string key, string value) { sValues[key] = value; }
		public static bool HasKey (string key) => sValues.ContainsKey(key);
		public static void DeleteKey (string key) { sValues.Remove(key); }
		public static void DeleteAll () { sValues.Clear(); }
		public static void Save () { }
	}

	public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application {
		// Set by the host; a desktop by default.
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
	}

	public static class Input {
		public static Vector3 acceleration => Vector3.zero;
	}

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class HideInInspector : System.Attribute { }

	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute { }

	[System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : System.Attribute {
		public readonly string header;
		public HeaderAttribute (string header) { this.header = header; }
	}
}
