/*
 * Turns this sprite button into a mute toggle for all game audio. A press over its collider swaps
 * in a pressed sprite, plays the touch sound and blocks tutorial taps. A release over it flips
 * isOff and the global AudioListener volume, while a release elsewhere only restores the sprite
 * for the current state. It depends on a TutorialBehavior found at Start.
 */
using UnityEngine;

public class SoundOnOff : MonoBehaviour 
{
	private TutorialBehavior tutorialBehavior;

	/// <summary>
	/// This value only ever grows, so the "&gt; 1" checks ignore presses for the first second after
	/// the component starts and accept them from then on.
	/// </summary>
	float currentTimeToRePlay;
	public Sprite defaultImage1,
		touchDownImage1,
        defaultImage2,
        touchDownImage2;

	/// <summary>
	/// false pairs with sound on and the ...1 sprites; true pairs with muted and the ...2 sprites.
	/// </summary>
	bool isOff;

	void Start ()
    {
		tutorialBehavior = FindObjectOfType (typeof(TutorialBehavior)) as TutorialBehavior;
		isOff = false;
	}

	void Update ()
    {
		currentTimeToRePlay += Time.deltaTime;
		// Re-enables tutorial taps once every finger is lifted, undoing the block set while this
		// button is pressed.
		if(Input.touchCount == 0)
        {
			tutorialBehavior.canTouch = true;
		}
		if(
			(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && currentTimeToRePlay >1)
			|| (Input.GetMouseButtonDown(0) && currentTimeToRePlay > 1))
        {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hitInfo;
			if (GetComponent<Collider> ().Raycast (ray, out hitInfo, 100f))
            {
				if (!isOff)
                {
					gameObject.GetComponent<SpriteRenderer> ().sprite = touchDownImage1;
				}
                else
                {
					gameObject.GetComponent<SpriteRenderer>().sprite = touchDownImage2;	
				}
				tutorialBehavior.canTouch = false;
				tutorialBehavior.countTimeCanTouch = 0;
				SoundController.PlaySound(soundsGame.touch);			
			}
		}
		if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && currentTimeToRePlay >1)
			|| (Input.GetMouseButtonUp(0) && currentTimeToRePlay > 1))
        {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hitInfo;
			if (GetComponent<Collider> ().Raycast (ray, out hitInfo, 100f))
            {
				tutorialBehavior.countTimeCanTouch = 0;
				if(!isOff)
                {
					gameObject.GetComponent<SpriteRenderer> ().sprite = defaultImage2;
					isOff = true;
					ToggleSoundGame ();
				}
                else
                {
					gameObject.GetComponent<SpriteRenderer> ().sprite = defaultImage1;
					isOff = false;
					ToggleSoundGame ();
				}
			}
            else
            {
				if(!isOff)
                {
					gameObject.GetComponent<SpriteRenderer>().sprite = defaultImage1;	
				}
                else
                {
					gameObject.GetComponent<SpriteRenderer>().sprite = defaultImage2;	
				}
			}
		}
	}

	void ToggleSoundGame()
    {
		// Any nonzero volume becomes 0 and 0 becomes 1, so a partial volume such as 0.5 is muted
		// and then comes back at full volume.
		if(AudioListener.volume != 0)
        {
			AudioListener.volume = 0;
		}
        else if (AudioListener.volume == 0)
        {
			AudioListener.volume = 1;		
		}
	}
}
