// Stand-in for the Unity engine's services: Time, Input and Touch (set by the host), Screen (a
// portrait phone), Debug (the log is stderr, so stdout stays the screen), PlayerPrefs (a small
// key=value file), WaitForSeconds and the inspector attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get; internal set; }
		/// <summary>Scaled seconds since the start.</summary>
		public static float time { get; internal set; }
	}

	public enum KeyCode { A = 97, S = 115 }

	public struct Touch
	{
		public Vector2 position;
	}

	/// <summary>What the device reports; the host sets it.</summary>
	public static class Input
	{
		public static Vector3 acceleration;
		public static Touch[] touches = new Touch[0];
		public static HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 720;
		public static int height = 1280;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
	}

	/// <summary>Saved in the file at path (the PLAYERPREFS setting, default playerprefs.txt in the working folder).</summary>
	public static class PlayerPrefs
	{
		public static string path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt";
		static Dictionary<string, string> saved;

		static Dictionary<string, string> Saved
		{
			get
			{
				if (saved == null)
					saved = File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				return saved;
			}
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Saved.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
		}

		public static void SetInt(string key, int value) { Saved[key] = value.ToString(); }
		public static void Save() { File.WriteAllLines(path, Saved.Select(p => p.Key + "=" + p.Value)); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}
}
