/*
 * Activates Google Play Games at Start. showLeaderBoardNow needs a signed-in user; otherwise it
 * calls LoginGameService with true, whose success callback calls showLeaderBoardNow again to send
 * the saved Score and open the leaderboard.
 */
using UnityEngine;

public class Services : MonoBehaviour
{
	private string leaderboard = "YOUR_LEADERBOARD_ID";
	
	// Use this for initialization
	void Awake ()
	{
		
	}
	void Start ()
	{
		GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
		GooglePlayGames.PlayGamesPlatform.Activate ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	void LoginGameService (bool isShowLeaderboard)
	{
		Social.localUser.Authenticate ((bool success) => {
			
			if (success) {
				if (isShowLeaderboard)
					showLeaderBoardNow ();
				Debug.Log ("You've successfully logged in");
				
			} else {
				Debug.Log ("Login failed for some reason");
			}
		});
	}

	public void sendScoreToLeaderBoard (int scoreInGame)
	{
		// Scores are sent only when signed in, and the result of the report is ignored.
		if (Social.localUser.authenticated) {
			Social.ReportScore (scoreInGame, leaderboard, (bool success) => {
			});
			
		}
		
	}
	
	public void showLeaderBoardNow ()
	{
		if (Social.localUser.authenticated) {
			sendScoreToLeaderBoard (PlayerPrefs.GetInt ("Score"));
			((GooglePlayGames.PlayGamesPlatform)Social.Active).ShowLeaderboardUI (leaderboard);
		} else {
			LoginGameService (true);
		}
	}
}
