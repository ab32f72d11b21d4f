// Stand-in for the Unity engine's object model (not Unity itself): Object, GameObject, Component,
// Transform, Behaviour and MonoBehaviour with coroutines, as far as the game's scripts call them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		[NonSerialized] internal bool destroyed;
		[NonSerialized] string _name = "";

		public virtual string name { get { return _name; } set { _name = value; } }

		public static bool operator == (Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object other) { return other is Object o ? this == o : other == null && destroyed; }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name; }

		public static void Destroy (Object obj, float t = 0f) { Engine.Destroy (obj, t); }

		public static T Instantiate<T> (T original) where T : Object
		{
			// The clone gets Quaternion.identity, where Unity's one-argument Instantiate copies
			// the original's rotation.
			return Instantiate (original, original is GameObject g ? g.transform.position : ((Component)(object)original).transform.position, Quaternion.identity);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var source = original is GameObject g ? g : ((Component)(object)original).gameObject;
			var clone = Engine.Clone (source);
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			Engine.AwakeTree (clone);
			if (original is GameObject)
				return clone as T;
			return clone.GetComponent (original.GetType ()) as T;
		}
	}

	public sealed class GameObject : Object
	{
		[NonSerialized] internal readonly List<Component> components = new List<Component> ();
		[NonSerialized] internal bool isAsset;
		[NonSerialized] bool active = true;
		public string tag = "Untagged";
		public readonly Transform transform;

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name)
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.Register (this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		/// <summary>
		/// Only sets the flag, and OnEnable and OnDisable are not called here, unlike Unity; Awake
		/// and Start for a newly active object come from Engine.StartPending at the start of the
		/// next Engine.Frame.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		public T GetComponent<T> () where T : class
		{
			return components.FirstOrDefault (c => c is T && !c.destroyed) as T;
		}

		public Component GetComponent (Type type)
		{
			return components.FirstOrDefault (c => type.IsInstanceOfType (c) && !c.destroyed);
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public static GameObject Find (string name)
		{
			return Engine.objects.FirstOrDefault (g => !g.destroyed && g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.FirstOrDefault (g => !g.destroyed && g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[NonSerialized] public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }

		/// <summary>Called on a clone after its fields were copied.</summary>
		internal virtual void OnCloned () { }
	}

	public class Transform : Component, IEnumerable
	{
		[NonSerialized] Transform _parent;
		[NonSerialized] internal readonly List<Transform> children = new List<Transform> ();
		[NonSerialized] public Vector3 localPosition;
		[NonSerialized] public Vector3 localScale = Vector3.one;
		/// <summary>
		/// This is a world rotation that ignores the parent, and localScale is never combined with
		/// the parent's, unlike Unity.
		/// </summary>
		[NonSerialized] public Quaternion rotation = Quaternion.identity;

		public Vector3 position {
			// Adds the parent's position only, without the parent's rotation and scale that Unity
			// applies: a child at local (1,0,0) under a parent at (5,0,0) scaled by 2 sits at
			// (6,0,0) here, not (7,0,0).
			get { return _parent == null ? localPosition : _parent.position + localPosition; }
			set { localPosition = _parent == null ? value : value - _parent.position; }
		}

		public Transform parent { get { return _parent; } set { SetParent (value, true); } }
		public int childCount { get { return children.Count; } }

		public Transform GetChild (int index) { return children [index]; }

		public void SetParent (Transform parent, bool worldPositionStays = true)
		{
			var world = position;
			if (_parent != null)
				_parent.children.Remove (this);
			_parent = parent;
			if (parent != null)
				parent.children.Add (this);
			if (worldPositionStays)
				position = world;
		}

		public IEnumerator GetEnumerator () { return children.ToList ().GetEnumerator (); }
	}

	public class Behaviour : Component
	{
		[SerializeField] bool _enabled = true;
		/// <summary>
		/// Setting it calls no OnEnable or OnDisable here, unlike Unity.
		/// </summary>
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool awoken, started;
		[NonSerialized] readonly List<Coroutine> coroutines = new List<Coroutine> ();

		public static void print (object message) { Debug.Log (message); }

		public Coroutine StartCoroutine (IEnumerator routine)
		{
			var c = new Coroutine (routine);
			coroutines.Add (c);
			c.Step (); // runs to its first yield at once, as Unity does
			if (c.done)
				coroutines.Remove (c);
			return c;
		}

		internal void StepCoroutines ()
		{
			foreach (var c in coroutines.ToList ()) {
				if (destroyed || !gameObject.activeInHierarchy) {
					coroutines.Clear ();
					return;
				}
				if (c.Ready ())
					c.Step ();
				if (c.done)
					coroutines.Remove (c);
			}
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		readonly IEnumerator routine;
		internal bool done;
		float resumeAt;
		int resumeFrame;
		Coroutine inner;

		internal Coroutine (IEnumerator routine) { this.routine = routine; }

		internal bool Ready ()
		{
			return inner != null ? inner.done : Time.time >= resumeAt && Time.frameCount >= resumeFrame;
		}

		internal void Step ()
		{
			inner = null;
			try {
				if (!routine.MoveNext ()) {
					done = true;
					return;
				}
			} catch (Exception e) {
				Engine.Log ("error: coroutine: " + e.GetType ().Name + ": " + e.Message);
				done = true;
				return;
			}
			var current = routine.Current;
			resumeFrame = Time.frameCount + 1;
			resumeAt = 0;
			if (current is WaitForSeconds w)
				resumeAt = Time.time + w.seconds;
			else if (current is Coroutine c)
				inner = c;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }
}
