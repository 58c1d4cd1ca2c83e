/*
 * An enemy that runs left at a random speed and leaves footprints. It deactivates rather than
 * being destroyed, so it can be enabled again. A hit from a Kame or the Player plays the death
 * animation, knocks it back, may drop a heart, and deactivates it 0.4 seconds later.
 */
using UnityEngine;

public class Mod : MonoBehaviour {
	//Mod bay chay trong Game
	GameController gameController;
	PlayerBehaviour playerBehaviour;
	float Speed;
	public float MinSpeed=-8;
	public float MaxSpeed=-12;
	private float GlobalSpeed;
	public GameObject FootSign;
	public GameObject BoomEffect;
	public GameObject HPHeart, HPHeartBig; //them mau
	private float countTimeStep;
	protected Animator dieuKhienAnimation;
	private bool isDead;
	// Use this for initialization
	void Start () {
		gameController = FindObjectOfType(typeof(GameController)) as GameController;
		playerBehaviour = FindObjectOfType(typeof(PlayerBehaviour)) as PlayerBehaviour;
		dieuKhienAnimation = transform.Find("Mod1").transform.gameObject.GetComponent<Animator>();
		// Copied once, so later changes to the controller's GlobalSpeed are not seen.
		GlobalSpeed = gameController.GlobalSpeed;
	}
	void OnEnable()
	{
		// A new speed is picked on every activation. With the defaults it lies between -12 and -8.
		Speed=Random.Range(MinSpeed, MaxSpeed);
		isDead=false;
		// Restores the state that a death turned off, so a reused enemy moves and collides again.
		gameObject.GetComponent<Rigidbody2D>().isKinematic=true;
		gameObject.GetComponent<Collider2D>().enabled=true;
	}
	// Update is called once per frame
	void Update () {
		if(gameController.GetCurrentState()!= GameStates.INGAME)
		{
			return;
		}

		transform.position += new Vector3(Speed, 0, 0) * Time.deltaTime;

		countTimeStep += Time.deltaTime;
		// Resetting to zero drops any overshoot. With frames of 0.1 seconds, one footprint is
		// placed per frame.
		if(countTimeStep>0.09f)
		{
			FootStepSign();
			countTimeStep = 0;
		}	
		// Past x = -16 the enemy is deactivated for reuse.
		if(transform.position.x< -16 )
		{
			gameObject.SetActive(false);
		}
	}
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.tag=="Kame")
		{
			Boom();
			dieuKhienAnimation.SetBool("isNormal", false);
			dieuKhienAnimation.SetBool("isDie", true);
			Invoke("Inactive", 0.4f);
			Speed=GlobalSpeed;
			// Dropping kinematic lets the 200-unit push act, and disabling the collider stops a
			// second hit during the 0.4-second death.
			gameObject.GetComponent<Rigidbody2D>().isKinematic=false;
			gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(200, 0,0));
			gameObject.GetComponent<Collider2D>().enabled=false;
			SoundController.PlaySound(soundsGame.moddie);
		}
		if(collider.gameObject.tag=="Player")
		{
			Boom();
			dieuKhienAnimation.SetBool("isNormal", false);
			dieuKhienAnimation.SetBool("isDie", true);
			Invoke("Inactive", 0.4f);
			Speed=GlobalSpeed;
			gameObject.GetComponent<Rigidbody2D>().isKinematic=false;
			gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(200, 0,0));
			gameObject.GetComponent<Collider2D>().enabled=false;
			SoundController.PlaySound(soundsGame.hurt);
		}
	}
	
	void FootStepSign()
	{
		// The footprint's y is jittered by up to 0.3 either way.
		Instantiate(FootSign, new Vector3(transform.position.x, Random.Range(transform.position.y-0.3f, transform.position.y+0.3f), 4), transform.localRotation);
	}
	
	void Boom()
	{
			
		Instantiate(BoomEffect, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.localRotation);

		//---------Random Item
		float idItem=Random.Range (0, 100);
		// The roll is a float from 0 to 100. A value of 3 or less (about 3%) drops the big heart,
		// above 3 and below 15 (about 12%) drops the small one, and anything else drops nothing.
		if(idItem<=3)
		{
			Instantiate(HPHeartBig, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.localRotation);
		}
		else if(idItem>3 && idItem<15)
		{
			Instantiate(HPHeart, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.localRotation);
		}
		//----------
	}
	
	void Inactive()
	{
		gameObject.SetActive(false);
	}
}
