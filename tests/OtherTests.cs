/*
 * Checks the side effects of loading scenes, mostly through printed lines: the ad requests made
 * when the game scene starts, the back key, the pet scene and a few small behaviours. Each test
 * loads a scene with Host.Load, runs frames and commands through Do, and then reads Output,
 * Host.quit, animator values or object positions.
 */
using AdmobManager;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>Ads and the back key, the pet scene and the small behaviours.</summary>
public class OtherTests : GameTest {
	[Fact]
	public void AdmobRequestsItsAdsAtStartAndItsBannerHelpersWork () {
		Host.Load ("game");
		Do ("wait 0.1");
		Assert.Contains ("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID loaded", Output);
		Assert.Contains ("ad: rewarded video YOUR_REWARDED_VIDEO_AD_UNIT_ID loaded", Output);
		// The rewarded video field must hold the very same object as RewardBasedVideoAd.Instance.
		Assert.Same (RewardBasedVideoAd.Instance, Admob.rewardBasedVideo);
		Assert.DoesNotContain ("error", Output);
		Do ("call Admob RequestBanner", "call Admob ShowBanner", "call Admob HideBanner");
		Assert.Contains ("ad: banner YOUR_BANNER_AD_UNIT_ID loaded", Output);
		Assert.Contains ("ad: banner YOUR_BANNER_AD_UNIT_ID shown", Output);
		Assert.Contains ("ad: banner YOUR_BANNER_AD_UNIT_ID hidden", Output);
	}

	[Fact]
	public void BackKeyShowsTheLoadedExitAdElseQuits () {
		Host.Load ("game");
		// The first Escape shows the exit ad without quitting. The second prints "quit" and sets
		// Host.quit.
		Do ("wait 0.1", "key Escape");
		Assert.Contains ("ad: StartApp exit ad shown", Output);
		Assert.False (Host.quit);
		Do ("key Escape");
		Assert.Contains ("quit", Output);
		Assert.True (Host.quit);
	}

	[Fact]
	public void PetWandersTheCameraCyclesAndTheTrexTakesTapsAtMostEveryTenthOfASecond () {
		Host.Load ("game");
		Do ("wait 1.1", "tap Pet", "wait 0.02");
		Assert.Equal ("pet", Application.loadedLevelName);
		Vector3 start = Find ("Pet").transform.position;
		Do ("wait 0.5");
		Vector3 walked = Find ("Pet").transform.position - start;
		// A squared distance of 0.01 means the pet moved 0.1 units in 0.5 s, compared to three
		// decimal places.
		Assert.Equal (0.01f, walked.x * walked.x + walked.y * walked.y, 3);
		Assert.Equal (true, Anim ("Pet", "isWalk"));
		Do ("wait 0.7");
		Assert.Equal (true, Anim ("Pet", "isIdle"));
		// Two taps in one frame give one "Attack Monster" line, so a second tap within a tenth of
		// a second is ignored.
		Do ("tap", "tap");
		Assert.Single (System.Text.RegularExpressions.Regex.Matches (Output, "Attack Monster"));
		Assert.Equal ("trigger", Anim ("StupidTrex", "isHurt"));
		Assert.NotEqual (-10f, Find ("Main Camera").transform.position.z);
		// Sixty taps 0.1 s apart. The number of printed drop lines must lie between 1 and 15 and
		// equal the number of Food clones.
		for (int i = 0; i < 60; i++)
			Do ("tap", "wait 0.1");
		int drops = System.Text.RegularExpressions.Regex.Matches (Output, "Drop =true").Count;
		Assert.InRange (drops, 1, 15);
		Assert.Equal (drops, Clones ("Food"));
		Do ("wait 2.5");
		CameraController camera = Get<CameraController> ("Main Camera");
		Assert.Equal (camera.colorList [1], Get<Camera> ("Main Camera").backgroundColor);
	}

	[Fact]
	public void AutoHideObPointAndModSkill () {
		Host.Load ("game");
		Do ("wait 1.1");
		// The HUD sits at y 180 on the menu and at 300 once Play is tapped.
		Assert.Equal (180f, Get<RectTransform> ("HUD").anchoredPosition.y);
		Do ("tap Play", "wait 0.02");
		Assert.Equal (300f, Get<RectTransform> ("HUD").anchoredPosition.y);
		// Moving ObItem and Point onto the player's row turns on their isActive values.
		Do ("set ObItem position -4,-3.5,0", "set Point position -4,-3.5,0", "wait 0.02");
		Assert.Equal (true, Anim ("ObItem", "isActive"));
		Assert.Equal (true, Anim ("Point", "isActive"));
		Do ("call Boss BossFire", "wait 0.1");
		// The BossSkill clone first appears at x -12.5, then moves further left, and it is gone
		// after about one more second.
		Assert.Equal (-12.5f, Find ("BossSkill(Clone)").transform.position.x);
		Do ("wait 0.2");
		Assert.True (Find ("BossSkill(Clone)").transform.position.x < -12.5f);
		Do ("wait 1");
		Assert.Null (Find ("BossSkill(Clone)"));
	}
}
