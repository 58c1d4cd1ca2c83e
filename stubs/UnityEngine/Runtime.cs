// Stand-in for the Unity engine's runtime services: time, input (set by the host), screen, player
// prefs (in memory), application (scene loads through the host; URLs and quit are printed), the
// log, coroutine waits and the Social API with its platform interfaces.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {
	public static class Time {
		internal const float step = 0.02f;
		public static float timeScale = 1;
		/// <summary>
		/// A fixed 0.02-second step scaled by timeScale on every frame; Unity's deltaTime follows
		/// the real frame time.
		/// </summary>
		public static float deltaTime { get { return step * timeScale; } }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch {
		public TouchPhase phase;
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static bool held, down, up;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> (), keysUp = new HashSet<KeyCode> ();
		public static Vector3 mousePosition;
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch (int index) {
			throw new ArgumentException ("no touch " + index);
		}

		public static bool GetMouseButtonDown (int button) {
			return button == 0 && down;
		}

		public static bool GetMouseButtonUp (int button) {
			return button == 0 && up;
		}

		public static bool GetKey (KeyCode key) {
			return keys.Contains (key);
		}

		public static bool GetKeyUp (KeyCode key) {
			return keysUp.Contains (key);
		}
	}

	public static class Screen {
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class PlayerPrefs {
		internal static readonly Dictionary<string, object> prefs = new Dictionary<string, object> ();

		public static bool HasKey (string key) {
			return prefs.ContainsKey (key);
		}

		public static int GetInt (string key) {
			return prefs.TryGetValue (key, out object v) && v is int i ? i : 0;
		}

		public static string GetString (string key) {
			return prefs.TryGetValue (key, out object v) && v is string s ? s : "";
		}

		public static void SetInt (string key, int value) {
			prefs [key] = value;
		}

		public static void SetString (string key, string value) {
			prefs [key] = value;
		}

		public static void DeleteAll () {
			prefs.Clear ();
		}

		/// <summary>
		/// Prefs live only in memory and Save writes nothing; Unity stores them on the device.
		/// </summary>
		public static void Save () {
		}
	}

	public enum RuntimePlatform { Android }

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		/// <summary>Loads the scene at the end of the frame.</summary>
		public static void LoadLevel (string name) {
			Host.pendingScene = name;
		}

		public static void OpenURL (string url) {
			Debug.Log ("open: " + url);
		}

		public static void Quit () {
			Debug.Log ("quit");
			Host.quit = true;
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}

		public static void LogWarning (object message, Object context) {
			Console.WriteLine ("warning: " + message);
		}

		public static void LogError (object message) {
			Console.WriteLine ("error: " + message);
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public class WaitForEndOfFrame {
	}

	public static class Social {
		public static ISocialPlatform Active { get; set; }
		/// <summary>
		/// Active starts null and Host.Reset sets it to null, so localUser and ReportScore throw
		/// until a platform is set; Unity supplies a default platform.
		/// </summary>
		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore (long score, string board, Action<bool> callback) {
			Active.ReportScore (score, board, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		bool authenticated { get; }
		void Authenticate (Action<bool> callback);
	}

	public interface ISocialPlatform {
		ILocalUser localUser { get; }
		void ReportScore (long score, string board, Action<bool> callback);
	}
}
