/*
 * Toggles global audio between silent and full volume when a click or touch lands on this object's
 * collider, ignoring input for the first second, and starts or stops its own AudioSource to match.
 */
using UnityEngine;

public class SounBtn : MonoBehaviour {
	private float currentTimeToRePlay;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		currentTimeToRePlay += Time.deltaTime;
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began && currentTimeToRePlay > 1f || Input.GetMouseButtonDown (0) && currentTimeToRePlay > 1f) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (GetComponent<Collider> ().Raycast (ray, out hit, 100f)) {
				// Any nonzero volume counts as on, so e.g. 0.5 is switched to 0.
				if (AudioListener.volume == 0) {
					AudioListener.volume = 1;
					GetComponent<AudioSource> ().Play ();
				} else if (AudioListener.volume != 0) {
					AudioListener.volume = 0;
					GetComponent<AudioSource> ().Stop ();
				}
			}
		}
	}
}
