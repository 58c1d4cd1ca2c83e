using UnityEngine;

/// <summary>
/// Pause button pinned one unit in from the top-right corner of the camera view.
/// </summary>
public class Pause : MonoBehaviour {

	public Sprite defaultPauseImage;
	public Sprite touchDownPauseImage;
	public Sprite defaultResumeImage;
	public Sprite touchDownResumeImage;
	private bool isPause;
	float currentTimeToRePlay=0f;
	private float topBorder;
	private float rightBorder;
	// Use this for initialization
	void Start () {
		isPause=false;
		rightBorder=Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, 0, 0)).x;
		topBorder = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0)).y;
		transform.position=new Vector3(rightBorder-1, topBorder-1, transform.position.z);
	}
	
	// Update is called once per frame
	void Update () {
		// Input is ignored for the first second so the tap that opened the scene does not also
		// press this.
		currentTimeToRePlay+=Time.deltaTime;
		//When touch begin ON Components. Make the setting of system
		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && currentTimeToRePlay>1f) || (Input.GetMouseButtonDown(0) && currentTimeToRePlay>1f) )
		{
			// Lay vi tri cham hay click hay lay 100 ,la goc casce
			Ray ray=Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if(GetComponent<Collider>().Raycast(ray, out hit, 100f))
			{
				// Pausing happens on press, resuming only on release over the button, so a press
				// while paused only changes the sprite.
				if(isPause==false)
				{
					gameObject.GetComponent<SpriteRenderer>().sprite=touchDownPauseImage;
					TogglePauseGame();
				}else{
					gameObject.GetComponent<SpriteRenderer>().sprite=touchDownResumeImage;
				}
				SoundController.PlaySound(soundsGame.touch);
			}
			
		}
		//Khi ket thuc touch hay cham vao man hinh
		if((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Ended && currentTimeToRePlay>1f) || (Input.GetMouseButtonUp(0) && currentTimeToRePlay>1f))
		{
			Ray ray=Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if(GetComponent<Collider>().Raycast(ray, out hit, 100f))
			{
				if(isPause==false)
				{
					gameObject.GetComponent<SpriteRenderer>().sprite=defaultResumeImage;
					isPause=true;
				}else{
					gameObject.GetComponent<SpriteRenderer>().sprite=defaultPauseImage;
					isPause=false;
					TogglePauseGame();
				}				
			}else
			{
				// Release off the button restores the sprite matching the current state without
				// toggling; a pause made by the press still counts as paused.
				isPause=(Time.timeScale==0);
				if(isPause==true)
				{
					gameObject.GetComponent<SpriteRenderer>().sprite=defaultResumeImage;
				}else{
					gameObject.GetComponent<SpriteRenderer>().sprite=defaultPauseImage;}
			}
		}
	}
	//Toggle
	void TogglePauseGame()
	{
		// Only exact 0 and 1 toggle; any other timeScale is left untouched.
		if(Time.timeScale == 0)
		{
			Time.timeScale=1;
		}else
		if(Time.timeScale == 1)
		{
			Time.timeScale=0;
		}
	}
}
