using UnityEngine;

public class CheckGetHP : MonoBehaviour {
    
    PlayerBehaviour playerBehaviour;
    // Use this for initialization
	void Start () {
        playerBehaviour = FindObjectOfType(typeof(PlayerBehaviour)) as PlayerBehaviour;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Player" && !playerBehaviour.isDead)
        {
            // The parent must carry HPHeart. Pickups are ignored once the player is dead.
            transform.parent.gameObject.GetComponent<HPHeart>().GetHP();
        }
    }
}
