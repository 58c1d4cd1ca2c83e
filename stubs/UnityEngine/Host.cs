// Stand-in for the Unity engine: the host side that Unity's player does. It loads the scenes that the
// start registers, runs frames (Start, Update, coroutines and Invoke, Rigidbody2D motion and contacts,
// destruction, scene loads), and holds the input the start sets. Used by play/ and the tests only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public static class Host {
		internal class Timer {
			public MonoBehaviour owner;
			public IEnumerator routine;
			public string method;
			public GameObject doomed;
			public float due;
			public int frame;
		}

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		internal static readonly List<Timer> timers = new List<Timer> ();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)> ();
		static bool building;
		internal static string pendingScene;
		internal static float time;
		internal static int frame;
		public static bool quit;

		public static void Register (string scene, Action build) {
			builders [scene] = build;
		}

		/// <summary>Replaces the current scene with the one built under that name; Awake and OnEnable
		/// run once the builder has returned.</summary>
		public static void Load (string scene) {
			Unload ();
			Application.loadedLevelName = scene;
			building = true;
			try {
				builders [scene] ();
			} finally {
				building = false;
			}
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && !go.prefab && go.active)
					Activated (go, true);
		}

		/// <summary>Keeps the object and its children out of the scene, to be copied by Instantiate.</summary>
		public static GameObject Prefab (GameObject go) {
			go.prefab = true;
			return go;
		}

		public static void Run (float seconds) {
			for (int i = Mathf.RoundToInt (seconds / Time.step); i > 0 && !quit; i--)
				Frame ();
		}

		public static void Frame () {
			frame++;
			time += Time.deltaTime;
			MonoBehaviour[] now = behaviours.ToArray ();
			foreach (MonoBehaviour b in now)
				if (!b.started && Live (b)) {
					b.started = true;
					Call (b, "Start");
				}
			foreach (MonoBehaviour b in now)
				if (b.started && Live (b))
					Call (b, "Update");
			foreach (Timer t in timers.ToArray ())
				if (t.frame < frame && t.due <= time && t.doomed == null && timers.Remove (t)) {
					if (t.routine != null)
						Step (t.owner, t.routine);
					else if (!t.owner.destroyed)
						Call (t.owner, t.method);
				}
			// Coroutines and Invoke resume after Update as in Unity, but physics then runs once
			// per frame with the scaled frame step, whereas Unity steps 2D physics before Update
			// at a fixed rate.
			Physics ();
			foreach (Timer t in timers.ToArray ())
				if (t.doomed != null && t.due <= time && timers.Remove (t))
					DestroyNow (t.doomed);
			Input.down = Input.up = false;
			Input.keysUp.Clear ();
			if (pendingScene != null) {
				string scene = pendingScene;
				pendingScene = null;
				Load (scene);
			}
		}

		public static void SetMouse (Vector3 position, bool pressed) {
			Input.mousePosition = position;
			Input.down = pressed && !Input.held;
			Input.up = !pressed && Input.held;
			Input.held = pressed;
		}

		public static void SetKey (KeyCode key, bool pressed) {
			if (pressed)
				Input.keys.Add (key);
			else if (Input.keys.Remove (key))
				Input.keysUp.Add (key);
		}

		/// <summary>Unloads the scene and clears prefs, time, input, volume and sign-in, and seeds
		/// Random.</summary>
		public static void Reset () {
			Unload ();
			PlayerPrefs.prefs.Clear ();
			Time.timeScale = 1;
			AudioListener.volume = 1;
			Input.keys.Clear ();
			Input.held = false;
			Social.Active = null;
			pendingScene = null;
			quit = false;
			time = 0;
			Random.generator = new System.Random (0);
		}

		/// <summary>The scene object whose hierarchy path ends with this path.</summary>
		public static GameObject Find (string path, bool activeOnly = false) {
			foreach (GameObject go in objects) {
				if (go.InPrefab || go.destroyed || activeOnly && !go.ActiveInHierarchy)
					continue;
				string full = go.name;
				for (Transform p = go.transform.parent; p != null; p = p.parent)
					full = p.gameObject.name + "/" + full;
				if (full == path || full.EndsWith ("/" + path))
					return go;
			}
			return null;
		}

		/// <summary>
		/// Unity also calls OnDestroy on the behaviours of a scene that is unloaded; here only
		/// OnDisable runs before the objects are marked destroyed.
		/// </summary>
		static void Unload () {
			foreach (MonoBehaviour b in behaviours.ToArray ())
				if (b.enabled && Live (b))
					Call (b, "OnDisable");
			foreach (GameObject go in objects) {
				go.destroyed = true;
				go.components.ForEach (c => c.destroyed = true);
			}
			objects.Clear ();
			behaviours.Clear ();
			timers.Clear ();
			contacts.Clear ();
		}

		internal static bool Live (GameObject go) {
			return go.ActiveInHierarchy;
		}

		internal static bool Live (MonoBehaviour b) {
			return b.enabled && !b.destroyed && Live (b.gameObject);
		}

		internal static IEnumerable<Component> Components (Type type) {
			foreach (GameObject go in objects.ToArray ())
				if (Live (go))
					foreach (Component c in go.components)
						if (type.IsInstanceOfType (c))
							yield return c;
		}

		internal static void Wake (MonoBehaviour b) {
			if (building)
				return;
			if (!b.awoken) {
				b.awoken = true;
				Call (b, "Awake");
			}
			if (b.enabled)
				Call (b, "OnEnable");
		}

		/// <summary>Runs Awake and OnEnable, or OnDisable and stops coroutines, over a subtree that
		/// has just become active or inactive.</summary>
		internal static void Activated (GameObject go, bool on) {
			if (building || !go.ActiveInHierarchy && on)
				return;
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour b) {
					if (on)
						Wake (b);
					else {
						if (b.enabled)
							Call (b, "OnDisable");
						b.StopAllCoroutines ();
					}
				}
			foreach (Transform child in go.transform)
				if (child.gameObject.active)
					Activated (child.gameObject, on);
		}

		internal static GameObject Clone (GameObject original, Vector3? position, Quaternion? rotation) {
			GameObject copy = CloneTree (original, null);
			copy.name = original.name + "(Clone)";
			if (position.HasValue)
				copy.transform.position = position.Value;
			if (rotation.HasValue)
				copy.transform.rotation = rotation.Value;
			if (copy.active)
				Activated (copy, true);
			return copy;
		}

		static GameObject CloneTree (GameObject original, Transform parent) {
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.layer = original.layer;
			copy.active = original.active;
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
				if (!(c is Transform))
					copy.Attach (c.Clone ());
			foreach (Transform child in original.transform)
				CloneTree (child.gameObject, copy.transform);
			return copy;
		}

		internal static void DestroyLater (GameObject go, float delay) {
			timers.Add (new Timer { doomed = go, due = time + delay });
		}

		/// <summary>
		/// Unity calls OnDisable and OnDestroy on the behaviours of a destroyed object; here
		/// neither is called.
		/// </summary>
		static void DestroyNow (GameObject go) {
			if (go.destroyed)
				return;
			foreach (Transform child in go.transform)
				DestroyNow (child.gameObject);
			go.transform.parent = null;
			go.destroyed = true;
			foreach (Component c in go.components) {
				c.destroyed = true;
				timers.RemoveAll (t => t.owner == c);
			}
			objects.Remove (go);
			behaviours.RemoveAll (b => b.gameObject == go);
		}

		/// <summary>Runs a coroutine to its next yield and schedules the step after it.</summary>
		internal static void Step (MonoBehaviour owner, IEnumerator routine) {
			try {
				if (!routine.MoveNext ())
					return;
			} catch (Exception e) {
				Report (e);
				return;
			}
			// Any yield value other than WaitForSeconds, WaitForEndOfFrame included, resumes on a
			// later frame like null, whereas Unity resumes WaitForEndOfFrame at the end of the
			// same frame.
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			timers.Add (new Timer { owner = owner, routine = routine, frame = frame, due = time + (wait == null ? 0 : wait.seconds) });
		}

		internal static void Call (MonoBehaviour b, string name, params object[] args) {
			Type type = b.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo method))
				methods [(type, name)] = method = type.GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return;
			try {
				method.Invoke (b, args);
			} catch (TargetInvocationException e) {
				Report (e.InnerException);
			}
		}

		static void Report (Exception e) {
			Debug.LogError (e.GetType ().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split ('\n') [0].Trim ());
		}

		static void Send (GameObject go, string message, object arg) {
			if (Live (go))
				foreach (Component c in go.components.ToArray ())
					if (c is MonoBehaviour b)
						Call (b, message, arg);
		}

		/// <summary>Moves the bodies that are not kinematic, then reports the contacts that start
		/// and the trigger contacts that end.</summary>
		static void Physics () {
			List<Collider2D> colliders = new List<Collider2D> ();
			HashSet<GameObject> bodies = new HashSet<GameObject> ();
			foreach (GameObject go in objects.ToArray ()) {
				if (!Live (go))
					continue;
				Rigidbody2D body = go.GetComponent<Rigidbody2D> ();
				if (body != null)
					bodies.Add (go);
				if (body != null && !body.isKinematic) {
					// Gravity here is a fixed -9.81 on y times gravityScale, with no drag and no
					// rotation.
					body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
					go.transform.position += new Vector3 (body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
				}
				foreach (Component c in go.components)
					if (c is Collider2D collider && collider.enabled)
						colliders.Add (collider);
			}
			HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					if (a.gameObject == b.gameObject || !bodies.Contains (a.gameObject) && !bodies.Contains (b.gameObject) || !a.Touches (b))
						continue;
					touching.Add ((a, b));
					if (!a.isTrigger && !b.isTrigger) {
						// Solid contacts are resolved only by lifting a falling body onto the
						// other box, with no sideways push or bounce, unlike Unity's physics
						// solver.
						a.LandOn (b);
						b.LandOn (a);
					}
				}
			HashSet<(Collider2D, Collider2D)> before = contacts;
			contacts = touching;
			foreach ((Collider2D a, Collider2D b) in touching)
				if (!before.Contains ((a, b))) {
					if (a.isTrigger || b.isTrigger) {
						Send (a.gameObject, "OnTriggerEnter2D", b);
						Send (b.gameObject, "OnTriggerEnter2D", a);
					} else {
						Send (a.gameObject, "OnCollisionEnter2D", new Collision2D (b.gameObject));
						Send (b.gameObject, "OnCollisionEnter2D", new Collision2D (a.gameObject));
					}
				}
			// Only trigger contacts get an exit message; Unity also sends OnCollisionExit2D and
			// the Stay messages, which are never sent here.
			foreach ((Collider2D a, Collider2D b) in before)
				if (!touching.Contains ((a, b)) && (a.isTrigger || b.isTrigger)) {
					Send (a.gameObject, "OnTriggerExit2D", b);
					Send (b.gameObject, "OnTriggerExit2D", a);
				}
		}
	}
}
