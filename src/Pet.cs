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
	private bool isWandering;
	// Use this for initialization
	void Start () {
		dieuKhienAnimation=gameObject.GetComponent<Animator>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Application.loadedLevelName=="pet"){
			countTimeMoveNewPosition+=Time.deltaTime;
			// One coroutine starts while there is no food, and it restarts itself after two seconds.
			if(!hasFood && !isWandering){
				isWandering=true;
				StartCoroutine(StartRongChoi());}
		}
			
		
	}
	IEnumerator StartRongChoi()
	{
		AnimWalk();
		// Each step picks a fresh random target and walks toward it at 0.2 units per second for
		// one second.
		Vector3 target=new Vector3(Random.Range(LeftLimit, RightLimit), Random.Range(TopLimit, BottomLimit), gameObject.transform.position.z);
		for(float walked=0f; walked<1f; walked+=Time.deltaTime){
			transform.position=Vector3.MoveTowards(transform.position, target, Time.deltaTime*0.2f);
			yield return null;
		}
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
