/*
 * Spawns obstacles from a pre-built pool at random intervals during play and counts how many it
 * has placed since the last tutorial. Each spawn takes the first inactive pooled object and shifts
 * it up to 1.5 units either side of the spawner's x. It then gives the object a random height and
 * asks its Ob_chimney child to randomize before activating it.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnController : MonoBehaviour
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
            if (y > ObstaclePrefabList.Length - 1)
            {
                y = 0;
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
			// The interval is redrawn after every spawn, so the inspector value only sets the
			// first wait; later gaps fall between 2.4 and 6.5 seconds.
			rateSpawn=Random.Range(2.4f,6.5f);
			Spawn();
		}
	}

	void Spawn()
	{
		GameObject go=null;

		int y=Random.Range(0, ObstaclePrefabList.Length);

		int x=Random.Range(0, 2);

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
            go.transform.position = new Vector3(Random.Range(transform.position.x - 1.5f, transform.position.x + 1.5f), Random.Range(randomPositionMin, randomPositionMax), transform.position.z);
			// Each pooled prefab needs a child named "Ob" carrying Ob_chimney; otherwise Find
			// returns null and this line throws.
			go.transform.Find("Ob").transform.gameObject.GetComponent<Ob_chimney>().RandomPosition();
			countSpawned+=1;
			go.SetActive (true);
		}	
	}

}
