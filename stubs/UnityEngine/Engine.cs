// Stand-in for the Unity engine: time, input, scenes, saved preferences, the log, the device and
// the bridge to Android classes. The host sets input for a frame and the platform; a level load
// takes effect at the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The last frame's time, scaled by timeScale.</summary>
		public static float deltaTime;
		public static float unscaledDeltaTime;
		public static float timeScale = 1f;

		/// <summary>Scaled seconds since the start.</summary>
		public static float time { get { return (float)Host.time; } }
	}

	public enum KeyCode
	{
		None = 0,
		Return = 13,
		Escape = 27
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		internal static bool mouseDown;

		public static Vector3 mousePosition;

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		/// <summary>By name, such as "return".</summary>
		public static bool GetKeyDown(string name) { return GetKeyDown(Key(name)); }

		static KeyCode Key(string name)
		{
			return Enum.TryParse(name, true, out KeyCode key) ? key : throw new ArgumentException("Input Key named: " + name + " is unknown");
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		WindowsEditor,
		Android
	}

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel;
		public static string loadedLevelName = "";

		public static void LoadLevel(int index) { Host.pendingLevel = index; Host.pendingLevelName = null; }
		public static void LoadLevel(string name) { Host.pendingLevel = -1; Host.pendingLevelName = name; }

		public static void Quit()
		{
			Host.quitRequested = true;
			Debug.Log("Application.Quit");
		}
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return ints.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { ints.Clear(); }
	}

	/// <summary>Writes a line on standard output and keeps it in Host.log.</summary>
	public static class Debug
	{
		public static void Log(object message) { Host.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Host.Write("Error: " + message); }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}

	/// <summary>The device: a vibration is written to the log.</summary>
	public static class Handheld
	{
		public static void Vibrate() { Debug.Log("Handheld.Vibrate"); }
	}

	/// <summary>
	/// A Java object: each call goes by reflection to the .NET class of the same full name, which
	/// the plugin stand-ins provide.
	/// </summary>
	public class AndroidJavaObject
	{
		internal readonly object target;
		internal readonly Type type;

		internal AndroidJavaObject(Type type, object target) { this.type = type; this.target = target; }

		public void Call(string methodName, params object[] args) { Invoke(methodName, args, target); }

		protected object Invoke(string methodName, object[] args, object on)
		{
			MethodInfo m = type.GetMethod(methodName, on == null ? BindingFlags.Public | BindingFlags.Static : BindingFlags.Public | BindingFlags.Instance);
			if (m == null) throw new MissingMethodException(type.FullName, methodName);
			object result = m.Invoke(on, args);
			return result == null || result is string || result.GetType().IsPrimitive ? result : new AndroidJavaObject(result.GetType(), result);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(Find(className), null) { }

		static Type Find(string className)
		{
			Type t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(className)).FirstOrDefault(x => x != null);
			return t ?? Type.GetType(className + ", Plugins") ?? throw new TypeLoadException("java.lang.ClassNotFoundException: " + className);
		}

		public T CallStatic<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args, null); }
	}
}
