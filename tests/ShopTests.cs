/*
 * Opens the shop from the splash scene and drives StoreController through console commands,
 * checking Gold and the hero keys in PlayerPrefs, the button labels, which boxes are shown and the
 * message box text. Tests set Market.Pays and the Advertisement ready and result fields to choose
 * how purchases and videos turn out, and GameTest resets them before each test.
 */
using Soomla.Store;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The shop: heroes, free heroes, gem packs, rewarded videos, hidden taps and boxes.</summary>
public class ShopTests : GameTest {
	/// <summary>From the splash, which writes the links, to the shop through the menu button.</summary>
	static void OpenShop () {
		Host.Load ("splash");
		// 0.6 s lets the splash switch to the game scene, 1.1 s more reaches the menu, and the
		// Shop tap loads the shop.
		Do ("wait 0.6", "wait 1.1", "tap Shop", "wait 0.1");
		Assert.Equal ("Shop", Application.loadedLevelName);
	}

	/// <summary>
	/// The text of the shop's message box, read again on each access.
	/// </summary>
	static string Message { get { return Get<UnityEngine.UI.Text> ("MessageBox/Box/TextMess").text; } }

	[Fact]
	public void ShopShowsTheGemsAndSellsHeroesForThemOrForFree () {
		// With 600 Gold, hero1 at 500 leaves 100. It is then marked bought and selected, and its
		// buy button is hidden.
		PlayerPrefs.SetInt ("Gold", 600);
		OpenShop ();
		Assert.Equal ("600", Get<UnityEngine.UI.Text> ("GoldNumber").text);
		Assert.Equal ("500", Get<UnityEngine.UI.Text> ("Item1/BuyBtn/Text").text);
		Assert.Equal ("FREE", Get<UnityEngine.UI.Text> ("Item2/BuyBtn/Text").text);
		Assert.True (Find ("Item0/Selected").activeSelf);
		Do ("click Item1/BuyBtn", "wait 0.1");
		Assert.Equal (100, PlayerPrefs.GetInt ("Gold"));
		Assert.Equal ("100", Get<UnityEngine.UI.Text> ("GoldNumber").text);
		Assert.Equal ("true", PlayerPrefs.GetString ("hero1"));
		Assert.Equal ("hero1", PlayerPrefs.GetString ("SelectedItem"));
		Assert.Equal ("You have bought successfully!", Message);
		Assert.False (Find ("Item1/BuyBtn").activeSelf);
		// Clicking Item4 selects hero4, while Item2 and Item3 open the download box and the like
		// box instead.
		Do ("click Item4/BuyBtn");
		Assert.Equal ("hero4", PlayerPrefs.GetString ("SelectedItem"));
		Do ("click Item2/BuyBtn");
		Assert.True (Find ("DownloadAppBox").activeSelf);
		Do ("click Item3/BuyBtn");
		Assert.True (Find ("LikeBox").activeSelf);
	}

	[Fact]
	public void AHeroWithoutEnoughGemsOpensTheBuyBoxAndAnUnownedOneIsNotSelected () {
		OpenShop ();
		// Without Gold the buy click opens BuyBox. Clicking the unowned item leaves hero0 selected
		// and prints a notice.
		Do ("click Item1/BuyBtn", "click Item1");
		Assert.True (Find ("BuyBox").activeSelf);
		Assert.Equal ("false", PlayerPrefs.GetString ("hero1"));
		Assert.Equal ("hero0", PlayerPrefs.GetString ("SelectedItem"));
		Assert.Contains ("You have NOT bought this Item, Please Buy", Output);
	}

	[Fact]
	public void FreeHeroesComeFromDownloadLikeAndRateAndTheGemGiftOnlyOnce () {
		OpenShop ();
		// DownloadAds opens the download page and, after 1.1 s, owns and selects hero2 with a
		// thank-you message.
		Do ("click Item2/BuyBtn", "call StoreController DownloadAds", "wait 1.1");
		Assert.Equal ("true", PlayerPrefs.GetString ("hero2"));
		Assert.Equal ("hero2", PlayerPrefs.GetString ("SelectedItem"));
		Assert.Contains ("open: market://details?id=com.dorvevio.dkxx", Output);
		Assert.Equal ("Thank you! You are so cute :) New hero has been added!", Message);
		Do ("click Item3/BuyBtn", "call StoreController LikeFB");
		Assert.Equal ("hero3", PlayerPrefs.GetString ("SelectedItem"));
		Assert.Contains ("open: https://www.facebook.com/dorvevio", Output);
		// RateGame prints "You got already", leaves RATED at 1 and opens the game's page.
		Do ("call StoreController RateGame");
		Assert.Contains ("You got already", Output);
		Assert.Equal (1, PlayerPrefs.GetInt ("RATED"));
		Assert.Contains ("open: market://details?id=com.dorvevio.na\n", Output);
		// DownloadAds2 gives 500 Gems once, and a second call shows the refusal message. The Gold
		// is in PlayerPrefs after 2.1 s.
		Do ("call StoreController DownloadAds2");
		Assert.Equal ("Thank you! +500 Gems", Message);
		Do ("call StoreController DownloadAds2");
		Assert.Equal ("Oops, You got this reward!", Message);
		Do ("wait 2.1");
		Assert.Equal (500, PlayerPrefs.GetInt ("Gold"));
		Assert.Contains ("open: market://details?id=com.dorvevio.na2", Output);
	}

