/*
 * An obstacle that scrolls left at the controller's GlobalSpeed while the game is INGAME and the
 * player is alive. Past x = -16 it deactivates for reuse, and isPass is cleared each time it is
 * enabled.
 */
using UnityEngine;

public class ObstacleBehaviour : MonoBehaviour {
	public float Speed=-4;
	public bool canAddScoreIfPassThis=true;
	public bool isPass;
	GameController gameController;
	PlayerBehaviour playerBehaviour;
	// Use this for initialization
	void Start () {
		gameController = FindObjectOfType(typeof(GameController)) as GameController;
		playerBehaviour = FindObjectOfType(typeof(PlayerBehaviour)) as PlayerBehaviour;
		isPass=false;
		// Overrides the Speed set in the inspector with the shared speed, copied once at start.
		Speed=gameController.GlobalSpeed;
		
	}
	void OnEnable()
	{
		isPass=false;
	}
	// Update is called once per frame
	void Update () {

		if(gameController.GetCurrentState()!= GameStates.INGAME)
		{
			return;
		}
		if(playerBehaviour.isDead)
		{
			return;
		}

			transform.position += new Vector3(Speed, 0, 0) * Time.deltaTime;

		
		if(transform.position.x<-16 )
		{
			gameObject.SetActive(false);	
		}
	}
}
