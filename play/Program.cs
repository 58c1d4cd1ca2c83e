/*
 * Runs the game headless: Main registers the scene builders from Scenes, has Host load the first
 * scene, and then hands each standard-input line to Do until Host.quit is set or input ends. Do
 * echoes the line, splits it into words and maps the first word onto host calls: advancing time,
 * faking mouse or key input one frame at a time, or reaching into a scene object's components by
 * reflection through Call, Set and Value. Find turns a path into a GameObject or throws. Any
 * exception a command raises is caught in Do and printed, so one bad line never ends the run.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: does the engine host's part. It loads the first scene named on the command line
/// ("splash" when none), then runs the commands read from standard input, one a line.
/// </summary>
public static class Program {
	public static void Main (string[] args) {
		// Builders are registered before the first Load so that the name given to Load below, and
		// to later loads, can be built.
		Scenes.Register ();
		Host.Load (args.Length > 0 ? args [0] : "splash");
		string line;
		while (!Host.quit && (line = Console.ReadLine ()) != null)
			Do (line);
	}

	/// <summary>Runs one command; one that fails prints why.</summary>
	public static void Do (string line) {
		Console.WriteLine ("> " + line);
		// Runs of spaces give no empty words, and a blank line gives zero words, which the switch
		// treats as the empty command.
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "" : words [0]) {
			case "":
				break;
			case "wait":
				// The invariant culture makes "0.5" mean half a second whatever the machine's
				// locale; a missing argument throws and is reported like any other failure.
				Host.Run (float.Parse (words [1], CultureInfo.InvariantCulture));
				break;
			case "tap":
				// A tap is a press frame followed by a release frame at the same point.
				Press (words, true);
				Press (words, false);
				break;
			case "down":
			case "up":
				Press (words, words [0] == "down");
				break;
			case "key":
				// The name must match a KeyCode member exactly, for example "Space"; the key is
				// held for one frame and released on the next.
				KeyCode key = (KeyCode)Enum.Parse (typeof(KeyCode), words [1]);
				Host.SetKey (key, true);
				Host.Frame ();
				Host.SetKey (key, false);
				Host.Frame ();
				break;
			case "call":
				// The optional fourth word becomes the single argument; without it only a method
				// with no parameters is matched.
				Call (Find (words [1]), words [2], words.Length > 3 ? words [3] : null);
				break;
			case "click":
				// Invokes the listeners directly, so no mouse position or frame is involved.
				Find (words [1]).GetComponent<UnityEngine.UI.Button> ().onClick.Invoke ();
				break;
			case "set":
				Set (Find (words [1]), words [2], words [3]);
				break;
			case "show":
				Show (words.Length > 1 ? Find (words [1]) : null);
				break;
			default:
				throw new ArgumentException ("no command " + words [0]);
			}
		} catch (Exception e) {
			// MethodInfo.Invoke wraps an exception from the called method in a
			// TargetInvocationException, so one level is unwrapped to print the method's own
			// message.
			Console.WriteLine ("failed: " + (e.InnerException ?? e).Message);
		}
	}

	static GameObject Find (string path) {
		GameObject go = Host.Find (path);
		if (go == null)
			throw new ArgumentException ("no object " + path);
		return go;
	}

	/// <summary>Sets the mouse over the object (mid-screen when no path is given) and runs a frame.</summary>
	static void Press (string[] words, bool pressed) {
		Vector3 point = new Vector3 (Screen.width / 2f, Screen.height / 2f, 0);
		if (words.Length > 1) {
			Camera camera = Camera.main;
			// World units per pixel: orthographicSize is half the view height in world units. With
			// size 5 and a 600-pixel screen, unit is 5/300, so an object 3 units right of the
			// camera lands 180 pixels right of centre.
			float unit = camera.orthographicSize / (Screen.height / 2f);
			// Only x and y of the offset are used; the camera's depth does not matter for an
			// orthographic view.
			Vector3 offset = Find (words [1]).transform.position - camera.transform.position;
			point = new Vector3 (point.x + offset.x / unit, point.y + offset.y / unit, 0);
		}
		Host.SetMouse (point, pressed);
		Host.Frame ();
	}

	static void Call (GameObject go, string name, string arg) {
		foreach (Component c in go.GetComponents<Component> ()) {
			// Components are searched in GetComponents order and the first public method with the
			// right name and parameter count wins, static or instance.
			MethodInfo method = c.GetType ().GetMethods ().FirstOrDefault (m => m.Name == name && m.GetParameters ().Length == (arg == null ? 0 : 1));
			if (method != null) {
				object[] args = arg == null ? new object[0] : new[] { Value (arg, method.GetParameters () [0].ParameterType) };
				// A static method is invoked with no target.
				method.Invoke (method.IsStatic ? null : c, args);
				return;
			}
		}
		throw new ArgumentException ("no method " + name + " on " + go.name);
	}

	static void Set (GameObject go, string name, string value) {
		foreach (Component c in go.GetComponents<Component> ()) {
			// On each component a public field is tried before a property, and a read-only
			// property is passed over so that the next component is tried.
			FieldInfo field = c.GetType ().GetField (name);
			PropertyInfo property = c.GetType ().GetProperty (name);
			if (field != null) {
				field.SetValue (c, Value (value, field.FieldType));
				return;
			}
			if (property != null && property.CanWrite) {
				property.SetValue (c, Value (value, property.PropertyType));
				return;
			}
		}
		throw new ArgumentException ("no field " + name + " on " + go.name);
	}

	/// <summary>A path for a GameObject, "x,y,z" for a Vector3, else the plain value.</summary>
	static object Value (string text, Type type) {
		if (type == typeof(GameObject))
			return Find (text);
		if (type == typeof(Vector3)) {
			// "1,2,3" gives (1, 2, 3); fewer than three numbers throws, and extra numbers are
			// ignored.
			float[] v = text.Split (',').Select (n => float.Parse (n, CultureInfo.InvariantCulture)).ToArray ();
			return new Vector3 (v [0], v [1], v [2]);
		}
		// Other types, such as int, float, bool and string, go through Convert with the invariant
		// culture, so "true" or "2.5" parse the same on any machine.
		return Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
	}

	static void Show (GameObject go) {
		if (go == null) {
			GameController game = UnityEngine.Object.FindObjectOfType (typeof(GameController)) as GameController;
			// Unity's bool conversion of an Object makes this false when no GameController is in
			// the scene. Gold reads 0 when it was never set.
			Console.WriteLine ("scene " + Application.loadedLevelName + (game ? " state " + game.GetCurrentState () + " Score " + game.Score + " HP " + game.HP + "/" + game.HPMax : "") + " Gold " + PlayerPrefs.GetInt ("Gold") + " timeScale " + Time.timeScale);
			if (Camera.main)
				Console.WriteLine ("camera position " + Camera.main.transform.position + " size " + Camera.main.orthographicSize + " background " + Camera.main.backgroundColor);
			return;
		}
		string shown = go.name + " active " + go.activeSelf + " position " + go.transform.position;
		if (go.GetComponent<RectTransform> () != null)
			shown += " anchored " + go.GetComponent<RectTransform> ().anchoredPosition;
		Vector3 scale = go.transform.localScale;
		// Scale is printed only when it differs from (1, 1, 1).
		if (scale.x != 1 || scale.y != 1 || scale.z != 1)
			shown += " scale " + scale;
		if (go.GetComponent<Text> () != null)
			shown += " text \"" + go.GetComponent<Text> ().text + "\"";
		if (go.GetComponent<SpriteRenderer> () != null)
			shown += " sprite " + go.GetComponent<SpriteRenderer> ().sprite;
		if (go.GetComponent<Animator> () != null)
			shown += " animator " + string.Join (" ", go.GetComponent<Animator> ().values.Select (v => v.Key + "=" + v.Value));
		Console.WriteLine (shown);
	}
}
