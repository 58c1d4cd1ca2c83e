/*
 * Drives the menu scenes through the shared test base. Each test loads a scene with Host.Load or
 * StartRun, feeds command strings such as "tap", "down", "up", "wait", "set" and "call" through
 * Do, and then checks the game state, animator values, PlayerPrefs and the lines captured from the
 * console. The tests use fixed waits: 1.1 s after loading "game" before the menu buttons are
 * tapped, 0.6 s between Play and the tutorial tap, and HP 0 followed by 1.2 s to reach GAMEOVER.
 */
using UnityEngine;
using Xunit;

/// <summary>The splash, the menu and game-over buttons, pause, sound and the camera.</summary>
public class MenuTests : GameTest {
	[Fact]
	public void SplashWritesTheLinksKeepsStoredFlagsAndOpensTheGame () {
		// RATED is stored before the splash loads, so the later check shows that the splash keeps
		// an existing value instead of overwriting it.
		PlayerPrefs.SetInt ("RATED", 1);
		Host.Load ("splash");
		Do ("wait 0.1");
		Assert.Contains ("analytics: Splash Screen", Output);
		Assert.Contains ("ad: StartApp splash shown", Output);
		Assert.Equal ("market://details?id=com.dorvevio.na", PlayerPrefs.GetString ("URL_GAME"));
		Assert.Equal ("https://www.facebook.com/dorvevio", PlayerPrefs.GetString ("URL_FACEBOOK"));
		Assert.Equal ("market://details?id=com.dorvevio.dkxx", PlayerPrefs.GetString ("URL_MYADS"));
		Assert.Equal ("market://details?id=com.dorvevio.na2", PlayerPrefs.GetString ("URL_MYADS2"));
		// Only the presence of this key is checked, not its value.
		Assert.True (PlayerPrefs.HasKey ("URL_MYADS2_GOT"));
		Assert.Equal (1, PlayerPrefs.GetInt ("RATED"));
		// After 0.1 s the splash is still the loaded level. A further 0.5 s, 0.6 s in total, is
		// enough for it to switch to the game scene.
		Assert.Equal ("splash", Application.loadedLevelName);
		Do ("wait 0.5");
		Assert.Equal ("game", Application.loadedLevelName);
	}

	[Fact]
	public void PlayReleasedOverItStartsTheTutorialWithTheHeroReset () {
		Host.Load ("game");
		// Score, HP and the player's position are changed first, so the checks after the release
		// show that Play resets each of them: Score to 0, HP to HPMax and the player to y -3.5.
		Do ("wait 1.1", "set GameController Score 5", "set GameController HP 10", "set Player position -4,2,0", "down Play");
		Assert.Equal (true, Anim ("Play", "isPressed"));
		Assert.Contains ("sound: touch", Output);
		// Pressing and releasing over the same button counts as a click. The next test releases
		// elsewhere instead.
		Do ("up Play");
		Assert.Equal (GameStates.TUTORIAL, Game.GetCurrentState ());
		Assert.Contains ("analytics: PressPlayBtn", Output);
		Assert.Equal (0, Game.Score);
		Assert.Equal (Game.HPMax, Game.HP);
		// The player is inactive right after the release and active again 0.1 s later.
		Assert.False (Find ("Player").activeSelf);
		Do ("wait 0.1");
		Assert.True (Find ("Player").activeSelf);
		Assert.Equal (-3.5f, Find ("Player").transform.position.y);
		Assert.NotNull (Find ("activeObject(Clone)"));
	}

	[Fact]
	public void PlayReleasedElsewhereRestoresTheButton () {
		Host.Load ("game");
		// A bare "up" releases away from the button, so the menu stays in MAINMENU and the
		// button's animator returns to isNormal.
		Do ("wait 1.1", "down Play", "up");
		Assert.Equal (true, Anim ("Play", "isNormal"));
		Assert.Equal (false, Anim ("Play", "isPressed"));
		Assert.Equal (GameStates.MAINMENU, Game.GetCurrentState ());
	}

