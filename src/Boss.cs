/*
 * Runs one boss encounter: an outside caller activates the object and calls CallBoss, which slides
 * the boss in over four seconds, plays its intro and only then enables its collider. While alive
 * it teleports every five seconds and fires a skill, its health bar eases toward HP/100, and hits
 * tagged "Kame" lower HP. At zero HP it spawns effects and hearts, turns its "Part" children into
 * loose physics bodies, drifts with the global speed and, once past x = -12, resets itself.
 * ResetBoss restores every part, sets HP to 100, tells the BossManager a new boss may be called
 * and deactivates the object.
 */
using UnityEngine;
using System.Collections;

public class Boss : MonoBehaviour
{
    GameController gameController;
    BossManager bossManager;
    protected Animator dieuKhienAnimation;

    PlayerBehaviour playerBehaviour;
    CameraController cameraController;

    /// <summary>
    /// Starts at 100 on each reset; the health bar's y scale is HP/100, so 100 is a full bar.
    /// </summary>
    float HP;

    Vector3 bossPosition;
    Vector3 bossHidePosition;
    bool isDoneHoatCanh;
    float countTimeMove = 0;
    float countTimeActiveDelay = 0;

    public GameObject HPHeartBig;
    public GameObject BossMoveEffect;
    public GameObject BossSkill;
    public GameObject BoomEffect;
    public GameObject HurtEffect;
    public GameObject HPObject;
    public GameObject HPBossDisplay;

    int n = 1;
    bool isDead;
    float Speed;

    /// <summary>
    /// Filled only for children tagged "Part", in child order; ResetBoss walks the same children in
    /// the same order, so the indexes line up as long as the hierarchy is unchanged.
    /// </summary>
    private Vector3[] Part_OriginalPosition;
    private Quaternion[] Part_OriginalRotation;
    bool canCallBoss = true;

    // Use this for initialization
    void Start()
    {
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
        bossManager = FindObjectOfType(typeof(BossManager)) as BossManager;
        playerBehaviour = FindObjectOfType(typeof(PlayerBehaviour)) as PlayerBehaviour;
        cameraController = FindObjectOfType(typeof(CameraController)) as CameraController;
        dieuKhienAnimation = GetComponent<Animator>();

        // The spot the boss slides to in StartBoss and around which it reappears after each move;
        // bossHidePosition parks it off-screen while it is moving.
        bossPosition = new Vector3(6.43f, -0.6f, transform.position.z);
        bossHidePosition = new Vector3(20, 20, bossPosition.z);
        //Save reset position
        Part_OriginalPosition = new Vector3[transform.Find("Group").childCount];
        Part_OriginalRotation = new Quaternion[transform.Find("Group").childCount];
        int nCount = 0;
        foreach (Transform child in transform.Find("Group"))
        {
            if (child.tag == "Part")
            {
                Part_OriginalPosition[nCount] = child.transform.localPosition;
                Part_OriginalRotation[nCount] = child.transform.localRotation;
                nCount++;
            }
        }

        n = 1;
        // Start ends by resetting, which deactivates the object until the manager calls it.
        ResetBoss();
        Speed = gameController.GlobalSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        if (gameController.GetCurrentState() == GameStates.TUTORIAL)
        {
            
            // In the tutorial the boss is reset every frame; the reset deactivates the object, so
            // this Update stops running.
            ResetBoss();
        }
            

        if (gameController.GetCurrentState() != GameStates.INGAME)
        {
            n = 1;
            return;
        }
        // Timers and attacks pause while the player is dead.
        if (playerBehaviour.isDead) 
        {
            return;
        }

        countTimeActiveDelay += Time.deltaTime;

        countTimeMove += Time.deltaTime;

        // A defeated boss drifts with the global speed and its bar is forced to zero until the
        // off-screen check below resets it.
        if(isDead)
        {
            transform.position = transform.position + new Vector3(Speed, 0, 0) * Time.deltaTime;
            HPObject.transform.localScale = new Vector3(HPObject.transform.localScale.x, 0, HPObject.transform.localScale.z);
        }

        if (isDoneHoatCanh && !isDead)
        {

            // Teleports at most once per five seconds, only after the intro has finished and while
            // HP is above zero.
            if (countTimeMove > 5f && HP > 0)
            {
                countTimeMove = 0;
                BossMove();
            }
            // Eases the bar toward HP/100 at 0.7 scale units per second; after a 17-point hit the
            // target drops from 1.0 to 0.83, reached in about a quarter second.
            HPObject.transform.localScale = Vector3.MoveTowards(HPObject.transform.localScale, new Vector3(HPObject.transform.localScale.x, HP/100, HPObject.transform.localScale.z), Time.deltaTime*0.7f);

            // Death runs once, because setting isDead below keeps this block from being entered
            // again.
            if (HP <= 0)
            {
                dieuKhienAnimation.SetBool("isNormal", false);
                dieuKhienAnimation.SetBool("isDie", true);

                Instantiate(BoomEffect, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.localRotation);

                Instantiate(HPHeartBig, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.localRotation);
                Instantiate(HPHeartBig, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.localRotation);

                foreach (Transform child in transform.Find("Group"))
                {
                    if (child.tag == "Part")
                    {
                        // Freeing rotation and turning off kinematic mode lets each part fall and
                        // tumble; the random push sends it up and to the right, and the layer
                        // change takes it out of the Default layer until ResetBoss puts it back.
                        child.gameObject.GetComponent<Rigidbody2D>().fixedAngle = false;
                        child.gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
                        child.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector3(Random.Range(100f, 200f), Random.Range(100f, 200f), 0));
                        child.gameObject.layer = LayerMask.NameToLayer("layer2");

                    }
                }

                cameraController.Shake(0.01f, 0.0005f);

                isDead = true;
            }

        }

