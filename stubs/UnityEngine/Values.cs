// Stand-in for the Unity engine (not Unity): value types and static services that the scripts call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Supplies the value types and static services the scripts call, many of them returning fixed
	/// values or only recording calls.
	/// </summary>
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
		public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	/// <summary>
	/// Identity is all zeros here, unlike Unity's (0, 0, 0, 1).
	/// </summary>
	public struct Quaternion { public static Quaternion identity => new Quaternion(); }

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);
		public static int FloorToInt(float f) => (int)Math.Floor(f);
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
		public static int RoundToInt(float f) => (int)Math.Round(f, MidpointRounding.ToEven);
		public static float Min(float a, float b) => Math.Min(a, b);
		public static int Min(int a, int b) => Math.Min(a, b);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) => random = new System.Random(seed);
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
		/// <summary>
		/// Max is never returned here, unlike Unity, where the float range includes it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString());
	}

	/// <summary>Unity's saved settings, kept in a plain text file: a line "int|float|string key=value" each.</summary>
	public static class PlayerPrefs
	{
		public static string File = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".bunnykiller-prefs.txt");
		static Dictionary<string, object> values;

		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (System.IO.File.Exists(File))
					foreach (var line in System.IO.File.ReadAllLines(File).Where(l => l.Contains('=')))
					{
						string kind = line.Substring(0, line.IndexOf(' ')), key = line.Substring(kind.Length + 1, line.IndexOf('=') - kind.Length - 1);
						string v = line.Substring(line.IndexOf('=') + 1);
						values[key] = kind == "int" ? int.Parse(v) : kind == "float" ? float.Parse(v, CultureInfo.InvariantCulture) : (object)v;
					}
				return values;
			}
		}

		/// <summary>Forgets what was read, so that the next access reads the file again (a new start of the game).</summary>
		public static void Reload() => values = null;
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static float GetFloat(string key, float defaultValue = 0f) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetInt(string key, int value) => Values[key] = value;
		public static void SetFloat(string key, float value) => Values[key] = value;
		public static void SetString(string key, string value) => Values[key] = value;
		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static void DeleteAll() => Values.Clear();
		public static void Save() => System.IO.File.WriteAllLines(File, Values.Select(p =>
			(p.Value is int ? "int " : p.Value is float ? "float " : "string ") + p.Key + "=" + Convert.ToString(p.Value, CultureInfo.InvariantCulture).Replace("\n", " ")));
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static NetworkReachability internetReachability => NetworkReachability.ReachableViaLocalAreaNetwork;
		public static void Quit() { PlayerPrefs.Save(); Engine.QuitRequested = true; Engine.Request("Quit"); }
		public static void OpenURL(string url) => Engine.Request("OpenURL " + url);
		/// <summary>
		/// Any index reloads scene 0 here, unlike Unity, which loads the scene asked for.
		/// </summary>
		public static void LoadLevel(int index) => Engine.sceneToLoad = index;
		public static void ExternalEval(string script) => Engine.Request("ExternalEval " + script);
		public static void ExternalCall(string function, params object[] args) =>
			Engine.Request("ExternalCall " + function + " " + string.Join(" ", args.Select(a => Convert.ToString(a, CultureInfo.InvariantCulture))));
	}

	public enum KeyCode { None, Escape }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>No touch screen, wheel or keyboard here: the Player presses a key for one frame with Press.</summary>
	public static class Input
	{
		static KeyCode pressed;
		static int pressedFrame = -1, frame;
		public static void Press(KeyCode key) { pressed = key; pressedFrame = frame + 1; }
		internal static void NextFrame() => frame++;
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => throw new ArgumentOutOfRangeException(nameof(index));
		public static bool GetKey(KeyCode key) => key == pressed && frame == pressedFrame;
		public static float GetAxis(string axis) => 0f;
	}

	public class Camera : Behaviour
	{
		/// <summary>
		/// Found here by the name "Main Camera" and created if missing, unlike Unity, which looks
		/// for the MainCamera tag and can give null.
		/// </summary>
		public static Camera main => GameObject.Find("Main Camera").GetComponent<Camera>();
		/// <summary>
		/// Returns the point unchanged here, unlike Unity, which maps screen pixels to world space.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) => p;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; }
	public static class Screen { public static int sleepTimeout { get; set; } }

	public static class Physics2D
	{
		/// <summary>
		/// Always null here, unlike Unity, which returns a collider at the point.
		/// </summary>
		public static Collider2D OverlapPoint(Vector2 point) => null;
	}

	public class Collider2D : Behaviour { }
	public class BoxCollider2D : Collider2D { }
	public class Rigidbody2D : Component { public Vector2 velocity; }
	public class Renderer : Component { public bool enabled = true; }
	public class Sprite : Object { }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }

	public class Animator : Behaviour
	{
		public float speed = 1f;
		public readonly HashSet<string> triggers = new HashSet<string>();
		public void SetTrigger(string name) => triggers.Add(name);
		public void ResetTrigger(string name) => triggers.Remove(name);
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1f, volume = 1f;
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Resources: a TextAsset from Assets/Resources/NAME.txt; a prefab is the object of that name under "Resources" in the inspector data, or else a blank placeholder object, out of the scene.</summary>
	public static class Resources
	{
		public static Object Load(string path) => Load(path, typeof(Object));
		public static Object Load(string path, Type type)
		{
			var file = System.IO.Path.Combine(Engine.AssetsFolder, "Resources", path + ".txt");
			if (System.IO.File.Exists(file) && type != typeof(GameObject)) return new TextAsset { name = path, text = System.IO.File.ReadAllText(file) };
			// A missing prefab gives a blank object here, unlike Unity, which gives null.
			return type == typeof(GameObject) || type == typeof(Object) ? Engine.Prefab(path) : null;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int index) => Engine.sceneToLoad = index;
	}
}
