// Stand-in for the Unity engine's built-in components (not Unity itself): Rigidbody, colliders,
// Camera, renderers, Animator, AudioSource, ParticleSystem and GUIText keep the state the scripts
// set and read; nothing is simulated or drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
		public bool useGravity = true;

		/// <summary>A kinematic body takes no forces.</summary>
		public void AddForce (Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (isKinematic)
				return;
			// Unity applies forces in its next physics step, but here the velocity changes at
			// once, and a Force or Acceleration is scaled by this frame's deltaTime.
			if (mode == ForceMode.Impulse)
				velocity += force / mass;
			else if (mode == ForceMode.VelocityChange)
				velocity += force;
			else
				velocity += force / (mode == ForceMode.Force ? mass : 1f) * Time.deltaTime;
		}

		/// <summary>
		/// Does nothing here, unlike Unity, which wakes a sleeping body.
		/// </summary>
		public void WakeUp () { }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Vector3 min { get { return center - size / 2; } }
		public Vector3 max { get { return center + size / 2; } }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider == null ? null : collider.transform; } }
		public Vector3 point { get; internal set; }
	}

	public class Collider : Component
	{
		[SerializeField] bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public bool isTrigger;

		/// <summary>
		/// Bounds come from the object's position and local scale, not from the collider's shape as
		/// in Unity.
		/// </summary>
		public Bounds bounds { get { return new Bounds { center = transform.position, size = transform.localScale }; } }

		/// <summary>Hits when the ray (cast along z, as Camera.ScreenPointToRay gives it) passes through the bounds.</summary>
		public bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default (RaycastHit);
			var b = bounds;
			// The ray's direction is ignored and the ray counts as cast along +z, where Unity
			// follows the direction.
			if (!enabled || ray.origin.x < b.min.x || ray.origin.x > b.max.x || ray.origin.y < b.min.y || ray.origin.y > b.max.y)
				return false;
			float distance = b.min.z - ray.origin.z;
			if (distance > maxDistance || b.max.z < ray.origin.z)
				return false;
			hitInfo = new RaycastHit { collider = this, point = new Vector3 (ray.origin.x, ray.origin.y, b.min.z) };
			return true;
		}
	}

	public class BoxCollider : Collider { }

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
	}

	public class Collision
	{
		public GameObject gameObject { get; private set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider collider { get { return gameObject.GetComponent<Collider> (); } }
		public ContactPoint[] contacts { get; private set; }

		/// <summary>What self sees when it touches other: the contact is the point of other's bounds nearest self.</summary>
		internal Collision (GameObject self, GameObject other)
		{
			gameObject = other;
			var p = self.transform.position;
			var c = other.GetComponent<Collider> ();
			if (c != null) {
				var b = c.bounds;
				p = new Vector3 (Mathf.Clamp (p.x, b.min.x, b.max.x), Mathf.Clamp (p.y, b.min.y, b.max.y), Mathf.Clamp (p.z, b.min.z, b.max.z));
			}
			contacts = new[] { new ContactPoint { point = p } };
		}
	}

	public class Camera : Behaviour
	{
		public float nearClipPlane = 0.3f;

		public static Camera main {
			get {
				// Takes the first active object tagged MainCamera, without Unity's check that its
				// Camera is enabled.
				var go = GameObject.FindGameObjectWithTag ("MainCamera");
				return go == null ? null : go.GetComponent<Camera> ();
			}
		}

		/// <summary>Screen x, y are world x, y here.</summary>
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray (new Vector3 (position.x, position.y, transform.position.z), Vector3.forward);
		}

		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			return new Vector3 (position.x, position.y, transform.position.z + position.z);
		}
	}

	public class Texture : Object
	{
		public Texture (string name) { this.name = name; }
	}

	public class Sprite : Object
	{
		public Sprite (string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public Color color = Color.white;

		internal Material Copy () { return new Material { name = name, mainTexture = mainTexture, color = color }; }
	}

	public class Renderer : Component
	{
		[SerializeField] bool _enabled = true;
		public bool enabled { get { return _enabled; } set { _enabled = value; } }
		public Material[] materials = { new Material () };

		public Material material { get { return materials [0]; } set { materials [0] = value; } }
		public Bounds bounds { get { return new Bounds { center = transform.position, size = transform.localScale }; } }

		internal override void OnCloned ()
		{
			materials = materials.Select (m => m.Copy ()).ToArray ();
		}
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public bool flipY;
	}

	public class Animator : Behaviour
	{
		/// <summary>The last trigger set, kept so the host can show it.</summary>
		public string lastTrigger;

		/// <summary>
		/// Only records the name, and no state machine runs.
		/// </summary>
		public void SetTrigger (string name) { lastTrigger = name; }
	}

	public class AudioSource : Behaviour
	{
		public bool mute;
		[NonSerialized] bool playing;
		[NonSerialized] float startedAt;

		public bool isPlaying { get { return playing; } }
		/// <summary>The playback position: Play starts the clip again from 0.</summary>
		public float time { get { return playing ? Time.time - startedAt : 0f; } }
		public void Play () { playing = true; startedAt = Time.time; }
		public void Stop () { playing = false; }
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		[NonSerialized] bool playing;

		public bool isPlaying { get { return playing; } }
		public void Play () { playing = true; }
		public void Stop () { playing = false; }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}
}
