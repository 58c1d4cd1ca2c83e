/*
 * Runs once at launch. It logs the screen to Google Analytics when an instance exists, shows the
 * StartApp splash, registers with OneSignal using a handler that does nothing, and seeds several
 * PlayerPrefs values. After more than half a second it loads the scene named "game".
 */
using UnityEngine;
using StartApp;
using System.Collections.Generic;

public class Splash : MonoBehaviour 
{
	float countTimeToStart;

	void Start()
	{
		if (GoogleAnalytics.instance) 
		{
			GoogleAnalytics.instance.LogScreen ("Splash Screen");
		}

		StartAppWrapper.showSplash();

		OneSignal.Init ("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER", HandleNotification);

        PlayerPrefs.SetString("URL_GAME", "market://details?id=com.dorvevio.na");
		PlayerPrefs.SetString("URL_FACEBOOK","https://www.facebook.com/dorvevio");
		PlayerPrefs.SetString("URL_MYADS", "market://details?id=com.dorvevio.dkxx");
		PlayerPrefs.SetString("URL_MYADS2", "market://details?id=com.dorvevio.na2");

		// These flags are seeded only when absent, so values saved on an earlier launch survive.
		if(!PlayerPrefs.HasKey("URL_MYADS2_GOT"))
		{
			PlayerPrefs.SetInt("URL_MYADS2_GOT", 0);
		}

		if(!PlayerPrefs.HasKey("RATED"))
		{
			PlayerPrefs.SetInt("RATED",0);
		}
	}

	private static void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
    {

	}

	void Update()
	{
		countTimeToStart+=Time.deltaTime;
		if(countTimeToStart>.5f)
		{
			Application.LoadLevel("game");
		}
	}
}
