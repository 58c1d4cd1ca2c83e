// Stand-in for the Unity engine's UI module (UnityEngine.UI: Text, Button, InputField); the scene
// management namespace is named by the scripts and is empty here.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Button : Component {
		public readonly ButtonClickedEvent onClick = new ButtonClickedEvent ();

		public class ButtonClickedEvent {
			readonly List<Action> listeners = new List<Action> ();

			public void AddListener (Action call) {
				listeners.Add (call);
			}

			public void Invoke () {
				listeners.ForEach (call => call ());
			}
		}
	}

	public class InputField : Component {
	}
}

namespace UnityEngine.SceneManagement {
}