	[Fact]
	public void GemPacksAreCreditedOnTheNextPollOnlyWhenTheMarketPays () {
		OpenShop ();
		// An unpaid purchase prints a line and adds nothing. Once Market.Pays is set, a pack adds
		// 2001, and a big pack then adds 12001 (2001 + 12001 = 14002). Each amount is in
		// PlayerPrefs after 2.1 s.
		Do ("call StoreController BuyGoldPack", "wait 2.1");
		Assert.Contains ("market: com.dorvevio.na.store.goldpack unpaid", Output);
		Assert.Equal (0, PlayerPrefs.GetInt ("Gold"));
		Market.Pays = true;
		Do ("call StoreController BuyGoldPack", "wait 2.1");
		Assert.Equal (2001, PlayerPrefs.GetInt ("Gold"));
		Assert.Equal ("You have bought 2001 Gems!", Message);
		Do ("call StoreController BuyBigGoldPack", "wait 2.1");
		Assert.Equal (14002, PlayerPrefs.GetInt ("Gold"));
	}

	[Fact]
	public void ARewardedVideoFromUnityAdsOrChartboostAddsTenGems () {
		OpenShop ();
		// The first ShowAdNow plays a Unity Ads video and the second a Chartboost one. Each adds
		// 10 Gems.
		Do ("call StoreController ShowAdNow");
		Assert.Contains ("ad: Unity Ads rewardedVideo Finished", Output);
		Assert.Equal (10, PlayerPrefs.GetInt ("Gold"));
		Assert.Equal ("10 Gems have been added!", Message);
		Do ("call StoreController ShowAdNow");
		Assert.Contains ("ad: Chartboost video shown", Output);
		Assert.Equal (20, PlayerPrefs.GetInt ("Gold"));
	}

	[Fact]
	public void NoVideoASkipAndAFailureEachShowTheirMessage () {
		OpenShop ();
		// Each outcome shows its own message. Gold still ends at 20, so two of these calls add 10
		// Gems each.
		Advertisement.ready = false;
		Do ("call StoreController ShowAdNow");
		Assert.Equal ("There is no video to watch, please come back later", Message);
		Advertisement.ready = true;
		Advertisement.result = ShowResult.Skipped;
		Do ("call StoreController ShowAdNow", "call StoreController ShowAdNow");
		Assert.Equal ("Opps.Seems you skipped video before reaching the end.", Message);
		Advertisement.result = ShowResult.Failed;
		Do ("call StoreController ShowAdNow", "call StoreController ShowAdNow");
		Assert.Equal ("The video failed to be shown.", Message);
		Assert.Equal (20, PlayerPrefs.GetInt ("Gold"));
	}

	[Fact]
	public void TheTwentyFirstHiddenTapAddsGemsOrWipesThePrefs () {
		OpenShop ();
		// Twenty calls of each hidden tap change nothing. The 21st CheatGold adds 6000, and the
		// 21st DeletePlayerPref removes both Gold and SelectedItem.
		for (int i = 0; i < 20; i++)
			Do ("call StoreController CheatGold", "call StoreController DeletePlayerPref");
		Assert.Equal (0, PlayerPrefs.GetInt ("Gold"));
		Assert.True (PlayerPrefs.HasKey ("SelectedItem"));
		Do ("call StoreController CheatGold");
		Assert.Equal (6000, PlayerPrefs.GetInt ("Gold"));
		Do ("call StoreController DeletePlayerPref");
		Assert.False (PlayerPrefs.HasKey ("Gold"));
		Assert.False (PlayerPrefs.HasKey ("SelectedItem"));
	}

	[Fact]
	public void BoxesOpenShowTheirTextCloseAndLeadOut () {
		OpenShop ();
		// Escape in the shop opens ExitGameBox.
		Do ("key Escape");
		Assert.True (Find ("ExitGameBox").activeSelf);
		Do ("call StoreController ShowBoxAd2 BuyBox");
		Assert.True (Find ("BuyBox").activeSelf);
		Do ("call StoreController DontHaveVideo");
		Assert.Equal ("Don't have any videos at this time. Please come back later.", Message);
		Do ("call StoreController MessageBoxShow hello");
		Assert.Equal ("hello", Message);
		// CloseBox hides all five boxes.
		Do ("call StoreController CloseBox");
		foreach (string box in new[] { "MessageBox", "ExitGameBox", "BuyBox", "LikeBox", "DownloadAppBox" })
			Assert.False (Find (box).activeSelf);
		// BackToGame loads the game scene. After the shop is reloaded, ExitGame prints "quit" and
		// sets Host.quit.
		Do ("call StoreController BackToGame", "wait 0.02");
		Assert.Equal ("game", Application.loadedLevelName);
		Host.Load ("Shop");
		Do ("call StoreController ExitGame");
		Assert.Contains ("quit", Output);
		Assert.True (Host.quit);
	}
}
