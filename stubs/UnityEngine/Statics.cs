// Stand-in for the Unity engine's static services (Time, Debug, PlayerPrefs, Application, Screen,
// Input): game time from Host's frames, preferences in memory saved to a file, input set by Host's caller.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime;
		public static float time { get { return (float)Host.Now; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
			Host.Errors.Add(message.ToString());
		}
	}

	// Kept in memory; Save writes them to the file named by UNITY_PLAYERPREFS, read back at the next start.
	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		static string File { get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS"); } }

		static PlayerPrefs()
		{
			if (!string.IsNullOrEmpty(File) && System.IO.File.Exists(File))
				foreach (string line in System.IO.File.ReadAllLines(File))
				{
					int tab = line.LastIndexOfAny(new[] { '\t', ' ' });
					if (tab > 0) values[line.Substring(0, tab)] = int.Parse(line.Substring(tab + 1));
				}
		}

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out int v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void Save()
		{
			if (!string.IsNullOrEmpty(File)) System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public enum RuntimePlatform { OSXEditor, IPhonePlayer }

	public static class Application
	{
		/// <summary>
		/// Fixed answers here: never the editor and always iPhone, unlike Unity, which reports
		/// where the game actually runs.
		/// </summary>
		public static bool isEditor { get { return false; } }
		public static RuntimePlatform platform { get { return RuntimePlatform.IPhonePlayer; } }
		public static string loadedLevelName { get; internal set; } = "";
		// The last address OpenURL was asked to open.
		public static string openedURL;

		public static void LoadLevel(string name) { Host.LoadLevel(name); }
		public static void OpenURL(string url) { openedURL = url; }
		public static void Quit() { Host.Quit(); }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }
	public enum DeviceOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, FaceUp, FaceDown }

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1024 by 768 and landscape left unless set, unlike Unity, which reads these from
		/// the device's display.
		/// </summary>
		public static int width = 1024, height = 768;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public enum KeyCode { None, Escape, P, T, UpArrow, DownArrow }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// What Host's caller sets for the next frame; keys pressed and touches last that one frame.
	public static class Input
	{
		static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), pressedNext = new HashSet<KeyCode>();
		static readonly List<Touch> touches = new List<Touch>(), touchesNext = new List<Touch>();
		static bool mouseDown, mouseDownNext;
		public static readonly HashSet<string> held = new HashSet<string>();
		public static Vector3 mousePosition;
		public static DeviceOrientation deviceOrientation = DeviceOrientation.LandscapeLeft;

		public static void PressKey(KeyCode key) { pressedNext.Add(key); }
		public static void Click(Vector3 position) { mousePosition = position; mouseDownNext = true; }
		public static void AddTouch(Touch touch) { touchesNext.Add(touch); }

		internal static void NextFrame()
		{
			pressed.Clear();
			pressed.UnionWith(pressedNext);
			pressedNext.Clear();
			touches.Clear();
			touches.AddRange(touchesNext);
			touchesNext.Clear();
			mouseDown = mouseDownNext;
			mouseDownNext = false;
		}

		internal static void Clear()
		{
			pressedNext.Clear();
			touchesNext.Clear();
			held.Clear();
			mouseDownNext = false;
			NextFrame();
		}

		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetKey(string name) { return held.Contains(name); }
		/// <summary>
		/// Only the left button (0) can ever read as pressed; any other button gives false, unlike
		/// Unity, which reports each button.
		/// </summary>
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool anyKey { get { return pressed.Count > 0 || held.Count > 0 || mouseDown; } }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}
}
