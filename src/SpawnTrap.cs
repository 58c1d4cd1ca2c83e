/*
 * Spawns traps from a pool at the spawner's x with a random height, after first showing a single
 * warning object at the start of a run. canSpawnWarning is re-armed whenever the game is in the
 * tutorial state. The first in-game frame after that shows the warning and skips the timer, and
 * later frames advance the timer and call Spawn. Each spawn also redraws the next interval from a
 * score-based range and prints which tier was used.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpawnTrap : MonoBehaviour
{
    public float rateSpawn = 1.1f;
    public float randomPositionMin = -1.2f;
    public float randomPositionMax = 1.5f;
    float currentRateSpawn;

    public GameObject[] ObstaclePrefabList;
	public GameObject Warning;

    public int maxSpawnObstacle;

    public List<GameObject> Obstacle;

    GameController gameController;
	GameObject tempObstacleWarning;

    PlayerBehaviour playerBehaviour;
    /// <summary>
    /// Starts true so the very first run also opens with a warning.
    /// </summary>
    bool canSpawnWarning = true;

    int y = 0;

    void Start()
    {
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
        playerBehaviour = FindObjectOfType(typeof(PlayerBehaviour)) as PlayerBehaviour;

        for (int i = 0; i < maxSpawnObstacle; i++)
        {
            GameObject temp = Instantiate(ObstaclePrefabList[y]) as GameObject;

            y++;
            if (y > ObstaclePrefabList.Length - 1)
            {
                y = 0;
            }

            Obstacle.Add(temp);

            temp.SetActive(false);
        }

        // Because the timer starts at rateSpawn, the first trap of the first run appears on the
        // frame right after the warning frame.
        currentRateSpawn = rateSpawn;

		// One warning instance is kept for the whole scene and reused on every run.
		tempObstacleWarning=Instantiate(Warning) as GameObject;
		tempObstacleWarning.SetActive(false);
    }

    void Update()
    {
        if (gameController.GetCurrentState() == GameStates.TUTORIAL)
        {
            canSpawnWarning = true;
        }

        if (gameController.GetCurrentState() != GameStates.INGAME)
            return;
        if (playerBehaviour.isDead)
            return;
        if (canSpawnWarning)
        {
            SpawnWarning();
            canSpawnWarning = false;
        }
        else
        {
            currentRateSpawn += Time.deltaTime;
            if (currentRateSpawn > rateSpawn)
            {
                currentRateSpawn = 0;
                Spawn();
            }
        } 
    }

    void Spawn()
    {
        GameObject go = null;

        int y = Random.Range(0, ObstaclePrefabList.Length);

        int x = Random.Range(0, 2);

        // With no break, the highest inactive slot wins.
        for (int i = 0; i < maxSpawnObstacle; i++)
        {
            if (!Obstacle[i].activeSelf)
            {
                go = Obstacle[i];
            }
        }
        if (go != null)
        {
            go.transform.position = new Vector3(transform.position.x, Random.Range(randomPositionMin, randomPositionMax), transform.position.z);
            
            // Up to a score of 200 the interval is 1.3 to 4.2 seconds, up to 600 it is 1.1 to 3.8,
            // and above 600 it is 0.8 to 3.3. For example, a score of 450 draws from the normal
            // range.
            if (gameController.Score <= 200f)
            {
                rateSpawn = Random.Range(1.3f, 4.2f);
                print("rateSpawn easy");
            }
            else if (gameController.Score <= 600f)
            {
                rateSpawn = Random.Range(1.1f, 3.8f);
                print("rateSpawn normal");
            }
            else if (gameController.Score > 600f)
            {
                rateSpawn = Random.Range(0.8f, 3.3f);
                print("rateSpawn hard");
            }

            go.SetActive(true);
        }
    }

	void SpawnWarning()
	{
		// A warning that is still active from earlier is left where it is rather than moved.
		if (!tempObstacleWarning.activeSelf) 
		{
			tempObstacleWarning.transform.position = new Vector3(transform.position.x, Random.Range(randomPositionMin, randomPositionMax), transform.position.z);
			
			tempObstacleWarning.SetActive(true);
		}
	}
}
