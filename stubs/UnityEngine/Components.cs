// Stand-in for the Unity engine's built-in components: 2D boxes and bodies, the 3D tap collider,
// the orthographic camera, the animator (it keeps the values set on it), sprites and sound (named
// only; a sound played is a printed line). No renderer, no physics engine, no sound device.
using System.Collections.Generic;

namespace UnityEngine {
	public class Collider2D : Behaviour {
		public bool isTrigger;

		internal virtual Vector2 Center { get { return transform.position; } }
		internal virtual Vector2 Size { get { return new Vector2 (0, 0); } }

		internal bool Touches (Collider2D other) {
			return Mathf.Abs (Center.x - other.Center.x) <= (Size.x + other.Size.x) / 2 + 0.001f
				&& Mathf.Abs (Center.y - other.Center.y) <= (Size.y + other.Size.y) / 2 + 0.001f;
		}

		/// <summary>A falling body that is not kinematic is set on top of the other box.</summary>
		internal void LandOn (Collider2D ground) {
			Rigidbody2D body = GetComponent<Rigidbody2D> ();
			if (body == null || body.isKinematic || body.velocity.y >= 0 || Center.y < ground.Center.y)
				return;
			float lift = ground.Center.y + (ground.Size.y + Size.y) / 2 - Center.y;
			transform.position += new Vector3 (0, lift, 0);
			body.velocity.y = 0;
		}
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 offset;
		public Vector2 size = new Vector2 (1, 1);

		internal override Vector2 Center { get { return new Vector2 (transform.position.x + offset.x, transform.position.y + offset.y); } }
		internal override Vector2 Size { get { return size; } }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool fixedAngle;
		bool kinematic;

		public bool isKinematic {
			get { return kinematic; }
			set {
				kinematic = value;
				if (value)
					velocity = Vector2.zero;
			}
		}

		/// <summary>One push of one fixed step on a mass of 1.</summary>
		public void AddForce (Vector2 force) {
			velocity.x += force.x * Time.step;
			velocity.y += force.y * Time.step;
		}
	}

	public class Collision2D {
		public Collision2D (GameObject other) {
			gameObject = other;
		}

		public GameObject gameObject { get; }
	}

	public struct Ray {
		public Vector3 origin;
	}

	public struct RaycastHit {
	}

	/// <summary>A 3D box of size around the position; a ray hits it where its x and y fall inside.</summary>
	public class Collider : Component {
		public Vector3 size = new Vector3 (1, 1, 1);

		public bool Raycast (Ray ray, out RaycastHit hit, float maxDistance) {
			hit = new RaycastHit ();
			return Mathf.Abs (ray.origin.x - transform.position.x) <= size.x / 2 && Mathf.Abs (ray.origin.y - transform.position.y) <= size.y / 2;
		}
	}

	public class Camera : Behaviour {
		static Camera current;
		public float orthographicSize = 5;
		public Color backgroundColor;

		public static Camera main {
			get {
				if (!current || !Host.Live (current.gameObject)) {
					current = null;
					foreach (Component c in Host.Components (typeof(Camera)))
						if (current == null && c.tag == "MainCamera")
							current = (Camera)c;
				}
				return current;
			}
		}

		public Vector3 ScreenToWorldPoint (Vector3 p) {
			float unit = orthographicSize / (Screen.height / 2f);
			Vector3 eye = transform.position;
			return new Vector3 (eye.x + (p.x - Screen.width / 2f) * unit, eye.y + (p.y - Screen.height / 2f) * unit, eye.z + p.z);
		}

		public Ray ScreenPointToRay (Vector3 p) {
			return new Ray { origin = ScreenToWorldPoint (p) };
		}
	}

	public class Animator : Behaviour {
		public Dictionary<string, object> values = new Dictionary<string, object> ();

		public void SetBool (string name, bool value) {
			values [name] = value;
		}

		public void SetTrigger (string name) {
			values [name] = "trigger";
		}

		internal override Component Clone () {
			Animator copy = (Animator)base.Clone ();
			copy.values = new Dictionary<string, object> (values);
			return copy;
		}
	}

	public class Sprite : Object {
		public Sprite (string name) {
			this.name = name;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class AudioClip : Object {
		public AudioClip (string name) {
			this.name = name;
		}
	}

	public static class AudioListener {
		public static float volume = 1;
	}

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void PlayOneShot (AudioClip sound) {
			if (AudioListener.volume > 0)
				Debug.Log ("sound: " + sound);
		}

		public void Play () {
			PlayOneShot (clip);
		}

		public void Stop () {
			if (AudioListener.volume > 0)
				Debug.Log ("sound: " + clip + " stopped");
		}
	}
}
