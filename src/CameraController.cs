/*
 * Drives the camera's shake, background colour and orthographic zoom. Shake sets an intensity that
 * Update uses to jitter the camera around its start pose and lowers by a fixed step each frame.
 * ColorTransition fades the background between entries of colorList, holds each colour for ten
 * seconds and then starts itself again. In the "pet" scene the fade starts at Awake; in the "game"
 * scene Update starts it on entering play and stops it on leaving. Zoom sets a target size that
 * Update approaches at 3 units per second when growing and 1 when shrinking.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CameraController : MonoBehaviour
{


    //auto ChangeColorCamera background
    public List<Color> colorList = new List<Color>();
    [Range(0, 50)]
    public float transitionTime = 0.5f;
    public bool randomColor;
	
	Vector3 originPosition;
	Quaternion originRotation;
	float shake_decay;
	float shake_intensity;
    int colorIndex;
    int nextColorIndex;
    bool canChangeColor;
    GameController gameController;
    public bool isRunning;
    public bool canChangeBackgroundColor;
    Vector3 CharacterPosition;
    public float ZoomTarget = 5f;

    
	
	/// <summary>
	/// Awake runs before Start, so in the "pet" scene the colour cycle starts before gameController
	/// is found; the cycle itself does not use it.
	/// </summary>
	void Awake() 
	{
        if (Application.loadedLevelName == "pet")
        {
            canChangeColor = true;
            // Two or more colours are needed; with one, the loop that picks a different random
            // colour could never end.
            if (colorList.Count > 1)
            {
                StartCoroutine(ColorTransition());
                print("run this !!!!!!!!!!!!!!!");
            }
            else
            {
                Debug.LogWarning("Not enough colors in list.", this);
            }
        }
	}
    
	void Start() 
	{
		originPosition = transform.position;
		originRotation = transform.rotation;
		shake_intensity = 0;
        gameController = FindObjectOfType(typeof(GameController)) as GameController;
        CharacterPosition = transform.position;

	}

	/// <summary>
	/// Besides shake and colour, each frame moves the main camera's orthographic size toward
	/// ZoomTarget, for example from 5 to 8 in one second but from 8 to 5 in three.
	/// </summary>
	void Update() 
	{
		// Shake
		if (shake_intensity > 0)
		{
			// Shake offsets are applied to the pose saved in Start, so any other movement of the
			// camera is overwritten every frame.
			transform.position = originPosition + Random.insideUnitSphere * shake_intensity;
			transform.rotation = new Quaternion(
				originRotation.x + Random.Range (-shake_intensity, shake_intensity) * .2f, 
				originRotation.y + Random.Range (-shake_intensity, shake_intensity) * .2f, 
				originRotation.z + Random.Range (-shake_intensity, shake_intensity) * .2f,
				originRotation.w + Random.Range (-shake_intensity, shake_intensity) * .2f);
			// Linear decay: Shake(0.01f, 0.0005f) lasts 20 frames and Shake(0.02f, 0.0001f) lasts
			// 200, after which the else branch snaps the camera back.
			shake_intensity -= shake_decay;
		}
		else
		{
			transform.position = originPosition;
            transform.rotation = originRotation;
		}
        //changcolor
        
        if (Application.loadedLevelName == "game" && canChangeBackgroundColor)
        {
            if (gameController.GetCurrentState() == GameStates.INGAME)
            {
                canChangeColor = true;
            }
            else
            {
                canChangeColor = false;
            }

            // isRunning keeps one colour chain alive at a time; it is set here and cleared only
            // below.
            if (canChangeColor && !isRunning)
            {
                if (colorList.Count > 1)
                {
                    StartCoroutine(ColorTransition());
                    isRunning = true;
                }
                else
                {
                    Debug.LogWarning("Not enough colors in list.", this);
                }
            }
            else if (!canChangeColor && isRunning)
            {
                // Stops every coroutine on this component; ColorTransition is the only one started
                // here.
                StopAllCoroutines();
                isRunning = false;
            }

            // While in the tutorial this block runs every frame and chooses a colour from index 0
            // and the current colorIndex.
            if (gameController.GetCurrentState() == GameStates.TUTORIAL && colorList.Count > 1)
            {
                nextColorIndex = 0;
                float delta = 0f;

                if (randomColor)
                {
                    while (nextColorIndex == colorIndex)
                    {
                        nextColorIndex = Random.Range(0, colorList.Count);
                    }
                }
                else
                {
                    nextColorIndex++;
                    if (nextColorIndex >= colorList.Count)
                    {
                        nextColorIndex = 0;
                    }
                }

                while (delta < 1f && Time.deltaTime > 0f)
                {
                    delta += Time.deltaTime / transitionTime;
                    GetComponent<Camera>().backgroundColor = Color.Lerp(colorList[colorIndex], colorList[nextColorIndex], delta);
                }

                // The block ends on the chosen colour, and colorIndex is left unchanged.
                GetComponent<Camera>().backgroundColor = colorList[nextColorIndex];
            }
        }
        //Zoom


        if (ZoomTarget > Camera.main.orthographicSize)
        {
            //zoom out
            Camera.main.orthographicSize = Mathf.MoveTowards(Camera.main.orthographicSize, ZoomTarget, 3.0f * Time.deltaTime);
        }
        else
        {
            //zoom in
            Camera.main.orthographicSize = Mathf.MoveTowards(Camera.main.orthographicSize, ZoomTarget, 1.0f * Time.deltaTime);

        }



       

	} // Update end

    // Start shake call here

	public void Shake(float shakeIntensity = .07f, float shakeDecay = .01f)
	{
		// Calling again during a shake restarts it with the new values instead of adding to it.
		shake_intensity = shakeIntensity;
		shake_decay = shakeDecay;
	}

    public void Zoom(float ZoomSize)
    {
        // Only the target is stored; Update does the gradual move toward it.
        ZoomTarget = ZoomSize;
    }




    /// <summary>
    /// One step of the colour chain: fade from colorIndex to nextColorIndex over transitionTime
    /// seconds, hold for 10 seconds, advance the indexes, then start a fresh copy of itself.
    /// </summary>
    IEnumerator ColorTransition()
    {
        float delta = 0f;

        while (delta < 1f)
        {
            // With transitionTime 0.5 at 60 frames per second each frame adds about 0.033, so the
            // fade takes about 30 frames; the final assignment below removes any overshoot past 1.
            delta += Time.deltaTime / transitionTime;
            GetComponent<Camera>().backgroundColor = Color.Lerp(colorList[colorIndex], colorList[nextColorIndex], delta);
            yield return new WaitForEndOfFrame();
            // Checked after every frame so a stop request ends the fade promptly.
            if (!canChangeColor) yield break;
        }

        GetComponent<Camera>().backgroundColor = colorList[nextColorIndex];

        yield return new WaitForSeconds(10f);
        // Advanced only after the hold, so a chain stopped during the hold resumes from the same
        // pair of colours.
        colorIndex = nextColorIndex;

        if (randomColor)
        {
            // Re-rolls until the pick differs from the colour just shown, so a colour never
            // repeats twice in a row.
            while (nextColorIndex == colorIndex)
            {
                nextColorIndex = Random.Range(0, colorList.Count);
            }
        }
        else
        {
            // In order mode the index wraps: with three colours it runs 0, 1, 2, 0.
            nextColorIndex++;
            if (nextColorIndex >= colorList.Count)
            {
                nextColorIndex = 0;
            }
        }

        // A chain stopped during the hold does not restart itself here.
        if (!canChangeColor) yield break;
        StartCoroutine(ColorTransition());
    }

    
}
