/*
 * Treats a tap on this object's 3D collider as a button: on press it plays the touch sound and
 * blocks tutorial touches, and on release over the collider it opens LinkURLtoClick. Input is
 * ignored while the time scale is not 1 and during the first second of unpaused time.
 */
using UnityEngine;

public class Button : MonoBehaviour {
    public string LinkURLtoClick = "market://details?id=com.evnetro.obmevo.superminion";
    TutorialBehavior tutorialBehavior;
    
    public string message;
    // Use this for initialization
    void Start()
    {
        tutorialBehavior = FindObjectOfType(typeof(TutorialBehavior)) as TutorialBehavior;
    }

    /// <summary>
    /// Counts only unpaused time, because Update returns before adding to it whenever
    /// Time.timeScale is not 1.
    /// </summary>
    float currentTimeToRePlay;

    // Update is called once per frame
    void Update()
    {
        if (Time.timeScale != 1)
        {
            return;
        }
        currentTimeToRePlay += Time.deltaTime;
        if (Input.touchCount == 0)
            tutorialBehavior.canTouch = true;
        // Because && binds tighter than ||, this reads as (touch began and more than 1 second
        // passed) or (mouse pressed and more than 1 second passed); the ray is built from
        // Input.mousePosition in both cases.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && currentTimeToRePlay > 1 || Input.GetMouseButtonDown(0) && currentTimeToRePlay > 1)
        {


            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (GetComponent<Collider>().Raycast(ray, out hit, 100) == true)
            {
                SoundController.PlaySound(soundsGame.touch);
                tutorialBehavior.canTouch = false;
                tutorialBehavior.countTimeCanTouch = 0;
            }
            
        }


        // Opening the link happens on release, and only when the release ray still hits this
        // collider.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && currentTimeToRePlay > 1||
            Input.GetMouseButtonUp(0) && currentTimeToRePlay > 1)
        {

            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if (GetComponent<Collider>().Raycast(ray, out hit, 100) == true)
            {
                tutorialBehavior.countTimeCanTouch = 0;
                Application.OpenURL(LinkURLtoClick);
            }
            else
            {

            }


        }

    } // end update

} // end class
