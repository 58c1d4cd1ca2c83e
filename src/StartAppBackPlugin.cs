using UnityEngine;

/// <summary>
/// Shows the StartApp exit ad on back and quits the app when the plugin does not take the back
/// press.
/// </summary>
public class StartAppBackPlugin : MonoBehaviour
{
        // Use this for initialization
        void Start()
        {
                // Loaded in Start so an ad is ready by the time back is pressed.
                StartApp.StartAppWrapper.loadAd();
        }

        // Update is called once per frame
        void Update()
        {
                if (Input.GetKeyUp(KeyCode.Escape))
                {
                        //Promp the user if he wants to exit, if positive, call the exit() method to close the app.
                        if (!StartApp.StartAppWrapper.onBackPressed(this.gameObject.name))
                        {
                                exit();
                        }
                }
        }
        private void exit()
        {
                Application.Quit();
        }
}
