// Stand-in for the Google Analytics plug-in component: Awake makes it the instance, and LogScreen
// prints the screen's name.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {
	public static GoogleAnalytics instance;

	void Awake () {
		instance = this;
	}

	public void LogScreen (string title) {
		Debug.Log ("analytics: " + title);
	}
}
