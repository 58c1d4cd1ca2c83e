/*
 * A 3D-collider button that ignores input for its first second, shows a pressed state when a press
 * lands on it and opens the app's store page when the release is also over it; a release elsewhere
 * restores its normal state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class RateButtonBehaviour : MonoBehaviour {
	public GameObject target;
	public string message = null;
	private float currentTimeToRePlay;
	
	protected Animator dieuKhienAnimation;
	
	// Use this for initialization
	void Start () {
		dieuKhienAnimation = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		currentTimeToRePlay += Time.deltaTime;
		
		// && binds tighter than ||, so both the touch and the mouse path each need more than one
		// second since Start.
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began && currentTimeToRePlay > 1f || Input.GetMouseButtonDown (0) && currentTimeToRePlay > 1f) {
			
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			// Only this object's collider is tested, up to 100 units along the ray.
			if (GetComponent<Collider> ().Raycast (ray, out hit, 100f)) {
				dieuKhienAnimation.SetBool ("isNormal", false);
				dieuKhienAnimation.SetBool ("isPressed", true);
				SoundController.PlaySound (soundsGame.touch);
			}
		}
		
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Ended && currentTimeToRePlay > 1f || Input.GetMouseButtonUp (0) && currentTimeToRePlay > 1f) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (GetComponent<Collider> ().Raycast (ray, out hit, 100f)) {
				Application.OpenURL ("market://details?id=com.example.rungame");
			} else {
				dieuKhienAnimation.SetBool ("isNormal", true);
				dieuKhienAnimation.SetBool ("isPressed", false);
			}
		}
	}
}
