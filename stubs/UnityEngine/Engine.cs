// Stand-in for the Unity engine's player loop (not Unity itself): it keeps the scene's objects,
// runs Awake, Start, FixedUpdate, Update and coroutines once a frame, delivers mouse, collision
// and trigger messages, and loads scenes through a layout the host program hands in. No
// renderer, no physics simulation: the host moves objects and reports contacts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)> ();
		static readonly List<(GameObject a, GameObject b)> contacts = new List<(GameObject, GameObject)> ();
		internal static string pendingScene;
		static double scaledTime;

		/// <summary>Where print, Debug.Log and the stand-in services write.</summary>
		public static TextWriter Out = Console.Out;
		/// <summary>The host's scene layouts: builds the named scene and returns true, or false when it has none.</summary>
		public static Func<string, bool> SceneLayout;
		/// <summary>The object a touch or click is on this frame (OnMouseDown goes to it).</summary>
		public static GameObject mouseTarget;
		public static bool quit;
		public static readonly List<string> openedUrls = new List<string> ();

		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		internal static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode> ();
		internal static bool mouseDown, mouseHeld, mouseUp;
		internal static Vector3 mousePosition;

		public static IEnumerable<Component> ComponentsOf (GameObject go) { return go.components.ToList (); }

		/// <summary>Clears everything a run leaves behind, for a fresh start of the game.</summary>
		public static void Reset ()
		{
			foreach (var go in objects.ToList ())
				MarkDestroyed (go);
			objects.Clear ();
			contacts.Clear ();
			destroyQueue.Clear ();
			keysDown.Clear ();
			keysHeld.Clear ();
			mouseDown = mouseHeld = mouseUp = false;
			mouseTarget = null;
			pendingScene = null;
			quit = false;
			openedUrls.Clear ();
			Time.timeScale = 1f;
			Time.time = Time.deltaTime = 0;
			Time.frameCount = 0;
			scaledTime = 0;
			Physics.gravity = new Vector3 (0, -9.81f, 0);
		}

		public static IEnumerable<GameObject> Objects { get { return objects.Where (g => !g.destroyed); } }

		public static void Log (object message)
		{
			Out.WriteLine (message == null ? "Null" : message.ToString ());
		}

		public static void PressKey (KeyCode key) { keysDown.Add (key); keysHeld.Add (key); }
		public static void ReleaseKey (KeyCode key) { keysHeld.Remove (key); }
		public static void MouseDown (Vector3 position) { mousePosition = position; mouseDown = mouseHeld = true; }
		public static void MouseMove (Vector3 position) { mousePosition = position; }
		public static void MouseUp () { mouseHeld = false; mouseUp = true; }

		/// <summary>Turns an object built by the host into a prefab: an asset outside the scene.</summary>
		public static GameObject MakePrefab (GameObject go)
		{
			Unregister (go);
			return go;
		}

		static void Unregister (GameObject go)
		{
			objects.Remove (go);
			go.isAsset = true;
			foreach (Transform child in go.transform.children)
				Unregister (child.gameObject);
		}

		internal static void Register (GameObject go)
		{
			objects.Add (go);
		}

		/// <summary>Loads a scene at once (the start of a run): every object goes and the layout builds the scene.</summary>
		public static bool LoadNow (string name)
		{
			if (SceneLayout == null)
				return false;
			var old = objects.ToList ();
			var oldContacts = contacts.ToList ();
			objects.Clear ();
			if (!SceneLayout (name)) {
				objects.InsertRange (0, old);
				Log ("no layout for scene " + name + "; " + SceneManager.activeScene + " stays");
				return false;
			}
			var built = objects.ToList ();
			objects.Clear ();
			foreach (var go in old)
				MarkDestroyed (go);
			contacts.Clear ();
			destroyQueue.Clear ();
			objects.AddRange (built);
			SceneManager.activeScene = name;
			Log ("scene: " + name);
			foreach (var go in built.ToList ())
				AwakeTree (go);
			return true;
		}

		internal static void AwakeTree (GameObject go)
		{
			if (go.destroyed || go.isAsset || !go.activeInHierarchy)
				return;
			foreach (var b in go.components.OfType<MonoBehaviour> ().ToList ())
				if (!b.awoken) {
					b.awoken = true;
					Call (b, "Awake");
				}
			foreach (Transform child in go.transform.children.ToList ())
				AwakeTree (child.gameObject);
		}

		/// <summary>Runs one frame of 1/60 s scaled by Time.timeScale.</summary>
		public static void Frame ()
		{
			Time.deltaTime = FrameTime * Time.timeScale;
			scaledTime += Time.deltaTime;
			Time.time = (float)scaledTime;
			Time.frameCount++;

			StartPending ();
			if (Time.timeScale > 0) {
				foreach (var b in Behaviours ())
					if (b.started && Running (b)) Call (b, "FixedUpdate");
				foreach (var c in contacts.ToList ()) {
					if (c.a.destroyed || c.b.destroyed || !c.a.activeInHierarchy || !c.b.activeInHierarchy) {
						contacts.Remove (c);
						continue;
					}
					Send (c.a, "OnCollisionStay", new Collision (c.a, c.b));
					Send (c.b, "OnCollisionStay", new Collision (c.b, c.a));
				}
			}
			var target = mouseTarget;
			if (target != null && !target.destroyed && target.activeInHierarchy) {
				var col = target.GetComponent<Collider> ();
				if (col == null || col.enabled) {
					if (mouseDown) Send (target, "OnMouseDown", null, true);
					else if (mouseHeld) Send (target, "OnMouseDrag", null, true);
					if (mouseUp) Send (target, "OnMouseUp", null, true);
				}
			}
			foreach (var b in Behaviours ())
				if (b.started && Running (b)) Call (b, "Update");
			foreach (var b in Behaviours ())
				b.StepCoroutines ();

			foreach (var d in destroyQueue.ToList ())
				if (d.at <= Time.time) {
					destroyQueue.Remove (d);
					DestroyNow (d.obj);
				}
			keysDown.Clear ();
			mouseDown = mouseUp = false;
			if (mouseTarget != null && !mouseHeld)
				mouseTarget = null;

			if (pendingScene != null) {
				var name = pendingScene;
				pendingScene = null;
				LoadNow (name);
			}
		}

		/// <summary>Awake and Start for what is new or newly active, before any input or Update reaches it;
		/// again for what a Start switched on.</summary>
		public static void StartPending ()
		{
			bool again = true;
			while (again) {
				again = false;
				foreach (var go in Live ())
					AwakeTree (go);
				foreach (var b in Behaviours ())
					if (!b.started && b.awoken && Running (b)) {
						b.started = again = true;
						Call (b, "Start");
					}
			}
		}

		static List<GameObject> Live ()
		{
			return objects.Where (g => !g.destroyed && g.activeInHierarchy).ToList ();
		}

		/// <summary>Still active and enabled: an earlier call this frame may have turned it off.</summary>
		static bool Running (MonoBehaviour b)
		{
			return b.enabled && !b.destroyed && b.gameObject.activeInHierarchy;
		}

		static List<MonoBehaviour> Behaviours ()
		{
			return objects.Where (g => !g.destroyed && g.activeInHierarchy)
				.SelectMany (g => g.components.OfType<MonoBehaviour> ())
				.Where (b => b.enabled && !b.destroyed).ToList ();
		}

		/// <summary>Calls a message method by name, whatever its access, as Unity does.</summary>
		public static void Call (MonoBehaviour b, string method, object arg = null, bool hasArg = false)
		{
			if (b.destroyed)
				return;
			MethodInfo m = null;
			for (var t = b.GetType (); t != null && t != typeof(MonoBehaviour) && m == null; t = t.BaseType)
				m = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where (x => x.Name == method && x.GetParameters ().Length <= 1)
					.OrderByDescending (x => x.GetParameters ().Length == (hasArg ? 1 : 0)).FirstOrDefault ();
			if (m == null)
				return;
			try {
				var result = m.Invoke (b, m.GetParameters ().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator routine)
					b.StartCoroutine (routine);
			} catch (TargetInvocationException e) {
				Log ("error: " + b.GetType ().Name + "." + method + ": " + e.InnerException.GetType ().Name + ": " + e.InnerException.Message);
			}
		}

		/// <summary>Sends a message to every behaviour on the object (disabled ones too, as collisions are).</summary>
		public static void Send (GameObject go, string method, object arg = null, bool enabledOnly = false)
		{
			foreach (var b in go.components.OfType<MonoBehaviour> ().ToList ())
				if (!enabledOnly || b.enabled)
					Call (b, method, arg, arg != null);
		}

		/// <summary>The physics' part: a starts touching b.</summary>
		public static void Touch (GameObject a, GameObject b)
		{
			var ca = a.GetComponent<Collider> ();
			var cb = b.GetComponent<Collider> ();
			if ((ca != null && ca.isTrigger) || (cb != null && cb.isTrigger)) {
				Send (a, "OnTriggerEnter", cb);
				Send (b, "OnTriggerEnter", ca);
				return;
			}
			contacts.Add ((a, b));
			Send (a, "OnCollisionEnter", new Collision (a, b));
			Send (b, "OnCollisionEnter", new Collision (b, a));
		}

		/// <summary>The physics' part: a stops touching b.</summary>
		public static void Leave (GameObject a, GameObject b)
		{
			if (contacts.RemoveAll (c => (c.a == a && c.b == b) || (c.a == b && c.b == a)) == 0)
				return;
			Send (a, "OnCollisionExit", new Collision (a, b));
			Send (b, "OnCollisionExit", new Collision (b, a));
		}

		internal static void Destroy (Object obj, float delay)
		{
			if (obj is null || obj.destroyed || destroyQueue.Exists (d => d.obj == obj && d.at <= Time.time + delay))
				return;
			destroyQueue.Add ((obj, Time.time + delay));
		}

		static void DestroyNow (Object obj)
		{
			if (obj.destroyed)
				return;
			if (obj is GameObject go) {
				go.transform.SetParent (null, true);
				MarkDestroyed (go);
			} else if (obj is Component c && !(c is Transform)) {
				c.destroyed = true;
				c.gameObject.components.Remove (c);
			} else {
				obj.destroyed = true;
			}
		}

		static void MarkDestroyed (GameObject go)
		{
			go.destroyed = true;
			objects.Remove (go);
			foreach (var c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children.ToList ())
				MarkDestroyed (child.gameObject);
		}

		/// <summary>Clones an object with its children and components, as Object.Instantiate does.</summary>
		internal static GameObject Clone (GameObject original)
		{
			var map = new Dictionary<Object, Object> ();
			var pairs = new List<(Component from, Component to)> ();
			var clone = CloneTree (original, map, pairs);
			clone.name = original.name + "(Clone)";
			foreach (var (from, to) in pairs) {
				for (var t = from.GetType (); t != typeof(Component) && t != null; t = t.BaseType)
					foreach (var f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized)
							f.SetValue (to, Remap (f.GetValue (from), map));
				to.OnCloned ();
			}
			return clone;
		}

		static GameObject CloneTree (GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			var go = new GameObject (src.name);
			go.tag = src.tag;
			go.SetActive (src.activeSelf);
			map [src] = go;
			map [src.transform] = go.transform;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localScale = src.transform.localScale;
			go.transform.rotation = src.transform.rotation;
			foreach (var c in src.components)
				if (!(c is Transform)) {
					var copy = (Component)Activator.CreateInstance (c.GetType (), true);
					copy.gameObject = go;
					go.components.Add (copy);
					map [c] = copy;
					pairs.Add ((c, copy));
				}
			foreach (Transform child in src.transform.children) {
				var cc = CloneTree (child.gameObject, map, pairs);
				cc.transform.SetParent (go.transform, false);
			}
			return go;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue (o, out var m))
				return m;
			if (value is Array arr && typeof(Object).IsAssignableFrom (arr.GetType ().GetElementType ())) {
				var copy = (Array)arr.Clone ();
				for (int i = 0; i < copy.Length; i++)
					copy.SetValue (Remap (copy.GetValue (i), map), i);
				return copy;
			}
			return value;
		}
	}
}
