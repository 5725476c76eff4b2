// Stand-in for the Unity 4 engine's value types, enums, attributes and static services (input,
// time, screen, scenes, saved prefs, logging): only what the game, the example and the tests use.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x, y, z;
		public static readonly Vector3 one = new Vector3 (1, 1, 1);
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		/// <summary>
		/// Any index other than 0 or 1 reads z, where Unity throws IndexOutOfRangeException.
		/// </summary>
		public float this [int i] { get { return i == 0 ? x : i == 1 ? y : z; } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode () { return 0; }
		public static float Dot (Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta) {
			Vector3 d = target - current;
			float m = d.magnitude;
			return m <= maxDistanceDelta ? target : current + d * (maxDistanceDelta / m);
		}
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Color {
		public float r, g, b, a;
		public Color (float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
		public static Color gray { get { return new Color (0.5f, 0.5f, 0.5f); } }
		public static Color white { get { return new Color (1, 1, 1); } }
		public static Color red { get { return new Color (1, 0, 0); } }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public static bool operator == (Rect a, Rect b) { return a.Equals (b); }
		public static bool operator != (Rect a, Rect b) { return !a.Equals (b); }
		public override bool Equals (object o) { return base.Equals (o); }
		public override int GetHashCode () { return base.GetHashCode (); }
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction * (1 / direction.magnitude); }
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public enum WrapMode { Default, Once, Loop }

	public enum KeyCode { None, Escape }

	public class ExecuteInEditMode : Attribute {}

	public class RequireComponent : Attribute { public RequireComponent (Type type) {} }

	public class AddComponentMenu : Attribute { public AddComponentMenu (string menuName) {} }

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Random {
		static System.Random r = new System.Random ();
		public static int Range (int min, int max) { return r.Next (min, max); }
	}

	public static class Debug {
		public static void Log (object message) { Console.Error.WriteLine (message); }
	}

	public static class Time {
		public static float timeScale = 1, deltaTime;
		public static int frameCount;
	}

	public static class Screen {
		public const int width = 800, height = 480;
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	/// <summary>The host sets the mouse and the pressed button or key; they last one frame.</summary>
	public static class Input {
		public static Vector3 mousePosition;
		public static bool buttonDown, buttonUp;
		public static KeyCode keyDown;
		/// <summary>
		/// The button number is ignored, so every mouse button reports the same flag, where Unity
		/// tells them apart.
		/// </summary>
		public static bool GetMouseButtonDown (int button) { return buttonDown; }
		public static bool GetMouseButtonUp (int button) { return buttonUp; }
		public static bool GetKeyDown (KeyCode key) { return keyDown == key; }
	}

	public static class Application {
		public static string loadedLevelName { get { return Engine.level; } }
		public static void LoadLevel (string name) { Engine.next = name; }
		/// <summary>
		/// The address is printed instead of opened, unlike Unity.
		/// </summary>
		public static void OpenURL (string url) { Console.WriteLine (url); }
	}

	/// <summary>
	/// Values are kept only as ints and only in memory, so they are lost when the process ends,
	/// unlike Unity, which saves them.
	/// </summary>
	public static class PlayerPrefs {
		static System.Collections.Generic.Dictionary<string, int> ints = new System.Collections.Generic.Dictionary<string, int> ();
		public static int GetInt (string key) { int v; return ints.TryGetValue (key, out v) ? v : 0; }
		public static void SetInt (string key, int value) { ints [key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}
}
