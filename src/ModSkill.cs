using UnityEngine;

/// <summary>
/// Moves only after TimeDelay has passed, so a group of mods can start one after another.
/// </summary>
public class ModSkill : MonoBehaviour {
	
	public float Speed=-5;
	//moc delay tren setup
	public float TimeDelay=0.15f;
	
	float countTimeDelay=0;
	GameController gameController;
	PlayerBehaviour playerBehaviour;
	bool canMove=false;
	// Use this for initialization
	void Start () {
		gameController = FindObjectOfType(typeof(GameController)) as GameController;
		playerBehaviour = FindObjectOfType(typeof(PlayerBehaviour)) as PlayerBehaviour;
	}
	
	// Update is called once per frame
	void Update () {
		//Delay the group of mods
		countTimeDelay=countTimeDelay+Time.deltaTime;
		if(countTimeDelay>TimeDelay)
		{
			canMove=true;
		}
		
		if(canMove){
		transform.position += new Vector3(Speed, 0, 0) * Time.deltaTime;
		}
		// Not pooled: it is destroyed once past x = -16.
		if(transform.position.x< -16 )
		{
			Destroy(gameObject);
		}
	}
}