        // A boss drifting off to the left is reset here; ResetBoss places it at x = -12 exactly,
        // which does not meet this test again.
        if (transform.position.x < -12)
        {
            ResetBoss();
        }
    }

    /// <summary>
    /// The object must already be active, since a coroutine cannot start on an inactive object;
    /// BossManager activates it before calling this.
    /// </summary>
    public void CallBoss()
    {
        HPBossDisplay.SetActive(true);
        StartCoroutine(StartBoss());
    }

    /// <summary>
    /// Leaves the boss hidden, inactive, at full HP and with its collider off, so it takes no hits
    /// until StartBoss finishes.
    /// </summary>
    void ResetBoss()
    {

        int nCount = 0;
        foreach (Transform child in transform.Find("Group"))
        {
            if (child.tag == "Part")
            {
                child.gameObject.GetComponent<Rigidbody2D>().fixedAngle = true;
                child.gameObject.GetComponent<Rigidbody2D>().isKinematic = true;
                child.gameObject.layer = LayerMask.NameToLayer("Default");
                child.transform.localPosition = Part_OriginalPosition[nCount];
                child.transform.localRotation = Part_OriginalRotation[nCount];

                nCount++;
            }
        }


        dieuKhienAnimation.SetBool("isNormal", true);
        dieuKhienAnimation.SetBool("isDie", false);

        HPBossDisplay.SetActive(false);



        transform.position = new Vector3(-12f, 8f, transform.position.z);
        GetComponent<Collider2D>().enabled = false;
        HP = 100;
        isDead = false;

        // Lets the manager know this boss slot is free again.
        bossManager.canCallBoss = true;
        isDoneHoatCanh = false;
       
        countTimeMove = 0;
        countTimeActiveDelay = 0;

        gameObject.SetActive(false);



    }
    /// <summary>
    /// Sequence of a move: effect at the old spot, park off-screen, after 1 second reappear at a
    /// random spot, and 1.5 seconds after that fire the skill.
    /// </summary>
    void BossMove()
    {
        Instantiate(BossMoveEffect, new Vector3(transform.position.x, transform.position.y, BossMoveEffect.transform.position.z), transform.localRotation);


        transform.position = bossHidePosition;


        Invoke("BossMoveToNewPosition", 1.0f);

    }

    void BossMoveToNewPosition()
    {
        // x falls between bossPosition.x - 1.2 and bossPosition.x; the fire animation trigger is
        // set straight away, ahead of the delayed BossFire.
        transform.position = new Vector3(Random.Range(bossPosition.x, bossPosition.x - 1.2f), Random.Range(4.3f, -1.3f), transform.position.z);
        Instantiate(BossMoveEffect, new Vector3(transform.position.x, transform.position.y, BossMoveEffect.transform.position.z), transform.localRotation);

        Invoke("BossFire", 1.5f);
        dieuKhienAnimation.SetTrigger("isFire");

    }
    public void BossFire()
    {
        // The skill spawns half a unit to the left of the boss.
        Instantiate(BossSkill, new Vector3(transform.position.x - 0.5f, transform.position.y, transform.position.z), transform.localRotation);
    }

    /// <summary>
    /// Moves from wherever the boss was reset to bossPosition, advancing 1/4 per second of the
    /// distance, so the slide takes about four seconds regardless of frame rate.
    /// </summary>
    IEnumerator StartBoss()
    {
        Vector3 startPosition = transform.position;
        float timeToDestination = 4;
        float scale = 1.0f / timeToDestination;
        float i = 0;

        cameraController.Shake(0.02f, 0.0001f);

        while (i < 1)
        {
            i += Time.deltaTime * scale;
            transform.position = Vector3.Lerp(startPosition, bossPosition, i);
            yield return null;
        }
        dieuKhienAnimation.SetTrigger("isHoatCanh");
        SoundController.PlaySound(soundsGame.laugh);
        // Waits out the intro animation before the boss can be hit or start its move timer.
        yield return new WaitForSeconds(2.2f);
        isDoneHoatCanh = true;
        GetComponent<Collider2D>().enabled = true;
        yield return null;
    }
	void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Kame" && !isDead)
        {
            dieuKhienAnimation.SetTrigger("isHurt");
            SoundController.PlaySound(soundsGame.modhurt);
            Instantiate(HurtEffect, new Vector3(transform.position.x, transform.position.y, transform.position.z), transform.localRotation);
            // Shots that destroy on contact deal 10 and are removed; others deal 17 and keep
            // going. From 100 HP, ten destroying shots or six others (100 - 102 = -2) bring HP to
            // zero or below, and death is then handled in Update.
            if (collider.gameObject.GetComponent<Kame>().DestroyIfTrigger)
            {
                HP = HP - 10;
                Destroy(collider.gameObject);
            }
            else
            {
                HP = HP - 17;
                if (HP <= 0)
                {
                    print("Boss Chet");
                }
                else
                {
                    print("Boss HP" + HP);
                }
            }
            


        }
    }

}
