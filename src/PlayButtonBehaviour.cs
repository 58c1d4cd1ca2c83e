using UnityEngine;
/// <summary>
/// Play button: press shows the pressed animation, release over it opens the tutorial.
/// </summary>
public class PlayButtonBehaviour : MonoBehaviour {
	public GameObject target;
	public string message;
	float currentTimeToRePlay=0f;
	GameController gameController;
	protected Animator dieuKhienAnimation;
	
	// Use this for initialization
	void Start () {
		dieuKhienAnimation=gameObject.GetComponent<Animator>();
		gameController=FindObjectOfType(typeof(GameController))as GameController;
	}
	
	// Update is called once per frame
	void Update () {
		// The one-second guard keeps a tap carried over from the last screen from triggering play.
		currentTimeToRePlay+=Time.deltaTime;
		
		//When touch begin ON Components. Make the setting of system
		if( (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began && currentTimeToRePlay>1f) || (Input.GetMouseButtonDown(0) && currentTimeToRePlay>1f) )
		{
			// Lay vi tri cham hay click hay lay 100 ,la goc casce
			Ray ray=Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if(GetComponent<Collider>().Raycast(ray, out hit, 100f))
			{
				
				dieuKhienAnimation.SetBool("isNormal", false);
				dieuKhienAnimation.SetBool("isPressed", true);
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
				if (GoogleAnalytics.instance){
					GoogleAnalytics.instance.LogScreen("PressPlayBtn");
				}
				gameController.GoToTutorial();
				
			}
			else
			{
				// Releasing off the button cancels the press and restores the normal animation.
				dieuKhienAnimation.SetBool("isNormal", true);
				dieuKhienAnimation.SetBool("isPressed", false);
			}
		}
	}

	
}
