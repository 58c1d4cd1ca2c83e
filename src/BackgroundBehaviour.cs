/*
 * Scrolls a background object sideways by Speed each frame and jumps it ahead by twice width when
 * it passes the edge, so it keeps reappearing on the far side. In Start, Speed can be copied from
 * the game controller's global speed, and a random sprite from sprites is picked at start and
 * again on each wrap. Scrolling stops on game over or player death unless isMoveFowardWhenDie is
 * set, in which case the object runs the other way at five times the speed.
 */
using UnityEngine;

public class BackgroundBehaviour : MonoBehaviour {

    Vector3 backPos;
    public float width = 14.22f;

    public float height;
    float X, Y;
    public float Speed;

    GameController gameController;
    public bool isGlobalSpeed;
    public bool isMoveFowardWhenDie;

    public Sprite[] sprites;
    PlayerBehaviour playerBehaviour;

    float startSpeed;

    Vector3 startPosition;

	// Use this for initialization
	void Start () {
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
        playerBehaviour = FindObjectOfType(typeof(PlayerBehaviour)) as PlayerBehaviour;
        startPosition = transform.position;

        if (isGlobalSpeed) 
        {
            // Read once at Start, so later changes to GlobalSpeed do not reach this object.
            this.Speed = gameController.GlobalSpeed;
            print(gameController.GlobalSpeed);
        }
        startSpeed = this.Speed;

        // An empty sprites array keeps whatever sprite the renderer already has.
        if (sprites.Length>0)
        {
            gameObject.GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, sprites.Length)];
            
        }

       
	}
	
	// Update is called once per frame
	void Update () {
  

        //if die not move
        if (gameController.GetCurrentState() == GameStates.GAMEOVER && !isMoveFowardWhenDie) 
        {
            return;
        }
        // Both the game-over state and a dead player freeze the object, but only when
        // isMoveFowardWhenDie is off.
        if (playerBehaviour.isDead && !isMoveFowardWhenDie )
        {
            return;
        }
        //MOVE BackGround
        if (!playerBehaviour.isDead)
        {
            this.transform.position = this.transform.position + new Vector3(Speed, 0, 0) * Time.deltaTime;
            // This wrap is reached only while Speed is negative. With width 14.22, an object at x
            // = -14.25 moves to 14.19, and its y rises by twice height.
            if (this.transform.position.x < -width)
            {
                if (sprites.Length > 0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, sprites.Length)];
                }
                backPos = gameObject.transform.position;
                X = backPos.x + width * 2;
                Y = backPos.y + height * 2;
                gameObject.transform.position = new Vector3(X, Y, gameObject.transform.position.z);
            }
        }
        else
        {
            // Dead-player branch: moves opposite to normal scrolling at five times the speed and
            // wraps back by two widths once x passes +width.
            this.transform.position = this.transform.position + new Vector3(-Speed * 5, 0, 0) * Time.deltaTime;
            if (this.transform.position.x > width)
            {
                if (sprites.Length>0)
                {
                    gameObject.GetComponent<SpriteRenderer>().sprite = sprites[Random.Range(0, sprites.Length)];
                }
                
                backPos = gameObject.transform.position;
                X = backPos.x - width * 2;
                Y = backPos.y + height * 2;
                gameObject.transform.position = new Vector3(X, Y, gameObject.transform.position.z);
            }
		}

       
	}

    void OnBecameInvisible()
    {
    }

    public void resetPosition()
    {
        // Restores only the position captured in Start; Speed and the sprite are left as they are.
        this.transform.position = startPosition;
    }
}
