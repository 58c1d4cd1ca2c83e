/*
 * Spawns pooled objects at intervals that shrink as the score rises, counting spawns since the
 * last tutorial. Spawn places an inactive pooled object near the spawner with a random x offset
 * and height. GameMode then draws the next interval from a range chosen by the current score.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnMod : MonoBehaviour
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

	int y = 0;
	public int countSpawned;

	void Start ()
	{
		gameController = FindObjectOfType (typeof(GameController)) as GameController;
		playerBehaviour = FindObjectOfType (typeof(PlayerBehaviour)) as PlayerBehaviour;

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

		currentRateSpawn = rateSpawn;
	}
	
	void Update ()
	{
		if(gameController.GetCurrentState() == GameStates.TUTORIAL)
		{
			countSpawned = 0;
		}
		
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

		int y=Random.Range(0, ObstaclePrefabList.Length);
	
		int x=Random.Range(0, 2);

		// Without a break, the last inactive slot in list order is the one reused.
		for(int i=0;i<maxSpawnObstacle;i++)
		{
			if(!Obstacle[i].activeSelf)
			{
				go = Obstacle[i];
			}
		}

		if(go!=null)
		{
			go.transform.position = new Vector3(Random.Range(transform.position.x - 1.5f, transform.position.x + 1.5f),Random.Range (randomPositionMin,randomPositionMax),transform.position.z);
			countSpawned +=1;

           
             // Runs only when an object was found, so while the whole pool is active the previous
             // interval is kept.
             GameMode();

			go.SetActive (true);
		}	
	}

    void GameMode()
    {

        // Up to a score of 30 the interval is 1.5 to 2.2 seconds, up to 200 it is 0.5 to 1.6, and
        // above 200 it is 0.3 to 1.2. For example, a score of 150 lands in the middle tier.
        if(gameController.Score <= 30f)
        {
            rateSpawn = Random.Range(1.5f, 2.2f);
            return;
        }
        else if (gameController.Score <= 200f)
        {
            rateSpawn = Random.Range(0.5f, 1.6f);
            return;
        }
        else if(gameController.Score > 200f)
        {
            rateSpawn = Random.Range(0.3f, 1.2f);
            return;
        }

    }
}
