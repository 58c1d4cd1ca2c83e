/*
 * Turns this object into a pressable button that, on release over its 3D collider, dispatches the
 * action named in methodNameFromConsole: leaderboard, link, retry, share, level load, the social
 * page or a message box. On press it swaps in touchDownImage, plays the touch sound and blocks
 * tutorial touches; on release it restores the default sprite whether or not the release hit. As
 * in Button, input is ignored while the time scale is not 1 and for the first second of unpaused
 * time.
 */
using UnityEngine;

public class CallMethod : MonoBehaviour
{
    
    /// <summary>
    /// ConsoleCallMethod matches whole strings only, so this must be set to a single case name such
    /// as "Retry"; any other value only logs a message.
    /// </summary>
    public string methodNameFromConsole = "ShowLeaderBoardNow/Link/Retry/Share/LoadLevelNow/Button";
    public string methodLink = "market://details?id=com.dorvevio.herdingducks";
    public string methodShareText = "https://play.google.com/store/apps/details?id=com.dorvevio.herdingducks";
    public string levelName = "Shop";
    TutorialBehavior tutorialBehavior;
    float currentTimeToRePlay;
    Services services;
    GameController gameController;
    public Sprite touchDownImage;
    Sprite defaultTouchImage;

   

    // Use this for initialization
    void Start()
    {
        tutorialBehavior = FindObjectOfType(typeof(TutorialBehavior)) as TutorialBehavior;
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
        services = FindObjectOfType(typeof(Services)) as Services;
        // Saved so the pressed sprite can be swapped back on release.
        defaultTouchImage = gameObject.GetComponent<SpriteRenderer>().sprite;
    }

    // Update is called once per frame
    void Update()
    {
        if(Time.timeScale!=1)
        {
            return;
        }
        currentTimeToRePlay += Time.deltaTime;
        // The tutorial reference is checked first because a scene may have no TutorialBehavior.
        if (Input.touchCount == 0 && tutorialBehavior)
            tutorialBehavior.canTouch = true;
        // Only mouse events are read here; the press only changes visuals and sound, and the
        // action waits for the release.
        if (Input.GetMouseButtonDown(0) && currentTimeToRePlay > 1)
        {

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (GetComponent<Collider>().Raycast(ray, out hit, 100) == true)
            {
                if (touchDownImage)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = touchDownImage;
                }
                if (tutorialBehavior)
                {
                    tutorialBehavior.canTouch = false;
                    tutorialBehavior.countTimeCanTouch = 0;
                }

                SoundController.PlaySound(soundsGame.touch);
            }

        }

        // The default sprite is restored on every release with touchDownImage set, hit or miss, so
        // a drag off the button does not leave it looking pressed.
        if (Input.GetMouseButtonUp(0) && currentTimeToRePlay > 1)
        {


            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (GetComponent<Collider>().Raycast(ray, out hit, 100) == true)
            {
                if (tutorialBehavior)
                {
                    tutorialBehavior.countTimeCanTouch = 0;
                }

                // The field is passed in, so the action is whatever name is set on this object at
                // release time.
                ConsoleCallMethod(methodNameFromConsole);
                if (touchDownImage)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = defaultTouchImage;
                }
            }
            else
            {
                if (touchDownImage)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = defaultTouchImage;
                }
               


            }


        }
    }// end update

    //List method call
    public void ConsoleCallMethod(string methodNameFromConsole)
    {
        // Only "GoToFaceBook" has no hint in the field's default text, but it is dispatched like
        // the others.
        switch (methodNameFromConsole)
        {
            case "ShowLeaderBoardNow":
                ShowLeaderBoardNow();
                break;
            case "Link":
                Link();
                break;
            case "Retry":
                Retry();
                break;
            case "Share":
                Share();
                break;
            case "LoadLevelNow":
                LoadLevelNow();
                break;
            case "GoToFaceBook":
                GoToFaceBook();
                break;
            case "Button":
                ButtonCall();
                break;
        
            default:
                Debug.Log("Console doesn't support that");
                break;


        }

    }// end ConsoleCallMethod

    //Call method here

    void ShowLeaderBoardNow()
    {
        services.showLeaderBoardNow();
    }

    void Link()
    {
        Application.OpenURL(methodLink);
    }

    void Retry()
    { 
        // Analytics calls are skipped when the analytics instance is missing, so the button still
        // works without it.
        if(GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("PressPlayBtn");
        }
        // Retry starts a new run by sending the game controller to the tutorial state.
        gameController.GoToTutorial();
    }

    void Share()
    {
        // Shares methodShareText through the ShareBunch instance before logging the click.
        ShareBunch.GetInstance().ShareText(methodShareText);
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("Share Button click");
        }
    }

    void GoToFaceBook()
    {
        Application.OpenURL("https://www.facebook.com/dorvevio");
        if (GoogleAnalytics.instance)
        {
            GoogleAnalytics.instance.LogScreen("facebook Button click");
        }
    }

    void LoadLevelNow()
    {
        // Loads the scene named by levelName through the legacy Application API.
        Application.LoadLevel(levelName);
    }
    void ButtonCall()
    {
        gameController.MessageBoxShow();
    }
}
