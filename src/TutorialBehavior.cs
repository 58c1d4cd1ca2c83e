/*
 * Starts the game from the tutorial screen on a tap, but only when GameController allows play,
 * canTouch is set and time has run at normal speed for over half a second. The start is delayed by
 * 0.2 s and the wait is checked again then.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla;
using Soomla.Store;

public class TutorialBehavior : MonoBehaviour
{
    private GameController gameController;
    public bool canTouch;
    public float countTimeCanTouch;

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
        // While the time scale is not 1, the wait restarts, so the half second counts from when
        // normal speed returns.
        if(Time.timeScale != 1.0f)
        {
            countTimeCanTouch=0;
            return;
        }
        countTimeCanTouch +=Time.deltaTime;
        if (Input.GetMouseButtonDown(0) && gameController.CanPlay() && canTouch && countTimeCanTouch>0.5f)
        {
            // Each qualifying click schedules its own call, so rapid clicks can queue several
            // StartGame calls.
            Invoke("StartGame",0.2f);
        }
    }

    private void StartGame()
    {
        // If the time scale changed during the delay, the counter was reset and this start is
        // dropped.
        if(countTimeCanTouch < 0.5f)
        {
            return;
        }
        gameController.StartGame();
    }
}
