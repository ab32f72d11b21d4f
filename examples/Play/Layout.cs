// Helpers the scene layouts use to build objects in code, as the Unity editor's scene files would.
using System;
using System.Reflection;
using UnityEngine;

namespace Play
{
	public static class Layout
	{
		public static GameObject Obj (string name, float x = 0, float y = 0, float z = 0, GameObject parent = null, string tag = null)
		{
			var go = new GameObject (name);
			if (parent != null)
				go.transform.SetParent (parent.transform, false);
			go.transform.localPosition = new Vector3 (x, y, z);
			if (tag != null)
				go.tag = tag;
			return go;
		}

		/// <summary>Adds a component and sets its fields.</summary>
		public static GameObject With<T> (this GameObject go, Action<T> set = null) where T : Component
		{
			var c = go.AddComponent<T> ();
			set?.Invoke (c);
			return go;
		}

		public static T Get<T> (this GameObject go) where T : class { return go.GetComponent<T> (); }

		public static GameObject Inactive (this GameObject go)
		{
			go.SetActive (false);
			return go;
		}

		public static GameObject Scaled (this GameObject go, float x, float y, float z)
		{
			go.transform.localScale = new Vector3 (x, y, z);
			return go;
		}

		/// <summary>A tappable or clickable object: a box collider on it.</summary>
		public static GameObject Box (this GameObject go, bool trigger = false)
		{
			return go.With<BoxCollider> (c => c.isTrigger = trigger);
		}

		public static GameObject Label (string name, string text = "", GameObject parent = null, float x = 0, float y = 0)
		{
			return Obj (name, x, y, 0, parent).With<UILabel> (l => l.text = text);
		}

		public static GameObject Widget (string name, string spriteName = "", GameObject parent = null, float x = 0, float y = 0)
		{
			return Obj (name, x, y, 0, parent).With<UISprite> (s => s.spriteName = spriteName);
		}

		/// <summary>Takes an object out of the scene: an asset that scripts instantiate.</summary>
		public static GameObject Prefab (this GameObject go)
		{
			return Engine.MakePrefab (go);
		}

		public static Texture Tex (string name) { return new Texture (name); }
		public static Sprite Spr (string name) { return new Sprite (name); }

		public static GameObject MainCamera ()
		{
			return Obj ("Main Camera", 0, 0, -10, tag: "MainCamera").With<Camera> ();
		}

		/// <summary>Sets a field whatever its access, as the inspector does for serialized fields.</summary>
		public static void Set (object target, string field, object value)
		{
			target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
		}
	}
}
