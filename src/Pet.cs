using UnityEngine;
using System.Collections;

/// <summary>
/// Idle pet that wanders inside the given limits, only in the scene named "pet".
/// </summary>
public class Pet : MonoBehaviour {
	protected Animator dieuKhienAnimation;
	private float countTimeMoveNewPosition;
	float delayTime;
	float TopLimit=1.3f;
	float RightLimit=8.3f;
	float BottomLimit=0.21f;
	float LeftLimit=-8.3f;
	private bool hasFood;
	// Use this for initialization
	void Start () {
		dieuKhienAnimation=gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName=="pet"){
			countTimeMoveNewPosition+=Time.deltaTime;
			// A new coroutine starts every frame while there is no food, and each one restarts
			// itself after two seconds, so their number keeps growing.
			if(!hasFood){
				StartCoroutine(StartRongChoi());}
		}
			
		
	}
	IEnumerator StartRongChoi()
	{
		AnimWalk();
		// Each step picks a fresh random target and moves only 0.2 units per second toward it, so
		// the motion looks like jitter.
		transform.position=Vector3.MoveTowards(transform.position, new Vector3(Random.Range(LeftLimit, RightLimit), Random.Range(TopLimit, BottomLimit), gameObject.transform.position.z), Time.deltaTime*0.2f);
		
		yield return new WaitForSeconds(1f);
		AnimIdle();
		
		yield return new WaitForSeconds(1f);
		
		StartCoroutine(StartRongChoi());
	}
	void AnimIdle()
	{
		dieuKhienAnimation.SetBool("isIdle", true);
		dieuKhienAnimation.SetBool("isWalk", false);
		dieuKhienAnimation.SetBool("isRun", false);
	}
	void AnimWalk()
	{
		dieuKhienAnimation.SetBool("isIdle", false);
		dieuKhienAnimation.SetBool("isWalk", true);
		dieuKhienAnimation.SetBool("isRun", false);
	}
	void AnimRun()
	{
		dieuKhienAnimation.SetBool("isIdle", false);
		dieuKhienAnimation.SetBool("isWalk", false);
		dieuKhienAnimation.SetBool("isRun", true);
	}
}
