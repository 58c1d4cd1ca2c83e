/*
 * Switches its animator from the normal to the active state when the Player enters it. Start
 * forces the collider to be a trigger so that OnTriggerEnter2D fires.
 */
using UnityEngine;

public class Ob : MonoBehaviour {
	
	protected Animator dieuKhienAnimation;
	PlayerBehaviour playerBehaviour;
	// Use this for initialization
	void Start () {
		dieuKhienAnimation=gameObject.GetComponent<Animator>();
		playerBehaviour=FindObjectOfType(typeof(PlayerBehaviour))as PlayerBehaviour;
		GetComponent<Collider2D>().isTrigger=true;
	}
	
	// Update is called once per frame
	void Update () {
	}
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.tag=="Player")
		{
			dieuKhienAnimation.SetBool("isNormal", false);
			dieuKhienAnimation.SetBool("isActive", true);
		}
	}	
}
