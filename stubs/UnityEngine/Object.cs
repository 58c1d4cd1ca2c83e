// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform): objects, their hierarchy and components, Find and Instantiate. It is not
// Unity; Host.cs runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>
		/// Only this bool conversion treats destroyed objects as missing; == null is plain
		/// reference equality here, while Unity's overloaded == also treats destroyed objects as
		/// null.
		/// </summary>
		public static implicit operator bool (Object o) {
			return !ReferenceEquals (o, null) && !o.destroyed;
		}

		public override string ToString () {
			return name;
		}

		public static void Destroy (Object obj, float t = 0f) {
			Host.DestroyLater (obj as GameObject, t);
		}

		/// <summary>
		/// Only GameObjects can be copied here; Unity also copies components and other objects.
		/// </summary>
		public static Object Instantiate (Object original) {
			return Host.Clone ((GameObject)original, null, null);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			return Host.Clone ((GameObject)original, position, rotation);
		}

		public static Object FindObjectOfType (Type type) {
			foreach (Component c in Host.Components (type))
				return c;
			return null;
		}

		public static Object[] FindObjectsOfType (Type type) {
			List<Component> found = new List<Component> (Host.Components (type));
			Array array = Array.CreateInstance (type, found.Count);
			for (int i = 0; i < found.Count; i++)
				array.SetValue (found [i], i);
			return (Object[])array;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal bool prefab;
		internal readonly List<Component> components = new List<Component> ();
		readonly Transform ownTransform;

		public GameObject (string name = "GameObject") {
			this.name = name;
			ownTransform = new Transform ();
			Attach (ownTransform);
			Host.objects.Add (this);
		}

		public Transform transform { get { return ownTransform; } }
		public bool activeSelf { get { return active; } }

		internal bool ActiveInHierarchy {
			get { return active && !destroyed && !prefab && (transform.parent == null || transform.parent.gameObject.ActiveInHierarchy); }
		}

		internal bool InPrefab {
			get { return prefab || transform.parent != null && transform.parent.gameObject.InPrefab; }
		}

		public void SetActive (bool value) {
			if (active == value)
				return;
			bool was = ActiveInHierarchy;
			active = value;
			if (was != ActiveInHierarchy)
				Host.Activated (this, value);
		}

		public T GetComponent<T> () {
			foreach (Component c in components)
				if (c is T found)
					return found;
			return default (T);
		}

		public T AddComponent<T> () where T : Component, new() {
			T c = new T ();
			Attach (c);
			if (c is MonoBehaviour b && ActiveInHierarchy)
				Host.Wake (b);
			return c;
		}

		public T[] GetComponents<T> () {
			return components.OfType<T> ().ToArray ();
		}

		internal void Attach (Component c) {
			c.gameObject = this;
			components.Add (c);
			if (c is MonoBehaviour b)
				Host.behaviours.Add (b);
		}

		public static GameObject Find (string name) {
			return Host.Find (name, true);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// A tag no object uses gives an empty array here; Unity throws for a tag that is not
			// defined.
			return Host.objects.FindAll (go => go.tag == tag && Host.Live (go)).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T> () {
			return gameObject.GetComponent<T> ();
		}

		public T[] GetComponentsInChildren<T> (bool includeInactive) {
			List<T> found = new List<T> ();
			if (includeInactive || gameObject.ActiveInHierarchy)
				found.AddRange (gameObject.GetComponents<T> ());
			foreach (Transform child in transform)
				found.AddRange (child.GetComponentsInChildren<T> (includeInactive));
			return found.ToArray ();
		}

		internal virtual Component Clone () {
			return (Component)MemberwiseClone ();
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public static void print (object message) {
			Debug.Log (message);
		}

		public void StartCoroutine (IEnumerator routine) {
			Host.Step (this, routine);
		}

		public void StopCoroutine (IEnumerator routine) {
			Host.timers.RemoveAll (t => t.routine == routine);
		}

		public void StopAllCoroutines () {
			Host.timers.RemoveAll (t => t.owner == this && t.routine != null);
		}

		public void Invoke (string methodName, float time) {
			Host.timers.Add (new Host.Timer { owner = this, method = methodName, due = Host.time + time, frame = Host.frame });
		}

		internal override Component Clone () {
			MonoBehaviour copy = (MonoBehaviour)base.Clone ();
			copy.awoken = copy.started = false;
			return copy;
		}
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = new Quaternion (0, 0, 0, 1);
		public Vector3 localScale = new Vector3 (1, 1, 1);

		public Vector3 position {
			// Parent rotation and scale are ignored: the world position is just the sum of local
			// positions, unlike Unity.
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation {
			get { return localRotation; }
			set { localRotation = value; }
		}

		public Transform parent {
			get { return parentTransform; }
			// The local position is kept, so the world position moves with the new parent; Unity
			// keeps the world position when parent is set.
			set {
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform Find (string path) {
			Transform current = this;
			foreach (string part in path.Split ('/')) {
				current = current.children.Find (c => c.gameObject.name == part);
				if (current == null)
					return null;
			}
			return current;
		}

		public IEnumerator GetEnumerator () {
			return new List<Transform> (children).GetEnumerator ();
		}
	}

	public class RectTransform : Component {
		public Vector2 anchoredPosition;
	}
}
