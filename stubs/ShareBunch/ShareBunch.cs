// Stand-in for the ShareBunch native share plug-in: ShareText prints what it would share.
using UnityEngine;

public class ShareBunch {
	static readonly ShareBunch instance = new ShareBunch ();

	public static ShareBunch GetInstance () {
		return instance;
	}

	public void ShareText (string text) {
		Debug.Log ("share: " + text);
	}
}
