// The host's part of what Unity does: lays out each scene's objects in code (Scenes.*), runs the
// frame loop, and turns typed commands into the input and contacts Unity would deliver.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Play
{
	/// <summary>
	/// Engine is reached only through static members, so each new Host points Engine.Out at its own
	/// writer and resets the engine before it lays out the first scene.
	/// </summary>
	public class Host
	{
		readonly TextWriter output;

		/// <summary>A fresh start of the game (statics, prefs and time as on a new install), in the named scene.</summary>
		public Host (TextWriter output, string scene = "SelectPlayerScene")
		{
			this.output = output;
			Engine.Out = output;
			// The engine is reset and prefs are cleared before the static sweep below and before
			// any scene is laid out, so no earlier run leaks into the new one.
			Engine.Reset ();
			PlayerPrefs.DeleteAll ();
			UnityAds20.isRespawn_back = false;
			// Every writable static field of the game's global-namespace MonoBehaviour types goes
			// back to its default: value types become zero or false, references become null.
			// Constants and readonly fields are skipped because they cannot be set. Static
			// initializers do not run again, so a field declared as 5 becomes 0 here.
			foreach (var type in typeof(MonoBehaviour).Assembly.GetTypes ().Where (t => t.Namespace == null && typeof(MonoBehaviour).IsAssignableFrom (t)))
				foreach (var f in type.GetFields (BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly)
						f.SetValue (null, f.FieldType.IsValueType ? Activator.CreateInstance (f.FieldType) : null);
			// A fixed seed makes each run's random choices repeat, so the same commands give the
			// same output.
			UnityEngine.Random.InitState (1);
			// The scene name picks the public static method of Scenes with that exact name, called
			// with no arguments. For example, "RollBall" runs Scenes.RollBall. An unknown name
			// returns false instead of throwing.
			Engine.SceneLayout = name => {
				var layout = typeof(Scenes).GetMethod (name, BindingFlags.Static | BindingFlags.Public);
				if (layout == null)
					return false;
				layout.Invoke (null, null);
				return true;
			};
			// One frame runs only when the load succeeded, so the scene has had its first frame
			// before any command.
			if (Engine.LoadNow (scene))
				Engine.Frame ();
		}

		/// <summary>The first active object of that name, else the first of that name.</summary>
		public static GameObject Find (string name)
		{
			// GameObject.Find is tried first. Engine.Objects is the fallback, which also reaches
			// objects laid out inactive, such as BubbleHelp.
			return GameObject.Find (name) ?? Engine.Objects.FirstOrDefault (g => g.name == name);
		}

		/// <summary>
		/// Time advances at 60 frames a second: 0.5 gives 30 frames and 2 gives 120. Zero or
		/// negative runs none, and a quit stops the loop early.
		/// </summary>
		public void Wait (float seconds)
		{
			for (int i = (int)Math.Round (seconds * 60); i > 0 && !Engine.quit; i--)
				Engine.Frame ();
		}

		/// <summary>Runs typed commands, one a line.</summary>
		public void Run (params string[] lines)
		{
			// Each argument may hold several lines. Trimming drops a trailing '\r', and lines
			// after a quit are skipped.
			foreach (var line in lines.SelectMany (l => l.Split ('\n')))
				if (!Engine.quit)
					Command (line.Trim ().Split (' ', StringSplitOptions.RemoveEmptyEntries));
		}

		void Command (string[] a)
		{
			// Empty lines and lines starting with '#' are ignored.
			if (a.Length == 0 || a [0].StartsWith ("#"))
				return;
			// Need throws HostError and a missing word throws IndexOutOfRangeException. F throws
			// FormatException on a bad number. Enum.Parse throws ArgumentException on an unknown
			// key. Each case prints one line and the session goes on.
			try {
				switch (a [0]) {
				case "wait":
					Wait (F (a [1]));
					return;
				// The key is down for exactly one frame; its release shows on whatever frame runs
				// next.
				case "key":
					var key = Enum.Parse<KeyCode> (a [1]);
					Engine.PressKey (key);
					Engine.Frame ();
					Engine.ReleaseKey (key);
					return;
				// mouseTarget is set first so the press and release go to this object. Two frames
				// run: one after the press at the object's position, one after the release.
				case "tap":
					var target = Need (a [1]);
					Engine.mouseTarget = target;
					Engine.MouseDown (target.transform.position);
					Engine.Frame ();
					Engine.MouseUp ();
					Engine.Frame ();
					return;
				case "drag":
					// The two-argument Vector3 leaves z at 0.
					Vector3 from = new Vector3 (F (a [1]), F (a [2])), to = new Vector3 (F (a [3]), F (a [4]));
					Engine.MouseDown (from);
					Engine.Frame ();
					// Five even steps follow the press. From (0,0) to (10,0), the moves land at x
					// 2, 4, 6, 8 and 10, for seven frames in all.
					for (int i = 1; i <= 5; i++) {
						Engine.MouseMove (Vector3.Lerp (from, to, i / 5f));
						Engine.Frame ();
					}
					Engine.MouseUp ();
					Engine.Frame ();
					return;
				case "click":
					Click (Need (a [1]), a [2]);
					return;
				case "touch":
					Engine.StartPending ();
					// The first object is touched by the second and one frame runs.
					Engine.Touch (Need (a [1]), Need (a [2]));
					Engine.Frame ();
					return;
				case "leave":
					// No frame runs here; the contact ends as of the next wait, tap or other
					// command that advances time.
					Engine.Leave (Need (a [1]), Need (a [2]));
					return;
				case "place":
					// The world position is set directly and no frame runs.
					Need (a [1]).transform.position = new Vector3 (F (a [2]), F (a [3]), F (a [4]));
					return;
				case "show":
					output.WriteLine (Show (Need (a [1])));
					return;
				case "prefs":
					// The invariant culture prints 1.5 as "1.5" whatever the machine's locale.
					output.WriteLine ("prefs: " + string.Join (", ", PlayerPrefs.All.Select (p => p.Key + "=" + Convert.ToString (p.Value, CultureInfo.InvariantCulture))));
					return;
				default:
					output.WriteLine ("unknown command: " + a [0]);
					return;
				}
			} catch (HostError e) {
				output.WriteLine (e.Message);
			} catch (IndexOutOfRangeException) {
				output.WriteLine ("missing argument: " + string.Join (" ", a));
			} catch (FormatException) {
				output.WriteLine ("bad number: " + string.Join (" ", a));
			} catch (ArgumentException) {
				output.WriteLine ("unknown key: " + a [1]);
			}
		}

		/// <summary>
		/// Its message is printed as it stands by Command's catch.
		/// </summary>
		class HostError : Exception
		{
			public HostError (string message) : base (message) { }
		}

		static float F (string s) { return float.Parse (s, CultureInfo.InvariantCulture); }

		static GameObject Need (string name)
		{
			return Find (name) ?? throw new HostError ("no object " + name);
		}

		/// <summary>NGUI's part: the button calls the method on its script, else on each of its OnClick
		/// targets whose object is active, if it is active and its collider on.</summary>
		void Click (GameObject button, string method)
		{
			// This runs before the checks, so it happens even when the click is refused.
			Engine.StartPending ();
			var col = button.GetComponent<Collider> ();
			// An inactive button refuses the click, and so does a disabled collider. A button with
			// no collider at all still takes it.
			if (!button.activeInHierarchy || (col != null && !col.enabled)) {
				output.WriteLine (button.name + " does not take clicks now");
				return;
			}
			// The method is looked up by name on the script's runtime type, public or not.
			bool Has (MonoBehaviour b) { return b.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null; }
			var own = Engine.ComponentsOf (button).OfType<MonoBehaviour> ().ToList ();
			// Only the first of the button's own scripts that has the method is called, even if
			// several do.
			var scripts = own.Where (Has).Take (1).ToList ();
			if (scripts.Count == 0)
				scripts = own.OfType<OnClick> ().Select (c => c.target).Where (t => t.gameObject.activeInHierarchy && Has (t)).ToList ();
			if (scripts.Count == 0) {
				output.WriteLine (button.name + " has no " + method);
				return;
			}
			// Every chosen script gets the call, then a single frame runs.
			foreach (var script in scripts)
				Engine.Call (script, method);
			Engine.Frame ();
		}

		/// <summary>What the object holds, as `show` prints it.</summary>
		public static string Show (GameObject go)
		{
			// Name, activity and position are always shown. Each later part appears only when its
			// component is present.
			var parts = new System.Collections.Generic.List<string> { go.name + ":", "active=" + go.activeInHierarchy, "position=" + go.transform.position };
			if (go.transform.localScale != Vector3.one) parts.Add ("scale=" + go.transform.localScale);
			var label = go.GetComponent<UILabel> ();
			if (label != null) parts.Add ("text=\"" + label.text + "\"");
			var gui = go.GetComponent<GUIText> ();
			if (gui != null) parts.Add ("text=\"" + gui.text + "\"");
			var sprite = go.GetComponent<UISprite> ();
			// Up to three decimals are shown: 0.5 prints "0.5" and 1/3 prints "0.333".
			if (sprite != null) parts.Add ("spriteName=" + sprite.spriteName + " fillAmount=" + sprite.fillAmount.ToString ("0.###", CultureInfo.InvariantCulture) + " enabled=" + sprite.enabled);
			var sr = go.GetComponent<SpriteRenderer> ();
			if (sr != null) parts.Add ("sprite=" + (sr.sprite == null ? "none" : sr.sprite.name) + (sr.flipY ? " flipY" : "") + " enabled=" + sr.enabled);
			var renderer = go.GetComponent<Renderer> ();
			// Sprite renderers are shown above, so this covers the rest. It lists every material's
			// texture but only the first material's colour.
			if (renderer != null && !(renderer is SpriteRenderer)) parts.Add ("texture=" + string.Join (",", renderer.materials.Select (m => m.mainTexture == null ? "none" : m.mainTexture.name)) + " color=" + renderer.material.color);
			var particles = go.GetComponent<ParticleSystem> ();
			if (particles != null) parts.Add ("particles=" + (particles.isPlaying ? "playing" : "stopped") + " startColor=" + particles.startColor);
			var anim = go.GetComponent<Animator> ();
			if (anim != null) parts.Add ("trigger=" + (anim.lastTrigger ?? "none"));
			var rb = go.GetComponent<Rigidbody> ();
			if (rb != null) parts.Add ("velocity=" + rb.velocity + " isKinematic=" + rb.isKinematic);
			var col = go.GetComponent<Collider> ();
			if (col != null) parts.Add ("collider=" + (col.enabled ? "on" : "off"));
			var playing = Engine.ComponentsOf (go).OfType<AudioSource> ().Where (s => s.isPlaying).ToList ();
			// Every playing AudioSource on the object is counted. "muted" is added only when all
			// of them are muted.
			if (playing.Count > 0) parts.Add ("playing=" + playing.Count + (playing.All (s => s.mute) ? " muted" : ""));
			return string.Join (" ", parts);
		}
	}
}
