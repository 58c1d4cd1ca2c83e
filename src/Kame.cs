/*
 * A projectile that moves along x at Speed units per second while the game is INGAME and removes
 * itself after 1.2 seconds. When it hits a Mod or an Obstacle, it is destroyed unless
 * DestroyIfTrigger is false, which lets it pass through.
 */
using UnityEngine;

public class Kame : MonoBehaviour {
	GameController gameController;
	PlayerBehaviour playerBehaviour;
	private float countTimeStep;
	public float Speed;
	public bool DestroyIfTrigger=true;
	// Use this for initialization
	void Start () {
		Destroy (gameObject, 1.2f);
		gameController = FindObjectOfType(typeof(GameController)) as GameController;
		playerBehaviour = FindObjectOfType(typeof(PlayerBehaviour)) as PlayerBehaviour;
	}
	void OnEnable()
	{        
	}
	// Update is called once per frame
	void Update () {
		if(gameController.GetCurrentState() != GameStates.INGAME)
		{
			return;
		}

			transform.position += new Vector3(Speed, 0, 0) * Time.deltaTime;

	}
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.tag=="Mod"|| collider.gameObject.tag=="Obstacle")
		{
			if(DestroyIfTrigger){
				Destroy(gameObject);
			}else
			{
				//do nothing
			}
		}
	}
}
