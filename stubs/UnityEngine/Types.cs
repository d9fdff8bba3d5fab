// Stand-in for the Unity 4 engine (not Unity): value types, maths, time, input, screen, application and logging,
// with only the members that Glum Tom's scripts, the other stand-ins and host/ call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static Vector3 Lerp(Vector3 from, Vector3 to, float t)
		{
			t = Math.Max(0f, Math.Min(1f, t));
			return from + (to - from) * t;
		}

		public float this[int axis]
		{
			get { return axis == 0 ? x : axis == 1 ? y : z; }
			set { if(axis == 0) x = value; else if(axis == 1) y = value; else z = value; }
		}

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		/// <summary>
		/// Unity's identity is the rotation (0, 0, 0, 1), but this stub's Quaternion has no
		/// components, so identity is only an empty value.
		/// </summary>
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1f) {}

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color green { get { return new Color(0, 1, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }

		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public static class Mathf
	{
		public static int RoundToInt(float f) { return (int)Math.Round(f); }
		public static float Cos(float f) { return (float)Math.Cos(f); }
	}

	public static class Random
	{
		static System.Random s_Random = new System.Random();

		public static int seed { set { s_Random = new System.Random(value); } }
		public static float value { get { return (float)s_Random.NextDouble(); } }
		public static int Range(int min, int max) { return max <= min ? min : s_Random.Next(min, max); }
		/// <summary>
		/// The result stays below max here, because NextDouble never returns 1, while Unity's float
		/// Range can return max itself.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)s_Random.NextDouble() * (max - min); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
		public const int SystemSetting = -2;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 800;
		public static int height { get; internal set; } = 480;
		public static int sleepTimeout;
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		/// <summary>
		/// Fixed at 0.02 with no setter, whereas Unity lets scripts set fixedDeltaTime.
		/// </summary>
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeScale = 1f;
		public static float realtimeSinceStartup { get; internal set; }
		public static float timeSinceLevelLoad { get { return time - levelLoadTime; } }
		internal static float levelLoadTime;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		internal static readonly HashSet<KeyCode> s_Down = new HashSet<KeyCode>();

		public static Vector3 acceleration { get; internal set; }
		public static int touchCount { get; internal set; }
		public static bool GetKeyDown(KeyCode key) { return s_Down.Contains(key); }
	}

	public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always Android, whatever the machine, unlike Unity, which reports the platform the
		/// player runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static string persistentDataPath
		{
			get
			{
				// Unlike Unity, the folder comes from the GLUMTOM_DATA environment variable when
				// it is set, and otherwise from a GlumTom folder under local application data; it
				// is created on every read.
				string dir = Environment.GetEnvironmentVariable("GLUMTOM_DATA");
				if(string.IsNullOrEmpty(dir))
					dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GlumTom");
				Directory.CreateDirectory(dir);
				return dir;
			}
		}

		public static void LoadLevel(string name) { Engine.s_PendingLevel = name; }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> s_Values;

		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

		static Dictionary<string, int> Values
		{
			get
			{
				if(s_Values == null)
				{
					s_Values = new Dictionary<string, int>();
					if(File.Exists(FilePath))
						foreach(string line in File.ReadAllLines(FilePath))
						{
							string[] parts = line.Split('\t');
							int value;
							if(parts.Length == 2 && int.TryParse(parts[1], out value)) s_Values[parts[0]] = value;
						}
				}
				return s_Values;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) { int value; return Values.TryGetValue(key, out value) ? value : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = value; }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }

		public static void Save()
		{
			List<string> lines = new List<string>();
			foreach(KeyValuePair<string, int> pair in Values) lines.Add(pair.Key + "\t" + pair.Value);
			File.WriteAllLines(FilePath, lines);
		}

		internal static void Reset() { s_Values = null; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] m_Types;
		public RequireComponent(Type type) { m_Types = new[] { type }; }
		public RequireComponent(Type type, Type type2) { m_Types = new[] { type, type2 }; }
		public RequireComponent(Type type, Type type2, Type type3) { m_Types = new[] { type, type2, type3 }; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {}

	public class YieldInstruction {}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForFixedUpdate : YieldInstruction {}
}
