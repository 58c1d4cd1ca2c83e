/*
 * Spawns a boss each time the score passes another multiple of rateSpawnEveryGameScore, but only
 * while the game is in progress and the player is alive. It keeps a single pooled object. On each
 * threshold, if that object is inactive, it is destroyed and replaced by a fresh instance of a
 * randomly chosen prefab.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnBoss : MonoBehaviour
{
	public float rateSpawnEveryGameScore = 10f;

	int n;

	public GameObject[] ObstaclePrefabList;

	int maxSpawnObstacle;

	public List<GameObject> Obstacle;

	GameController gameController;
	PlayerBehaviour playerBehaviour;
	float randomPositionY;

	int y = 0;

	void Start ()
	{
		gameController = FindObjectOfType (typeof(GameController)) as GameController;
		playerBehaviour = FindObjectOfType (typeof(PlayerBehaviour)) as PlayerBehaviour;
		
		maxSpawnObstacle = 1;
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

		n = 1;
	}
	
	void Update ()
	{
		if(gameController.GetCurrentState() != GameStates.INGAME)
			return;

		if(playerBehaviour.isDead)
			return;
		// With the default 10 and n starting at 1, spawns fire at scores 10, 20 and 30. n advances
		// even when Spawn finds the boss still active, so that threshold passes without a spawn.
		if(gameController.Score >= rateSpawnEveryGameScore*n)
		{
			n++;
			Spawn();
		}
	}

	void Spawn()
	{
		GameObject go=null;
		int y=Random.Range(0, ObstaclePrefabList.Length);
		for(int i=0;i<maxSpawnObstacle;i++)
		{
			if(!Obstacle[i].activeSelf)
			{
				go = Instantiate(ObstaclePrefabList[y]) as GameObject;
				Destroy(Obstacle[i]);
				Obstacle.RemoveAt(i);
				Obstacle.Add(go);
				break;
			}
		}

		if(go!=null)
		{
			go.SetActive (true);
		}
		
	}
}
