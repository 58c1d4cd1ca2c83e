/*
 * Calls bosses in turn as the score climbs: each time the score reaches the next multiple of 80
 * during play, it activates the next boss in BossList, calls it, and wraps to the first boss after
 * the last.
 */
using UnityEngine;

public class BossManager : MonoBehaviour
{
    public GameObject[] BossList;
    GameController gameController;
    PlayerBehaviour playerBehaviour;

    int targetBoss;
    int n = 1;
    public bool canCallBoss = true;
    // Use this for initialization
    void Start()
    {
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
        playerBehaviour = FindObjectOfType(typeof(PlayerBehaviour)) as PlayerBehaviour;
        targetBoss = 0;
        print(BossList.Length);
    }

    // Update is called once per frame
    void Update()
    {
        // Leaving the play state resets the threshold, so the next run starts again at 80.
        if (gameController.GetCurrentState() != GameStates.INGAME)
        {
            n = 1;
            return;
        }
        if (playerBehaviour.isDead)
        {
            return;
        }
        // With n = 1 the first boss comes at score 80, the next at 160, then 240; one boss is
        // called per frame at most, since n rises by one each time.
        if (gameController.Score >= 80 * n)
        {
            n++;
            BossList[targetBoss].SetActive(true);
            BossList[targetBoss].GetComponent<Boss>().CallBoss();
            targetBoss++;
            if (targetBoss >= BossList.Length)
            {
                targetBoss = 0;
            }
            print("CallBoss");
        }
    }
}
