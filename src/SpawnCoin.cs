/*
 * Spawns coins from a fixed pool at a steady interval during play, placing each at the spawner's x
 * and z with a random height between randomPositionMin and randomPositionMax. Start creates
 * maxSpawnObstacle inactive copies, and Spawn reactivates the first inactive one. An object
 * becomes available again only once it is set inactive.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnCoin : MonoBehaviour
{
	public float rateSpawn=1.1f;
	public float randomPositionMin=-1.2f;
	public float randomPositionMax=1.5f;
	float currentRateSpawn;

	public GameObject[] ObstaclePrefabList;

	public int maxSpawnObstacle;

	public List<GameObject> Obstacle;

	GameController gameController;
	PlayerBehaviour playerBehaviour;
	float randomPositionY;

	int y = 0;

	void Start ()
	{
		gameController = FindObjectOfType (typeof(GameController)) as GameController;
		playerBehaviour = FindObjectOfType (typeof(PlayerBehaviour)) as PlayerBehaviour;
		// Prefabs are assigned in rotation, so 3 prefabs and 5 slots give 0, 1, 2, 0, 1. The
		// prefab list must not be empty if any slot is created.
		for(int i=0;i<maxSpawnObstacle;i++)
		{
			GameObject temp=Instantiate(ObstaclePrefabList[y]) as GameObject;
			
			y++;
			if(y>ObstaclePrefabList.Length-1)
			{
				y=0;
			}

			Obstacle.Add(temp);
			
			temp.SetActive(false);
		}

		// Starting the timer at rateSpawn lets the first coin appear on the first in-game frame.
		currentRateSpawn = rateSpawn;
	}
	
	void Update ()
	{
		if(gameController.GetCurrentState() != GameStates.INGAME)
			return;
		if(playerBehaviour.isDead)
			return;
		currentRateSpawn  += Time.deltaTime;
		if(currentRateSpawn>rateSpawn)
		{
			currentRateSpawn = 0;
			Spawn();
		}
	}

	void Spawn()
	{
		GameObject go=null;
		for(int i=0;i<maxSpawnObstacle;i++)
		{
			if(!Obstacle[i].activeSelf)
			{
				go = Obstacle[i];
				break;
			}
		}
		if(go!=null)
		{
			go.transform.position = new Vector3(transform.position.x,Random.Range (randomPositionMin,randomPositionMax),transform.position.z);
			go.SetActive (true);
		}
		
	}
}
