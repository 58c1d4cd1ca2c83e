/*
 * Defines a behaviour whose Start and Update are both empty.
 */
using UnityEngine;

public class SplashAds : MonoBehaviour
{
	void Start ()
	{
		
	}

	void Update ()
	{

	}
}
