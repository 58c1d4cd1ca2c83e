using UnityEngine;

public class PointBehaviour : MonoBehaviour {
	
	protected Animator dieuKhienAnimation;

	// Use this for initialization
	void Start () {
		dieuKhienAnimation = gameObject.GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// The point switches to its active animation once the player touches it.
	/// </summary>
	void OnCollisionEnter2D (Collision2D collision)
	{
		if (collision.gameObject.tag == "Player") {
			dieuKhienAnimation.SetBool ("isNormal", false);
			dieuKhienAnimation.SetBool ("isActive", true);
		}
	}
}
