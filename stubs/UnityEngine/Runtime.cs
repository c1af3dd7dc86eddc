// A plain stand-in for the Unity engine, not an engine: time, input, levels, saved preferences and the log.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { None, LeftArrow, RightArrow }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum RuntimePlatform { IPhonePlayer, Android, WP8Player }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Each frame is one fixed step of 1/60 s, scaled by timeScale.
	public static class Time
	{
		internal static double clock;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 800;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	// The host sets the touches and the keys held; GetKeyUp is true in the frame after a key is let go.
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), released = new HashSet<KeyCode>();
		public static Touch[] touches = new Touch[0];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }

		public static void SetKey(KeyCode key, bool down)
		{
			if (down)
				held.Add(key);
			else if (held.Remove(key))
				released.Add(key);
		}

		internal static void EndFrame() { released.Clear(); }

		internal static void Reset()
		{
			held.Clear();
			released.Clear();
			touches = new Touch[0];
		}
	}

	// A load takes effect at the next frame; an index stands for the name it was first loaded under.
	public static class Application
	{
		static readonly List<string> levels = new List<string>();
		internal static string pending;
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static int targetFrameRate;
		public static string loadedLevelName { get; private set; } = "";
		public static bool isLoadingLevel { get; internal set; }
		public static int loadedLevel { get { return levels.IndexOf(loadedLevelName); } }

		public static void LoadLevel(string name)
		{
			pending = name;
			isLoadingLevel = true;
		}

		public static void LoadLevel(int index) { LoadLevel(levels[index]); }

		public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }

		internal static void FinishLoad()
		{
			if (pending == null)
				return;
			Engine.ClearScene();
			if (!levels.Contains(pending))
				levels.Add(pending);
			loadedLevelName = pending;
			pending = null;
		}

		internal static void Reset()
		{
			levels.Clear();
			pending = null;
			isLoadingLevel = false;
			loadedLevelName = "";
			platform = RuntimePlatform.Android;
		}
	}

	// Kept in memory; a missing key reads 0, 0 or "".
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : 0; }
		public static float GetFloat(string key) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : 0; }
		public static string GetString(string key) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : ""; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetFloat(string key, float value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static void Save() { }
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
