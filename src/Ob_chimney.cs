/*
 * A destructible chimney placed at a random height. It has 6 HP that Kame hits wear down, and when
 * HP runs out it disables its parent object.
 */
using UnityEngine;

public class Ob_chimney : MonoBehaviour {
	private int HP;
	public GameObject CollisionEffect;
	private GameObject ParentObject;
	protected Animator dieuKhienAnimation;
	// Use this for initialization
	void Start () {
		transform.position=new Vector3(transform.position.x, Random.Range(-0.19f, -4.56f), transform.position.z);
		ParentObject=gameObject.transform.parent.gameObject;
		// The animator and the object that is disabled both belong to the parent.
		dieuKhienAnimation=ParentObject.GetComponent<Animator>();	
	}
	void OnEnable()
	{
		// HP returns to 6 each time the object is enabled.
		HP=6;
	}
	
	// Update is called once per frame
	void Update () {
		// Spawns the effect at the parent, hides the parent and resets HP so a reused chimney
		// starts full.
		if(HP<=0)
		{
			Instantiate(CollisionEffect, new Vector3(ParentObject.transform.position.x, ParentObject.transform.position.y, ParentObject.transform.position.z), transform.localRotation);
			ParentObject.SetActive(false);
			HP=6;
		}
	}
	public void RandomPosition()
	{
		transform.position=new Vector3(transform.position.x, Random.Range(-0.19f, -4.56f), transform.position.z);
	}
	public void DestroyThisChimney()
	{
		HP=0;
	}
	void OnTriggerEnter2D(Collider2D collider)
	{
		if(collider.gameObject.tag=="Coin")
		{
			// A coin that overlaps is pushed 3 units right.
			collider.gameObject.transform.position=new Vector3(collider.gameObject.transform.position.x+3f, collider.gameObject.transform.position.y, collider.gameObject.transform.position.z);
		}
		if(collider.gameObject.tag=="Kame")
		{
			dieuKhienAnimation.SetBool("isNormal", false);
			dieuKhienAnimation.SetBool("isActive", true);
			if(collider.gameObject.GetComponent<Kame>().DestroyIfTrigger){
				HP-=1;
				Destroy(collider.gameObject);
			}else
			//BigKame is being shooting
			{
                // A Kame that is not destroyed on contact removes all 6 HP at once. When HP is
                // used up, that Kame is left to fly on.
                HP -= 6;//Destroy in one colision
				if(HP<=0)
				{
					print("De cho cuc Kame Bu di wa");
				}else{
				Destroy(collider.gameObject);
				}
			}
		}
	}
}