	[Fact]
	public void TutorialTapStartsTheRunUnlessItLandsOnAButton () {
		Host.Load ("game");
		// A tap that lands on SoundOnOff during the tutorial does not count as the tutorial tap,
		// so the state stays TUTORIAL. The bare tap that follows does start the run.
		Do ("wait 1.1", "tap Play", "wait 0.6", "tap SoundOnOff", "wait 0.5");
		Assert.Equal (GameStates.TUTORIAL, Game.GetCurrentState ());
		Do ("tap", "wait 0.3");
		Assert.Equal (GameStates.INGAME, Game.GetCurrentState ());
	}

	[Fact]
	public void GameOverButtonsShareSignInOpenLinksShowTheBoxAndRetry () {
		StartRun ();
		Do ("set GameController Score 42", "set GameController HP 0", "wait 1.2");
		Assert.Equal (GameStates.GAMEOVER, Game.GetCurrentState ());
		// Taps each game-over button once, then checks the share, sign-in, leaderboard and open
		// lines, and that the message box is shown.
		Do ("tap GAMEOVER/Share", "tap GAMEOVER/ShowLeaderBoardNow", "tap GAMEOVER/Link", "tap GAMEOVER/GoToFaceBook", "tap GAMEOVER/Button");
		Assert.Contains ("share: https://play.google.com/store/apps/details?id=com.dorvevio.na", Output);
		Assert.Contains ("sign-in: local player", Output);
		Assert.Contains ("leaderboard YOUR_LEADERBOARD_ID: best 42", Output);
		// The trailing newline keeps this from matching a longer link that begins with the same
		// text.
		Assert.Contains ("open: market://details?id=com.dorvevio.na\n", Output);
		Assert.Contains ("open: https://www.facebook.com/dorvevio", Output);
		Assert.True (Find ("MessageBox").activeSelf);
		// Changing methodLink and methodShareText through "set" changes what the next tap opens or
		// shares, so the buttons read those fields when they are tapped.
		Do ("set GAMEOVER/Link methodLink market://details?id=other", "tap GAMEOVER/Link", "set GAMEOVER/Share methodShareText other", "tap GAMEOVER/Share");
		Assert.Contains ("open: market://details?id=other", Output);
		Assert.Contains ("share: other", Output);
		// This methodNameFromConsole value is expected to print the console's "doesn't support"
		// line.
		Do ("set GAMEOVER/Link methodNameFromConsole Link/Retry", "tap GAMEOVER/Link");
		Assert.Contains ("Console doesn't support that", Output);
		Do ("tap GAMEOVER/Retry");
		Assert.Equal (GameStates.TUTORIAL, Game.GetCurrentState ());
	}

	[Fact]
	public void LeaderboardSignsInOnlyOnceAndKeepsTheBestScore () {
		StartRun ();
		// The first leaderboard tap signs in and records 7. The second tap, with Score lowered to
		// 3, must not sign in again or replace the stored best, so the single regex match holds
		// and PlayerPrefs Score stays 7.
		Do ("set GameController Score 7", "set GameController HP 0", "wait 1.2", "tap GAMEOVER/ShowLeaderBoardNow");
		Do ("set GameController Score 3", "tap GAMEOVER/ShowLeaderBoardNow");
		Assert.Single (System.Text.RegularExpressions.Regex.Matches (Output, "sign-in"));
		Assert.Equal (7, PlayerPrefs.GetInt ("Score"));
		Assert.DoesNotContain ("best 3", Output);
	}

