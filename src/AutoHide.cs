/*
 * Each frame, keeps this UI element at its saved anchored position during the tutorial and
 * otherwise pins its anchored y to 180, leaving x unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoHide : MonoBehaviour {
    GameController gameController;

    Vector2 startPosition;
    // Use this for initialization
	void Start () {
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
        // Captured once, so the tutorial position can be restored after the element has been moved
        // to y = 180.
        startPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
	}
	
	// Update is called once per frame
	void Update () {
        if(gameController.GetCurrentState()==GameStates.TUTORIAL)
        {
            gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(startPosition.x, startPosition.y);
            return;
        }
        gameObject.GetComponent<RectTransform>().anchoredPosition = new Vector2(gameObject.GetComponent<RectTransform>().anchoredPosition.x, 180f);
	}
}
