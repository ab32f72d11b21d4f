// Stand-in for the Unity engine's value types and static services (not Unity itself): Vector3,
// Quaternion, Color, Time, Input, PlayerPrefs, Random, Debug, Physics, Application, SceneManager.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3 (float x, float y) : this (x, y, 0f) { }

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public static Vector3 up { get { return new Vector3 (0, 1, 0); } }
		public static Vector3 down { get { return new Vector3 (0, -1, 0); } }
		public static Vector3 back { get { return new Vector3 (0, 0, -1); } }
		public static Vector3 forward { get { return new Vector3 (0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator - (Vector3 a) { return new Vector3 (-a.x, -a.y, -a.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator * (float d, Vector3 a) { return a * d; }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals (object o) { return o is Vector3 v && this == v; }
		public override int GetHashCode () { return x.GetHashCode () ^ y.GetHashCode () << 2 ^ z.GetHashCode () >> 2; }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			t = Mathf.Clamp01 (t);
			return a + (b - a) * t;
		}

		public override string ToString ()
		{
			return string.Format (CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

		/// <summary>Kept as the Euler angles themselves: nothing here turns an object.</summary>
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion { x = x, y = y, z = z, w = 1 }; }
		public static Quaternion Euler (Vector3 angles) { return Euler (angles.x, angles.y, angles.z); }
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color yellow { get { return new Color (1f, 0.92f, 0.016f, 1f); } }
		public static Color red { get { return new Color (1f, 0f, 0f, 1f); } }
		public static Color green { get { return new Color (0f, 1f, 0f, 1f); } }
		public static Color white { get { return new Color (1f, 1f, 1f, 1f); } }
		public static Color black { get { return new Color (0f, 0f, 0f, 1f); } }

		public static bool operator == (Color a, Color b) { return a.r == b.r && a.g == b.g && a.b == b.b && a.a == b.a; }
		public static bool operator != (Color a, Color b) { return !(a == b); }
		public override bool Equals (object o) { return o is Color c && this == c; }
		public override int GetHashCode () { return r.GetHashCode () ^ g.GetHashCode () << 2 ^ b.GetHashCode () >> 2; }

		public override string ToString ()
		{
			// The five named colours print as their names here, unlike Unity, which always prints
			// the RGBA form.
			if (this == yellow) return "yellow";
			if (this == red) return "red";
			if (this == green) return "green";
			if (this == white) return "white";
			if (this == black) return "black";
			return string.Format (CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public static class Mathf
	{
		public static float Clamp01 (float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
		public static float Clamp (float v, float min, float max) { return v < min ? min : v > max ? max : v; }
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float timeScale = 1f;
	}

	public enum KeyCode { None, Space, UpArrow, DownArrow, LeftArrow, RightArrow, Escape, Return }

	public static class Input
	{
		public static bool GetKey (KeyCode key) { return Engine.keysHeld.Contains (key); }
		public static bool GetKeyDown (KeyCode key) { return Engine.keysDown.Contains (key); }
		/// <summary>
		/// Only button 0 is ever reported; other buttons always give false, unlike Unity, which
		/// reports each button.
		/// </summary>
		public static bool GetMouseButton (int button) { return button == 0 && Engine.mouseHeld; }
		public static bool GetMouseButtonDown (int button) { return button == 0 && Engine.mouseDown; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && Engine.mouseUp; }
		public static Vector3 mousePosition { get { return Engine.mousePosition; } }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values live only in memory and are lost when the process ends, unlike Unity, which
		/// stores them on disk.
		/// </summary>
		static readonly SortedDictionary<string, object> values = new SortedDictionary<string, object> (StringComparer.Ordinal);

		public static int GetInt (string key) { return GetInt (key, 0); }
		public static int GetInt (string key, int defaultValue) { return values.TryGetValue (key, out var v) && v is int i ? i : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
		public static float GetFloat (string key) { return GetFloat (key, 0f); }
		public static float GetFloat (string key, float defaultValue) { return values.TryGetValue (key, out var v) && v is float f ? f : defaultValue; }
		public static void SetFloat (string key, float value) { values [key] = value; }
		public static void DeleteAll () { values.Clear (); }

		/// <summary>Every saved key and value, for the host's `prefs` command.</summary>
		public static IEnumerable<KeyValuePair<string, object>> All { get { return values.ToList (); } }
	}

	public static class Random
	{
		/// <summary>
		/// Seeded with 1, so each run draws the same numbers, unlike Unity, which seeds anew on
		/// each launch.
		/// </summary>
		static System.Random rng = new System.Random (1);

		public static void InitState (int seed) { rng = new System.Random (seed); }
		public static int Range (int min, int max) { return max <= min ? min : rng.Next (min, max); }
		public static float Range (float min, float max) { return min + (float)rng.NextDouble () * (max - min); }
	}

	public static class Debug
	{
		public static void Log (object message) { Engine.Log (message); }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3 (0, -9.81f, 0);
	}

	public static class Application
	{
		/// <summary>A setting: the store id the exit dialog's Like button opens.</summary>
		public static string bundleIdentifier = "com.example.game";

		public static void LoadLevel (string name) { SceneManagement.SceneManager.LoadScene (name); }

		public static void Quit ()
		{
			// Unity closes the player here; this stub only logs and sets a flag.
			Engine.Log ("quit");
			Engine.quit = true;
		}

		public static void OpenURL (string url)
		{
			// Unity opens the address; this stub only logs and records it.
			Engine.Log ("url: " + url);
			Engine.openedUrls.Add (url);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		internal static string activeScene = "";

		public static void LoadScene (string sceneName) { Engine.pendingScene = sceneName; }
		public static Scene GetActiveScene () { return new Scene { name = activeScene }; }
		public static Scene GetSceneByName (string name) { return new Scene { name = name }; }
	}
}

namespace UnityEngine.UI { }
namespace UnityEngine.Advertisements { }
namespace UnityEngine.Purchasing { }
