using UnityEngine;

public enum GameStates { MAINMENU, TUTORIAL, INGAME, GAMEOVER, WIN }

/// <summary>
/// One per game scene: the current screen, the score, the hero's HP and the boxes shown over the
/// run. Each state shows only its own panel.
/// </summary>
public class GameController : MonoBehaviour {
	public GameObject MAINMENU, TUTORIAL, INGAME, GAMEOVER;
	public GameObject BuyLifeMessage;
	public GameObject MessageBox;
	public GameObject FlashObject;
	public float GlobalSpeed = -4f;
	public int Score;
	public float HP = 100f;
	public float HPMax = 100f;
	public int LifeCost = 100;
	GameStates currentState = GameStates.MAINMENU;
	PlayerBehaviour[] playerBehaviours;
	BackgroundBehaviour[] backgroundBehaviours;

	// Use this for initialization
	void Start () {
		playerBehaviours = FindObjectsOfType (typeof(PlayerBehaviour)) as PlayerBehaviour[];
		backgroundBehaviours = FindObjectsOfType (typeof(BackgroundBehaviour)) as BackgroundBehaviour[];
		SetState (GameStates.MAINMENU);
	}
	
	// Update is called once per frame
	void Update () {
		// An obstacle counts once, when its x passes the hero's; only those that may add score
		// add 1.
		if (currentState != GameStates.INGAME || playerBehaviours [0].isDead)
			return;
		foreach (ObstacleBehaviour obstacle in FindObjectsOfType (typeof(ObstacleBehaviour)) as ObstacleBehaviour[]) {
			if (!obstacle.isPass && obstacle.transform.position.x < playerBehaviours [0].transform.position.x) {
				obstacle.isPass = true;
				if (obstacle.canAddScoreIfPassThis) {
					Score++;
					SoundController.PlaySound (soundsGame.point);
				}
			}
		}
	}

	void SetState (GameStates state) {
		currentState = state;
		MAINMENU.SetActive (state == GameStates.MAINMENU);
		TUTORIAL.SetActive (state == GameStates.TUTORIAL);
		INGAME.SetActive (state == GameStates.INGAME);
		GAMEOVER.SetActive (state == GameStates.GAMEOVER);
	}

	public GameStates GetCurrentState () {
		return currentState;
	}

	public bool CanPlay () {
		return currentState == GameStates.TUTORIAL;
	}

	public void GoToTutorial () {
		SetState (GameStates.TUTORIAL);
		Score = 0;
		HP = HPMax;
		CloseBox ();
		foreach (PlayerBehaviour playerBehaviour in playerBehaviours) {
			playerBehaviour.resetPlayerPosition ();
		}
		foreach (BackgroundBehaviour backgroundBehaviour in backgroundBehaviours) {
			backgroundBehaviour.resetPosition ();
		}
	}

	public void StartGame () {
		SetState (GameStates.INGAME);
	}

	/// <summary>
	/// The best score is kept under "Score", which Services sends to the leaderboard.
	/// </summary>
	public void GoToGameOver () {
		SetState (GameStates.GAMEOVER);
		if (Score > PlayerPrefs.GetInt ("Score")) {
			PlayerPrefs.SetInt ("Score", Score);
		}
	}

	public void Hurt (float damage) {
		HP -= damage;
	}

	public void getPlusHPOfChar (float plus) {
		HPMax += plus;
		HP = HPMax;
	}

	public void PlayerBuyLife () {
		PlayerPrefs.SetInt ("Gold", PlayerPrefs.GetInt ("Gold") - LifeCost);
	}

	public void BuyLifeBoxShow (bool show) {
		BuyLifeMessage.SetActive (show);
	}

	public void MessageBoxShow () {
		MessageBox.SetActive (true);
	}

	public void CloseBox () {
		BuyLifeMessage.SetActive (false);
		MessageBox.SetActive (false);
	}

	public void FlashLight () {
		FlashObject.SetActive (true);
		Invoke ("FlashOff", 0.1f);
	}

	void FlashOff () {
		FlashObject.SetActive (false);
	}
}
