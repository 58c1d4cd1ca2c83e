/*
 * Makes the monster react to taps: each click plays its hurt animation, shakes the camera and has
 * a small chance of spawning a food object at a random position. A short cooldown limits accepted
 * clicks to at most one every 0.1 seconds. The Animator and CameraController are looked up once in
 * Start.
 */
using UnityEngine;

public class StupidTrex : MonoBehaviour {
	protected Animator dieuKhienAnimation;
	private CameraController cameraController;
	private float countTimeCanTouch;
    public GameObject FoodObject;
	// Use this for initialization
	void Start () {
		dieuKhienAnimation = gameObject.GetComponent<Animator>();
		cameraController = FindObjectOfType(typeof(CameraController)) as CameraController;
	}
	
	// Update is called once per frame
	void Update () {
		// Cooldown timer; each accepted click resets it, so clicks closer together than 0.1 s are
		// ignored.
		countTimeCanTouch += Time.deltaTime;
		if (Input.GetMouseButtonDown(0) && countTimeCanTouch > 0.1f)
        {
			countTimeCanTouch=0;
            Attack();
        }
	}

	private void Attack()
	{
		dieuKhienAnimation.SetTrigger("isHurt");
		cameraController.Shake(0.01f,0.001f);
        float RandomDrop;
        // The int overload of Random.Range returns 0 to 99, so values 0 to 4 drop food, a 5 in 100
        // chance.
        RandomDrop = Random.Range(0, 100);
        if (RandomDrop <= 4)
        {
            // Spawns with x in -5..5, y in -1..1 and z in -2..-1, with no rotation.
            Instantiate(FoodObject, new Vector3(Random.Range(-5f, 5f), Random.Range(-1f, 1f), Random.Range(-1f, -2f)), Quaternion.Euler(0,0,0));
            print("Attack Monster : Drop =true");
        }
        else if (RandomDrop >4)
        {
            print("Attack Monster : Drop =false");
        }
        

	}
}