	[Fact]
	public void PauseButtonPausesAndResumesAndAReleaseOffItOnlyRestoresTheSprite () {
		StartRun ();
		// Time.timeScale 0 means paused, and the sprite switches to "resume".
		Do ("wait 1.1", "tap Pause");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("resume", Get<SpriteRenderer> ("Pause").sprite.name);
		// While paused, a press followed by a release off the button leaves the game paused and
		// keeps the resume sprite.
		Do ("down Pause", "up");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("resume", Get<SpriteRenderer> ("Pause").sprite.name);
		Do ("tap Pause");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("pause", Get<SpriteRenderer> ("Pause").sprite.name);
		// While running, the same press and off-button release leaves timeScale at 0 with the
		// resume sprite, and a final tap restores 1.
		Do ("down Pause", "up");
		Assert.Equal (0, Time.timeScale);
		Assert.Equal ("resume", Get<SpriteRenderer> ("Pause").sprite.name);
		Do ("tap Pause");
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void SoundButtonsMuteAndUnmute () {
		StartRun ();
		int before = Output.Length;
		// Every soundsGame value is played once. The regex counts only the lines printed since the
		// length was saved in before and expects 14 matches from the listed names.
		foreach (soundsGame sound in System.Enum.GetValues (typeof(soundsGame)))
			SoundController.PlaySound (sound);
		Assert.Equal (14, System.Text.RegularExpressions.Regex.Matches (Output.Substring (before), "sound: (background|die|point|jump|touch|best|lose|coin|fire|energy|moddie|hurt|modhurt|laugh)").Count);
		// SoundOnOff and SounBtn each toggle AudioListener.volume between 0 and 1. SoundOnOff also
		// swaps its sprite between "sound off" and "sound on".
		Do ("wait 1.1", "tap SoundOnOff");
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal ("sound off", Get<SpriteRenderer> ("SoundOnOff").sprite.name);
		Do ("tap SoundOnOff");
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal ("sound on", Get<SpriteRenderer> ("SoundOnOff").sprite.name);
		Do ("tap SounBtn");
		Assert.Equal (0, AudioListener.volume);
		Do ("tap SounBtn");
		Assert.Equal (1, AudioListener.volume);
		Assert.Contains ("sound: music", Output);
	}

	[Fact]
	public void CameraSnapsInTheTutorialCyclesInTheRunAndShakesOnDeath () {
		Host.Load ("game");
		CameraController camera = Get<CameraController> ("Main Camera");
		// 0.1 s after Play the background already holds colorList[1].
		Do ("wait 1.1", "tap Play", "wait 0.1");
		Assert.Equal (camera.colorList [1], Get<Camera> ("Main Camera").backgroundColor);
		// With HP kept high, 11 s into the run the colour has moved on to colorList[2].
		Do ("wait 0.5", "tap", "wait 0.3", "set GameController HP 100000", "wait 11");
		Assert.Equal (camera.colorList [2], Get<Camera> ("Main Camera").backgroundColor);
		// 0.04 s after death the camera's z is no longer -10, which is how the shake is detected.
		Do ("set GameController HP 0", "wait 0.04");
		Assert.NotEqual (-10f, Find ("Main Camera").transform.position.z);
		// After a retry, the colour read 1 s into the new run must still be the same 8 s later.
		Do ("wait 1.2", "tap GAMEOVER/Retry", "wait 0.6", "tap", "wait 0.3", "set GameController HP 100000", "wait 1");
		Color again = Get<Camera> ("Main Camera").backgroundColor;
		Do ("wait 8");
		Assert.Equal (again, Get<Camera> ("Main Camera").backgroundColor);
	}

	[Fact]
	public void LinkAndRateButtonsOpenTheirPagesAndRateRestoresWhenReleasedElsewhere () {
		Host.Load ("game");
		// Link and Rate are tapped, then Rate is pressed and released elsewhere, which leaves its
		// animator in isNormal with isPressed false.
		Do ("wait 1.1", "tap Link", "tap Rate", "down Rate", "up");
		Assert.Contains ("open: market://details?id=com.evnetro.obmevo.superminion", Output);
		Assert.Contains ("open: market://details?id=com.example.rungame", Output);
		Assert.Equal (true, Anim ("Rate", "isNormal"));
		Assert.Equal (false, Anim ("Rate", "isPressed"));
	}
}
