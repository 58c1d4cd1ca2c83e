using UnityEngine;

public class ManagePlayers : MonoBehaviour {
	//File chay ngay khi game bat dau cho moi Scene
	GameController gameController;
	PlayerBehaviour[] playerBehaviours;
	public int n=1;
	// Use this for initialization
	void Start () {
		gameController = FindObjectOfType(typeof(GameController)) as GameController;
		playerBehaviours = FindObjectsOfType(typeof(PlayerBehaviour)) as PlayerBehaviour[];
	}
	
	// Update is called once per frame
	void Update () {
		if(gameController.GetCurrentState()== GameStates.INGAME || gameController.GetCurrentState()== GameStates.TUTORIAL )
		{
		foreach(PlayerBehaviour pb in playerBehaviours)
		{
		if (gameController.Score >= pb.visibleWhenScoreIs && pb.gameObject.activeSelf==false )
		{
		pb.gameObject.SetActive(true);
			pb.gameObject.GetComponent<PlayerBehaviour>().ActiveObject();

		}

			}
		
		}
	}
}
