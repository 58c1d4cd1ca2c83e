/*
 * Drives the player hero: it activates the character model saved as the selection, turns input
 * calls into a two-stage jump, a drop and charged shots, and turns collisions into damage through
 * GameController. Update does nothing unless Time.timeScale is 1; it then runs the buy-life
 * countdown, zooms the camera by height, pins the hero's x to its start and, in play, charges
 * energy while mouseDown is set and runs the god state after seven collected balls. PlayerDie,
 * BuyLife and CloseLifeBox form the death path: with enough gold a three-second box opens, and
 * closing it or letting it expire calls PlayerDie again with canBuyLife false, which goes to
 * GameController.GoToGameOver.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PlayerBehaviour : MonoBehaviour {
	
	/// <summary>
	/// Animator of the selected character, assigned in ChooseCharacter; every hero animation bool
	/// and trigger below is sent to it, so ChooseCharacter must run before any of them.
	/// </summary>
	protected Animator dieuKhienAnimation;
	private float countTimeRoll = 2f;
	private float Speed = 6f;
	private float countTimeCanStart = 0;
	private float countTimeCanChangeSide = 0;
	private bool isUp = true;
	private float countTimeStep = 0;
	private bool isFootLeft = true;
	/// <summary>
	/// Upward force added once per jump stage in FlyUp; DropDown uses DropForce instead.
	/// </summary>
	private Vector3 FlyForce = new Vector3 (0, 930, 0);
	private Vector3 DropForce = new Vector3 (0, -220, 0);
	private bool canFly = true;
	private bool canRoll = true;
	private bool canAddForce = true;
	private float countTimeCanAddDropForce;
	private float countTimeDelayZoom = 0f;
	private float countTimeCanKame;
	/// <summary>
	/// Set by PlayerDie and checked by most handlers; cleared only by resetPlayerPosition, a
	/// Teleport-tagged collision, or Update while in a menu, tutorial or win state.
	/// </summary>
	public bool isDead = false;
	public GameObject activeObject;
	public GameObject FootSign;
	public GameObject JumpEffect;
	public float visibleWhenScoreIs = 0f;
	private GameController gameController;
	private CameraController cameraController;
	private Vector3 StartPosition;
	private GameObject[] character;
	private BoxCollider2D boxCollider2D;
	private Vector2 startBoxCollider2DCenter;
	private Vector2 startBoxCollider2DSize;
	private bool canHaveFootStepSign = false;
	private bool changeSide = false;
	private Vector3 StartFlyForce;
	private Vector3 StartScale;
	private bool isTouching = false;
	private bool canRemoveVelocity = false;
	public GameObject DefaultSelectedChar;
	/// <summary>
	/// Seconds left on the buy-life box: 0 means no box, a positive value counts down in Update,
	/// and a negative value means time ran out and triggers the final death.
	/// </summary>
	private float countDownCloseLifeBox = 0;
	/// <summary>
	/// Allows one buy-life offer per run; cleared after buying, closing or expiry and restored by
	/// resetPlayerPosition.
	/// </summary>
	private bool canBuyLife = true;
	/// <summary>
	/// Reloaded from PlayerPrefs on each running Update, so PlayerDie and BuyLife compare against
	/// the value from the last such frame.
	/// </summary>
	private int Gold;
	private  int LifeCost;
	public bool canRevive = false;
	public GameObject ReviveTelePort;
	public bool slowMove = false;
	private GameObject Skill;
	private GameObject SkillBig;
	public GameObject EnergySkill;
	private Animator EnergyAnimation;
	private float CountEnergy = 0;
	private bool ActiveEnergy = false;
	/// <summary>
	/// Static, so it is shared by every instance; set by EnergyCollectSkill and cleared by Fire,
	/// PlayerDie and resetPlayerPosition.
	/// </summary>
	public static bool mouseDown = false;
	
	//Skill
	private bool isJump1 = false;
	public GameObject GodStateObject;
	public GameObject SkillCountDownObject;
	public Text CollectBallNumberObject;
	/// <summary>
	/// Coin triggers counted toward the god state; reaching 7 starts it and resets the count to 0.
	/// </summary>
	private int CollectBallNumber = 0;
	/// <summary>
	/// Falls by 1.2 per second, so a full 7 lasts about 5.8 seconds; GodState stays on while it is
	/// above 0.
	/// </summary>
	private float SkillCountDown = 0;
	private bool GodState = false;
	private  float SkillCountDownMax = 7f;
	
	// Use this for initialization
	void Start () {
		// Both controllers must exist in the scene; most later methods call them without checks.
		gameController = FindObjectOfType (typeof(GameController)) as GameController;
		cameraController = FindObjectOfType (typeof(CameraController)) as CameraController;
		
		EnergyAnimation = EnergySkill.GetComponent<Animator> ();
		
		boxCollider2D = GetComponent<Collider2D> () as BoxCollider2D;
		
		isDead = false;
		StartPosition = transform.position;
		visibleWhenScoreIs = 0;
		
		StartFlyForce = FlyForce;
		StartScale = transform.localScale;
		
		// Every character under the hero, inactive ones included, is switched on first because
		// ChooseCharacter searches with FindGameObjectsWithTag, which returns active objects only.
		character = Array.ConvertAll (GetComponentsInChildren<ItemInGame> (true), item => item.gameObject);
		for (int i = 0; i < character.Length; i++) {
			if (character [i].activeSelf == false) {
				character [i].SetActive (true);
			}
			
		}

		//To get the current animation controller
		ChooseCharacter ();

		// The collider's offset and size are saved only after ChooseCharacter has run.
		startBoxCollider2DCenter = boxCollider2D.offset;
		startBoxCollider2DSize = boxCollider2D.size;
		
		// Read once here, so a later change to GameController.LifeCost is not seen by this
		// component.
		LifeCost = gameController.LifeCost;
		
		EnergySkill.SetActive (false);

		GodStateObject.SetActive (false);
	}
	
	// To choose your character
	public void ChooseCharacter ()
	{
		character = GameObject.FindGameObjectsWithTag ("Character");
		for (int i = 0; i < character.Length; i++) {
			// A default selection is written the first time, so the comparison below always has a
			// saved ID.
			if (PlayerPrefs.HasKey ("SelectedItem") == false) {
				PlayerPrefs.SetString ("SelectedItem", DefaultSelectedChar.GetComponent<ItemInGame> ().IDNumber);
			}
			// The matching character supplies the animator, both shot prefabs and an HP bonus
			// passed to GameController; every other tagged character is deactivated.
			if (PlayerPrefs.GetString ("SelectedItem") == character [i].GetComponent<ItemInGame> ().IDNumber) {
				character [i].SetActive (true);
				dieuKhienAnimation = character [i].GetComponent<Animator> ();
				Skill = character [i].GetComponent<ItemInGame> ().Skill;
				SkillBig = character [i].GetComponent<ItemInGame> ().SkillBig;
				gameController.getPlusHPOfChar (character [i].GetComponent<ItemInGame> ().howHPPlus);
			} else {
				character [i].SetActive (false);
			}
			
		}
		print ("SelectedItem :" + PlayerPrefs.GetString ("SelectedItem"));
		
	}
	
	// Update is called once per frame
	void Update () {
		// When paused or slowed, everything below is skipped, including the buy-life countdown.
		if (Time.timeScale != 1)
			return;
		Gold = PlayerPrefs.GetInt ("Gold");
		
		if (countDownCloseLifeBox > 0) {
			countDownCloseLifeBox -= Time.deltaTime;
			// Shows the rounded seconds left, e.g. 2.4 shows "2".
			GameObject.Find ("BuyLifeBox/Box/CountDown").GetComponent<Text> ().text = Mathf.RoundToInt (countDownCloseLifeBox).ToString ();
		} else if (countDownCloseLifeBox < 0) {
			gameController.BuyLifeMessage.SetActive (false);
			canBuyLife = false;
			PlayerDie ();
		}
		
		// Zoom is checked at most every 0.4 seconds: above y 2.5 it targets 7, below it 5; at
		// exactly 2.5 neither branch runs and the timer keeps growing.
		countTimeDelayZoom += Time.deltaTime;
		if (transform.position.y > 2.5f && countTimeDelayZoom > 0.4f) {
			cameraController.Zoom (7f);
			countTimeDelayZoom = 0;
		} else if (transform.position.y < 2.5f && countTimeDelayZoom > 0.4f) {
			cameraController.Zoom (5f);
			countTimeDelayZoom = 0;
		}
		
		if (gameController.GetCurrentState () == GameStates.INGAME && !isDead && gameObject.activeSelf) {
			// Gravity is restored to 2 whenever it is zero during play.
			if (transform.GetComponent<Rigidbody2D> ().gravityScale == 0) {
				transform.GetComponent<Rigidbody2D> ().gravityScale = 2;
			}
			countTimeCanStart += Time.deltaTime;
			countTimeStep += Time.deltaTime;
			// Drops a footstep sign about every 0.09 seconds; FlyUp enables this and landing
			// disables it.
			if (countTimeStep > 0.09f && canHaveFootStepSign) {
				FootStepSign ();
				countTimeStep = 0;
			}
			
			countTimeCanStart += Time.deltaTime;
			countTimeCanKame += Time.deltaTime;
			countTimeCanAddDropForce += Time.deltaTime;
			
			
			// Keeps the hero in its starting column whatever the physics did this frame.
			if (transform.position.x > StartPosition.x || transform.position.x < StartPosition.x) {
				transform.position = new Vector3 (StartPosition.x, transform.position.y, transform.position.z);
			}
			// Falling below y -4.7 puts the hero back at the start height.
			if (transform.position.y < -4.7f) {
				transform.position = new Vector3 (transform.position.x, StartPosition.y, transform.position.z);
			}
			
			// Charge by hold time: 0.5 to 2 seconds shows the normal charge, past 2 seconds marks
			// it active; e.g. 1 second gives a small shot on Fire, 2.5 seconds a big one. When
			// released, the effect is hidden and the charge reset.
			if (mouseDown) {
				CountEnergy += Time.deltaTime;
				if (CountEnergy > 0.5f && CountEnergy < 2f) {
					if (EnergySkill.activeSelf == false) {
						EnergySkill.SetActive (true);
					}
					EnergyAnimation.SetBool ("isNormal", true);
					EnergyAnimation.SetBool ("isActive", false);
					ActiveEnergy = false;
				} else if (CountEnergy > 2) {
					EnergyAnimation.SetBool ("isNormal", false);
					EnergyAnimation.SetBool ("isActive", true);
					ActiveEnergy = true;
				}
			} else {
				if (EnergySkill.activeSelf == true) {
					EnergyAnimation.SetBool ("isNormal", true);
					EnergyAnimation.SetBool ("isActive", false);
				}
				EnergySkill.SetActive (false);
				CountEnergy = 0;
				ActiveEnergy = false;
			}
			
			// PlayerDie sets isDead, which keeps this branch from running again on later frames.
			if (gameController.HP <= 0) {
				PlayerDie ();
			}
			
			//--------------------GodStateCountDown------------------//
			CollectBallNumberObject.text = CollectBallNumber.ToString () + "/7";
			if (CollectBallNumber >= 7) {
				CollectBallNumber = 0;
				GodState = true;
				SkillCountDown = SkillCountDownMax;
				GodStateObject.SetActive (true);
			}
			// The bar's y scale is the fraction left, e.g. 3.5 of 7 gives 0.5.
			if (SkillCountDown > 0) {
				SkillCountDown -= Time.deltaTime * 1.2f;
				SkillCountDownObject.transform.localScale = new Vector3 (SkillCountDownObject.transform.localScale.x, SkillCountDown / SkillCountDownMax, SkillCountDownObject.transform.localScale.z);
				
			} else {
				GodState = false;
				GodStateObject.SetActive (false);
			}
			
		}
		// In menu, tutorial and win states the hero is revived, and a footstep is attempted every
		// 0.1 seconds, though FootStepSign only spawns while canHaveFootStepSign is set.
		if (gameController.GetCurrentState () == GameStates.TUTORIAL || gameController.GetCurrentState () == GameStates.MAINMENU || gameController.GetCurrentState () == GameStates.WIN) {
			isDead = false;
			
			countTimeStep += Time.deltaTime;
			if (countTimeStep > 0.1f) {
				FootStepSign ();
				countTimeStep = 0;
			}
		}
	}
	
	void OnCollisionEnter2D (Collision2D collision)
	{
		// Landing on ground re-enables both jump stages, the force and the roll, and returns the
		// animator to normal.
		if (collision.gameObject.tag == "Ground" && !isDead) {
			canFly = true;
			canAddForce = true;
			canRoll = true;
			canHaveFootStepSign = false;
			isJump1 = false;
			dieuKhienAnimation.SetBool ("isNormal", true);
			dieuKhienAnimation.SetBool ("isFly", false);
			dieuKhienAnimation.SetBool ("isFly2", false);
			dieuKhienAnimation.SetBool ("isDieNow", false);
		}
		// A Teleport contact does the same as landing, even for a dead hero, and also clears
		// isDead.
		if (collision.gameObject.tag == "Teleport") {
			canFly = true;
			canAddForce = true;
			canRoll = true;
			canHaveFootStepSign = false;
			isJump1 = false;
			dieuKhienAnimation.SetBool ("isNormal", true);
			dieuKhienAnimation.SetBool ("isFly", false);
			dieuKhienAnimation.SetBool ("isFly2", false);
			dieuKhienAnimation.SetBool ("isDieNow", false);
			isDead = false;
		}
	}
	
	void OnTriggerEnter2D (Collider2D collider)
	{
		// Touching a top trigger resets the jump like landing but leaves canRoll unchanged.
		if (collider.gameObject.tag == "TopTrigger" && !isDead) {
			canFly = true;
			canAddForce = true;
			canHaveFootStepSign = false;
			isJump1 = false;
			dieuKhienAnimation.SetBool ("isNormal", true);
			dieuKhienAnimation.SetBool ("isFly", false);
			dieuKhienAnimation.SetBool ("isFly2", false);
			dieuKhienAnimation.SetBool ("isDieNow", false);
		}
		if (collider.gameObject.tag == "Coin" && !isDead) {
			CollectBallNumber++;
			print ("Collected ball:" + CollectBallNumber);
		}
		
		// Costs 20 HP; the chimney, found as an Ob_chimney on the trigger's parent, is removed
		// only if the hero survives the hit.
		if (collider.gameObject.tag == "LeftTrigger" && !isDead) {
			dieuKhienAnimation.SetTrigger ("isHurt");
			SoundController.PlaySound (soundsGame.hurt);
			gameController.Hurt (20f);
			if (gameController.HP > 0) {
				collider.gameObject.transform.parent.gameObject.GetComponent<Ob_chimney> ().DestroyThisChimney ();
			}
		}
		
		
		// Costs 25 HP and plays the hurt animation.
		if (collider.gameObject.tag == "ObstacleTrap" && !isDead) {
			gameController.Hurt (25f);
			SoundController.PlaySound (soundsGame.hurt);
			if (!isDead) {
				dieuKhienAnimation.SetTrigger ("isHurt");
			} else {
				dieuKhienAnimation.SetBool ("isNormal", false);
				dieuKhienAnimation.SetBool ("isFly", false);
				dieuKhienAnimation.SetBool ("isFly2", false);
				dieuKhienAnimation.SetBool ("isDieNow", true);
			}
			
		}
		
		
		// Damage grows with score: 15 HP up to 300 points, 22 HP above.
		if (collider.gameObject.tag == "Mod" && !isDead) {
			if (gameController.Score <= 300)
			{
				gameController.Hurt (15f);
				print ("HURT 15 mau");
			}
			else if (gameController.Score > 300)
			{
				gameController.Hurt (22f);
				print ("HURT 22 mau");
			}
			SoundController.PlaySound (soundsGame.hurt);
			
		}
		
		// Costs 10 HP.
		if (collider.gameObject.tag == "BossSkill" && !isDead) {
			gameController.Hurt (10f);
			dieuKhienAnimation.SetTrigger ("isHurt");
			SoundController.PlaySound (soundsGame.hurt);
			
		}
	}
	
	/// <summary>
	/// Leaving a trap returns the animator to its normal pose.
	/// </summary>
	void OnTriggerExit2D (Collider2D collider)
	{
		if (collider.gameObject.tag == "ObstacleTrap") {
			dieuKhienAnimation.SetBool ("isNormal", true);
			dieuKhienAnimation.SetBool ("isFly", false);
			dieuKhienAnimation.SetBool ("isFly2", false);
			dieuKhienAnimation.SetBool ("isDieNow", false);
		}
		
	}
	
	
	public void MoveUp ()
	{
		if (isDead) {
			return;
		}
	}
	
	
	public void MoveDown ()
	{
		if (isDead) {
			return;
		}
	}
	
	/// <summary>
	/// Two-stage jump: the first call clears velocity, adds FlyForce if canAddForce and sets
	/// isJump1; the second adds FlyForce again, clears isJump1 and sets canFly false until the hero
	/// lands or hits a top trigger.
	/// </summary>
	public void FlyUp ()
	{
		if (gameController.GetCurrentState () != GameStates.INGAME)
			return;
		if (canFly && !isDead) {
			
			if (isJump1 == false) {
				transform.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
				countTimeCanAddDropForce = 0;
				canRemoveVelocity = true;
				if (canAddForce) {
					slowMove = true;
					transform.GetComponent<Rigidbody2D> ().AddForce (FlyForce);
					SoundController.PlaySound (soundsGame.jump);
					canAddForce = false;
					isJump1 = true;
				}
				dieuKhienAnimation.SetBool ("isNormal", false);
				dieuKhienAnimation.SetBool ("isFly", true);
				dieuKhienAnimation.SetBool ("isFly2", false);
				dieuKhienAnimation.SetBool ("isDieNow", false);
				canRoll = false;
				canHaveFootStepSign = true;
				// The jump effect spawns 0.4 units below the hero.
				Instantiate (JumpEffect, new Vector3 (transform.position.x, transform.position.y - 0.4f, transform.position.z), transform.localRotation);
				
			} else {
				slowMove = false;
				transform.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
				transform.GetComponent<Rigidbody2D> ().AddForce (FlyForce);
				canRemoveVelocity = false;
				dieuKhienAnimation.SetBool ("isNormal", false);
				dieuKhienAnimation.SetBool ("isFly", false);
				dieuKhienAnimation.SetBool ("isFly2", true);
				dieuKhienAnimation.SetBool ("isDieNow", false);
				isTouching = false;
				isJump1 = false;
				canFly = false;
				Instantiate (JumpEffect, new Vector3 (transform.position.x, transform.position.y - 0.4f, transform.position.z), transform.localRotation);
			}
		}
	}
	
	/// <summary>
	/// Works only between the first and second jump stages, while isJump1 is set.
	/// </summary>
	public void DropDown ()
	{
		if (!isDead && isJump1) {
			slowMove = false;
			transform.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
			transform.GetComponent<Rigidbody2D> ().AddForce (DropForce);
			canRemoveVelocity = false;
			dieuKhienAnimation.SetBool ("isNormal", false);
			dieuKhienAnimation.SetBool ("isFly", false);
			dieuKhienAnimation.SetBool ("isFly2", false);
			dieuKhienAnimation.SetBool ("isDieNow", false);
			isTouching = false;
		}
	}
	
	/// <summary>
	/// Only starts the charge; Update measures how long mouseDown stays set.
	/// </summary>
	public void EnergyCollectSkill ()
	{
		if (gameController.GetCurrentState () != GameStates.INGAME)
			return;
		if (!isDead) {
			mouseDown = true;
		}
	}

	/// <summary>
	/// On release, a small shot needs more than 0.3 seconds since the last shot; a full charge or
	/// god state fires the big shot without that wait and shakes the camera.
	/// </summary>
	public void Fire ()
	{
		if (gameController.GetCurrentState () != GameStates.INGAME)
			return;
		if (!isDead) {
			mouseDown = false;
			EnergySkill.SetActive (false);
			CountEnergy = 0f;
			SoundController.PlaySound (soundsGame.fire);
			
			if (!ActiveEnergy && !GodState) {
				if (countTimeCanKame > 0.3f) {
					Kame ();
					countTimeCanKame = 0;
				}
			} else if (ActiveEnergy || GodState) {
				KameBig ();
				ActiveEnergy = false;
				countTimeCanKame = 0;
				cameraController.Shake (0.02f, 0.001f);
			}
		}
	}
	
	/// <summary>
	/// Restores the start state of position, flags, god state and charge, then deactivates the hero
	/// so its Update stops until it is activated again.
	/// </summary>
	public void resetPlayerPosition ()
	{
		transform.position = StartPosition;
		canAddForce = true;
		isTouching = false;
		canRemoveVelocity = false;
		
		dieuKhienAnimation.SetBool ("isNormal", true);
		dieuKhienAnimation.SetBool ("isFly", false);
		dieuKhienAnimation.SetBool ("isFly2", false);
		dieuKhienAnimation.SetBool ("isDieNow", false);
		
		isDead = false;
		canBuyLife = true;
		canRevive = false;
		slowMove = false;
		mouseDown = false;
		isJump1 = false;
		
		EnergySkill.SetActive (false);
		
		GodStateObject.SetActive (false);
		SkillCountDown = 0;
		CountEnergy = 0;
		ActiveEnergy = false;
		
		CollectBallNumber = 0;
		CollectBallNumberObject.text = CollectBallNumber.ToString () + "/7";
		if (EnergySkill.activeSelf == true) {
			EnergyAnimation.SetBool ("isNormal", true);
			EnergyAnimation.SetBool ("isActive", false);
		}
		
		countDownCloseLifeBox = 0;
		
		gameObject.SetActive (false);
	}
	
	
	/// <summary>
	/// Does nothing outside play; otherwise it stops the hero, marks it dead, clears the charge and
	/// chooses between the buy-life box and game over.
	/// </summary>
	public void PlayerDie ()
	{
		if (gameController.GetCurrentState () != GameStates.INGAME)
			return;
		
		transform.GetComponent<Rigidbody2D> ().velocity = Vector2.zero;
		
		isDead = true;
		countTimeCanStart = 0;
		
		cameraController.Shake (0.07f, 0.01f);
		slowMove = true;
		
		mouseDown = false;
		EnergySkill.SetActive (false);
		CountEnergy = 0;
		ActiveEnergy = false;
		if (EnergySkill.activeSelf == true) {
			EnergyAnimation.SetBool ("isNormal", true);
			EnergyAnimation.SetBool ("isActive", false);
		}
		
		cameraController.Zoom (5f);
		SoundController.PlaySound (soundsGame.die);
		dieuKhienAnimation.SetBool ("isNormal", false);
		dieuKhienAnimation.SetBool ("isFly", false);
		dieuKhienAnimation.SetBool ("isFly2", false);
		dieuKhienAnimation.SetBool ("isDieNow", true);
		// The box opens only if this run still allows a purchase and gold covers LifeCost; e.g. 50
		// gold against a cost of 100 goes straight to game over.
		if (canBuyLife) {
			if (Gold >= LifeCost) {
				countDownCloseLifeBox = 3f;
				gameController.BuyLifeBoxShow (true);
			} else {
				GodStateObject.SetActive (false);
				gameController.GoToGameOver ();
			}
			
		} else {
			GodStateObject.SetActive (false);
			gameController.GoToGameOver ();
		}
		
		gameController.FlashLight ();
	}
	
	public void ActiveObject ()
	{
		Instantiate (activeObject, transform.position, transform.localRotation);
	}
	
	void FootStepSign ()
	{
		if (!canHaveFootStepSign)
			return;
		// Footstep signs are placed at z 4.
		Instantiate (this.FootSign, new Vector3 (transform.position.x, transform.position.y, 4f), transform.localRotation);
	}
	
	void Kame ()
	{
		Instantiate (Skill, new Vector3 (transform.position.x, transform.position.y + 0.5f, transform.position.z), transform.localRotation);
	}
	

	void KameBig ()
	{
		// The big shot's z is picked at random between two units behind the hero and the hero's
		// own z.
		Instantiate (SkillBig, new Vector3 (transform.position.x, transform.position.y + 0.5f, UnityEngine.Random.Range (transform.position.z, transform.position.z - 2)), transform.localRotation);
	}
	
	void RandomFly ()
	{
		// The integer Range excludes its upper bound, so the result is 0 or 1.
		switch (UnityEngine.Random.Range (0, 2)) {
		case 0: 
			dieuKhienAnimation.SetBool ("isFly", true);
			dieuKhienAnimation.SetBool ("isFly2", false);
			break;
		case 1: 
			dieuKhienAnimation.SetBool ("isFly", false);
			dieuKhienAnimation.SetBool ("isFly2", true);
			break;
		}
	}
	
	
	/// <summary>
	/// Buying refills HP to HPMax, stops the countdown and uses up the offer, so the next death
	/// goes to game over.
	/// </summary>
	public void BuyLife ()
	{
		
		if (Gold >= LifeCost) {
			gameController.PlayerBuyLife ();
			gameController.CloseBox ();
			countDownCloseLifeBox = 0f;
			canBuyLife = false;
			gameController.HP = gameController.HPMax;
			StartCoroutine (StartRevive ());
			print ("Bought Life");
		}
		
	}
	
	/// <summary>
	/// Closing gives up the offer, and PlayerDie then takes the game-over branch.
	/// </summary>
	public void CloseLifeBox ()
	{
		gameController.CloseBox ();
		canBuyLife = false;
		countDownCloseLifeBox = 0f;
		PlayerDie ();
	}
	
	
	/// <summary>
	/// After 0.5 seconds the hero is pushed up with the collider off for 1 second, then recentred
	/// on the start x with the collider on, and a revive teleport spawns one unit right and forward
	/// at y 4. isDead is not cleared here.
	/// </summary>
	IEnumerator StartRevive ()
	{
		yield return new WaitForSeconds (0.5f);
		dieuKhienAnimation.SetBool ("isNormal", false);
		dieuKhienAnimation.SetBool ("isFly", true);
		dieuKhienAnimation.SetBool ("isFly2", false);
		dieuKhienAnimation.SetBool ("isDieNow", false);
		transform.GetComponent<Rigidbody2D> ().AddForce (new Vector3 (0, 1500f, 0));
		GetComponent<Collider2D> ().enabled = false;
		SoundController.PlaySound (soundsGame.jump);
		yield return new WaitForSeconds (1f);
		
		gameObject.transform.position = new Vector3 (StartPosition.x, gameObject.transform.position.y, gameObject.transform.position.z);
		
		GetComponent<Collider2D> ().enabled = true;
		cameraController.Zoom (7f);
		
		Instantiate (ReviveTelePort, new Vector3 (transform.position.x + 1f, 4, transform.position.z + 1f), ReviveTelePort.transform.localRotation);
		dieuKhienAnimation.SetBool ("isNormal", true);
		dieuKhienAnimation.SetBool ("isFly", false);
		dieuKhienAnimation.SetBool ("isFly2", false);
		dieuKhienAnimation.SetBool ("isDieNow", false);
		yield return new WaitForSeconds (0.5f);
	}
	
	
	
}
