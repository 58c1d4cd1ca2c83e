/*
 * Drives the shop screen: it keeps the player's gem count in the PlayerPrefs key "Gold", sells gem
 * packs through the Soomla store, and grants heroes or gems for rating, liking, opening promoted
 * links and finishing rewarded videos. Buy methods do not credit gems themselves. Instead, Update
 * polls the Soomla gold balance every two seconds, and when the balance rises above the last value
 * it credited, it adds gems according to the pack recorded in GoldPackChoice. Popups are children
 * of a "PopUp" object, and MessageBoxShow and ExitBoxShow hide them all before showing their own.
 * Video rewards come through a Chartboost event and a Unity Ads callback, and both end in
 * Add30Gems.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla;
using Soomla.Store;
using UnityEngine.SceneManagement;
using System;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using UnityEngine.Advertisements;
using ChartboostSDK;

namespace Soomla.Store.ValmeraAssets
{
    public class StoreController : MonoBehaviour
    {
        /// <summary>
        /// Passed to Advertisement.Show; its resultCallback routes the Unity Ads outcome to
        /// HandleShowResult.
        /// </summary>
        ShowOptions options;

        public GameObject DefaultSelectedChar;
        public Text GoldNumber;
        public Text GoldNumberShadow;
        GameObject MessageBox;
        GameObject ExitGameBox;
        public GameObject BuyBox;
        GameObject RateBox, LikeBox;
        /// <summary>
        /// PlayerGold is the in-memory gem count that each gem change updates before writing it
        /// back to "Gold"; StoreGold is the latest Soomla gold balance read.
        /// </summary>
        int PlayerGold, StoreGold;
        /// <summary>
        /// The Soomla gold balance already credited. Update only credits the amount above this
        /// value, so each increase is counted once.
        /// </summary>
        int StoreOriGold;
        /// <summary>
        /// The pack a pending purchase is for: BuyGoldPack sets 1 and BuyBigGoldPack sets 2. Update
        /// uses it to choose how many gems to add.
        /// </summary>
        int GoldPackChoice;
        /// <summary>
        /// Seconds accumulated since Update last polled the Soomla balance.
        /// </summary>
        float second;
        /// <summary>
        /// PlayerPrefs key of the hero that the next rate, download or like action unlocks; it is
        /// set when the matching box opens.
        /// </summary>
        string FreeCharID;
        /// <summary>
        /// Tap counters for CheatGold and DeletePlayerPref; the 21st tap triggers the action and
        /// resets the counter.
        /// </summary>
        int CheatCountTap;
        int DeleteCountPlayerPref;
        void Awake()
        {
        }
        void OnEnable()
        {
            // Subscribed here and removed in OnDisable, so a disabled shop is not credited for
            // Chartboost videos and re-enabling does not add the handler twice.
            Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
        }

        void OnDisable()
        {
            Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
        }
        // Use this for initialization
        void Start()
        {
            // Soomla must be initialized with this asset catalog before any StoreInventory call,
            // including the baseline balance read at the end of Start.
            SoomlaStore.Initialize(new ValmeraStoreAssets());

            options = new ShowOptions
            {
                resultCallback = HandleShowResult
            };

            // Selects the default hero only when no "SelectedItem" key has been saved yet.
            callSelectDefaultChar();
            // Seeds "Gold" with 0 on first launch, so later reads and the on-screen counter work
            // from an existing key.
            if (!PlayerPrefs.HasKey("Gold"))
            {
                PlayerPrefs.SetInt("Gold", 0);
                PlayerGold = PlayerPrefs.GetInt("Gold");

            }
            else
            {
                PlayerGold = PlayerPrefs.GetInt("Gold");
            }
            // GameObject.Find only returns active objects, so these lookups must run before
            // CloseBox deactivates the popups.
            MessageBox = GameObject.Find("MessageBox");
            ExitGameBox = GameObject.Find("ExitGameBox");
            BuyBox = GameObject.Find("BuyBox");
            LikeBox = GameObject.Find("LikeBox");
            BigGoldPackPriceText.text = "$4.88";
            RateBox = GameObject.Find("DownloadAppBox");
            Debug.Log(RateBox);
            // Hides every popup so the shop opens with none showing.
            CloseBox();
            // Baseline for purchase detection: Update treats only gold above this value as newly
            // bought.
            StoreOriGold = StoreInventory.GetItemBalance(ValmeraStoreAssets.GOLD_CURRENCY.ItemId);
        }

        // Update is called once per frame
        void Update()
        {
            // The counter is redrawn every frame from PlayerPrefs, so any method that writes
            // "Gold" shows its change at once.
            GoldNumber.text = PlayerPrefs.GetInt("Gold").ToString();
            GoldNumberShadow.text = PlayerPrefs.GetInt("Gold").ToString();
            second += Time.deltaTime;
            // Polls the Soomla balance about every two seconds instead of every frame.
            if (second > 2.0f)
            {
                second = 0;
                StoreGold = StoreInventory.GetItemBalance(ValmeraStoreAssets.GOLD_CURRENCY.ItemId);
                // A rise means a market purchase completed. The new balance is stored first so the
                // next poll does not credit the same rise again. Example: baseline 0, balance
                // becomes 2000 and GoldPackChoice is 1, so 2001 gems are added once and the
                // baseline becomes 2000.
                if (StoreGold > StoreOriGold)
                {               
                    StoreOriGold = StoreGold;
                    if (GoldPackChoice == 1)
                    {
                        PlayerGold = PlayerGold + 2001;
                        MessageBoxShow("You have bought 2001 Gems!");
                        PlayerPrefs.Save();
                        if (GoogleAnalytics.instance)
                        {
                            GoogleAnalytics.instance.LogScreen("bought 2000 Gems");
                        }
                    }
                    else if (GoldPackChoice == 2)
                    {
                        PlayerGold = PlayerGold + 12001;
                        MessageBoxShow("You have bought 12001 Gems!");
                        PlayerPrefs.Save();
                        if (GoogleAnalytics.instance)
                        {
                            GoogleAnalytics.instance.LogScreen("bought 12.000 Gems");
                        }
                    }
                    else if (GoldPackChoice == 3)
                    {
                        PlayerGold = PlayerGold + 12001;
                        MessageBoxShow("You have bought 12000 Gems!");
                        PlayerPrefs.Save();
                        if (GoogleAnalytics.instance)
                        {
                            GoogleAnalytics.instance.LogScreen("bought 12.000 Gems");
                        }
                    }
                    // Runs for every rise. If GoldPackChoice is still 0, PlayerGold is unchanged
                    // and the rise is absorbed into the baseline without adding gems.
                    PlayerPrefs.SetInt("Gold", PlayerGold);
                    PlayerPrefs.Save();
                }
            }

            // On Android the Escape key is the back button. GetKey is true on every frame it is
            // held, so the exit box is reopened on each of those frames.
            if (Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape))
            {
                ExitBoxShow();
            }
        }


        public void callSelectDefaultChar()
        {
            if (!PlayerPrefs.HasKey("SelectedItem"))
            {
                DefaultSelectedChar.GetComponent<ItemInShop>().SelectItem();
            }
        }
        /// <summary>
        /// Records pack 1 before starting the purchase, so Update credits the later balance rise as
        /// this pack; no gems are added here. An exception from Soomla is only logged, and the
        /// waiting message stays on screen.
        /// </summary>
        public void BuyGoldPack()
        {
            GoldPackChoice = 1;
            MessageBoxShow("Please don't leave the SHOP until Gems are added to your game");
            try
            {
                StoreInventory.BuyItem(ValmeraStoreAssets.GOLD_PACK.ItemId);
                // This read leaves StoreOriGold unchanged, so it does not affect when Update
                // credits the purchase.
                StoreGold = StoreInventory.GetItemBalance(ValmeraStoreAssets.GOLD_CURRENCY.ItemId);
            }
            catch (Exception e)
            {
                Debug.Log("SOOMLA/UNITY" + e.Message);
            }
        }
        /// <summary>
        /// Same flow as BuyGoldPack, but records pack 2, which Update credits as 12001 gems.
        /// </summary>
        public void BuyBigGoldPack()
        {
            GoldPackChoice = 2;
            MessageBoxShow("Please don't leave the SHOP until Gems are added to your game");
            try
            {
                StoreInventory.BuyItem(ValmeraStoreAssets.GOLD_PACK_BIG.ItemId);
                StoreGold = StoreInventory.GetItemBalance(ValmeraStoreAssets.GOLD_CURRENCY.ItemId);
            }
            catch (Exception e)
            {
                Debug.Log("SOOMLA/UNITY" + e.Message);
            }
        }

        public void ExitBoxShow()
        {
            CloseBox();
            ExitGameBox.SetActive (true);
        }

        public void ExitGame()
        {
            Application.Quit();
        }

        /// <summary>
        /// Deactivates each direct child of "PopUp". The parent is found by name on every call, so
        /// it must itself stay active.
        /// </summary>
        public void CloseBox()
        {
            foreach (Transform child in GameObject.Find("PopUp").transform)
            {
                child.gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// Reuses the single message popup. The text object is found by path after activation,
        /// because Find skips inactive objects.
        /// </summary>
        public void MessageBoxShow(string TextMessage)
        {
            CloseBox();
            MessageBox.SetActive(true);
            GameObject.Find("MessageBox/Box/TextMess").GetComponent<Text>().text = TextMessage;
        }

        /// <summary>
        /// Saves first, because several gem changes only call SetInt, then loads the "game" scene.
        /// </summary>
        public void BackToGame()
        {
            PlayerPrefs.Save();
            Application.LoadLevel("game");
        }

        /// <summary>
        /// Deducts the price from the in-memory and stored counts with no balance check and no
        /// Save; a later Save, as in BackToGame, makes it persist.
        /// </summary>
        public void PlayerBuyItem(int ItemPrice)
        {
            PlayerGold = PlayerGold - ItemPrice;
            PlayerPrefs.SetInt("Gold", PlayerGold);
        }

        /// <summary>
        /// Opens the box without calling CloseBox and remembers which hero the follow-up reward
        /// action unlocks.
        /// </summary>
        public void RateBoxShowToGetFreeChar(string CharID)
        {
            RateBox.SetActive(true);
            FreeCharID = CharID;
        }

        public void LikeBoxShowToGetFreeChar(string CharID)
        {
            LikeBox.SetActive(true);
            FreeCharID = CharID;
        }

        /// <summary>
        /// Unlocks FreeCharID and selects it only when its stored string is exactly "false"; a
        /// missing key reads as an empty string and is not changed. The rated flag, the delayed
        /// alert and the link stored under "URL_GAME" happen either way.
        /// </summary>
        public void RateGame()
        {
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Rate Game btn");
            }
            if (PlayerPrefs.GetString(FreeCharID) == "false")
            {
                PlayerPrefs.SetString(FreeCharID, "true");
                PlayerPrefs.SetString("SelectedItem", FreeCharID);
            }
            else
            {
                print("You got already");
            }
            PlayerPrefs.SetInt("RATED", 1);
            CloseBox();
            // Invoke calls the method by its name one second later, so GetFreeCharAlert must keep
            // that name.
            Invoke("GetFreeCharAlert", 1f);
            PlayerPrefs.Save();
            Application.OpenURL(PlayerPrefs.GetString("URL_GAME"));
        }

        /// <summary>
        /// Same unlock flow as RateGame, without setting the rated flag; it then opens the link
        /// stored under "URL_MYADS".
        /// </summary>
        public void DownloadAds()
        {
            if (GoogleAnalytics.instance)
            {
                GoogleAnalytics.instance.LogScreen("Download App to get free char btn");
            }
            if (PlayerPrefs.GetString(FreeCharID) == "false")
            {
                PlayerPrefs.SetString(FreeCharID, "true");
                PlayerPrefs.SetString("SelectedItem", FreeCharID);
            }
            else
            {
                print("You got already");
            }

            CloseBox();
            Invoke("GetFreeCharAlert", 1f);
            PlayerPrefs.Save();
            Application.OpenURL(PlayerPrefs.GetString("URL_MYADS"));
        }

        /// <summary>
        /// Grants 500 gems once, guarded by "URL_MYADS2_GOT". The gems are added to both the Soomla
        /// balance and PlayerPrefs, and StoreOriGold is reset to the new balance so Update's poll
        /// does not also count the 500 as a purchase.
        /// </summary>
        public void DownloadAds2()
        {
            CloseBox();
            if (PlayerPrefs.GetInt("URL_MYADS2_GOT") !=1)
            {
                PlayerPrefs.SetInt("URL_MYADS2_GOT", 1);
                StoreInventory.GiveItem(ValmeraStoreAssets.GOLD_CURRENCY.ItemId,500);
                StoreOriGold = StoreGold = StoreInventory.GetItemBalance(ValmeraStoreAssets.GOLD_CURRENCY.ItemId);
                PlayerGold = PlayerGold + 500;
                PlayerPrefs.SetInt("Gold", PlayerGold);
                PlayerPrefs.Save();
                MessageBoxShow("Thank you! +500 Gems");
            }
            else
            {
                MessageBoxShow("Oops, You got this reward!");
            }
            Application.OpenURL(PlayerPrefs.GetString("URL_MYADS2"));
        }
        public void ShowBoxAd2(GameObject Box)
        {
            Box.SetActive(true);
        }

        /// <summary>
        /// Same unlock flow as DownloadAds, opening the link stored under "URL_FACEBOOK".
        /// </summary>
        public void LikeFB()
        {
            if (PlayerPrefs.GetString(FreeCharID) == "false")
            {
                PlayerPrefs.SetString(FreeCharID, "true");
                PlayerPrefs.SetString("SelectedItem", FreeCharID);
            }
            else
            {
                print("You got already");
            }
            CloseBox();
            Invoke("GetFreeCharAlert", 1f);
            PlayerPrefs.Save();
            Application.OpenURL(PlayerPrefs.GetString("URL_FACEBOOK"));
        }

        public void GetFreeCharAlert()
        {
            MessageBoxShow("Thank you! You are so cute :) New hero has been added!");
        }

        /// <summary>
        /// Shows a Chartboost rewarded video when one is loaded. Otherwise it asks Chartboost to
        /// cache one for later and falls back to the Unity Ads "rewardedVideo" placement, showing a
        /// message when neither has a video ready.
        /// </summary>
        public void ShowAdNow()
        {
            if (Chartboost.hasRewardedVideo(CBLocation.Default))
            {
                Chartboost.showRewardedVideo(CBLocation.Default);
                Debug.Log("-----test rewarded video: Chartboost--- hasRewardedVideo=true");
            }
            else
            {
                Debug.Log("-----test rewarded video: Chartboost--- hasRewardedVideo=false--- tim video UnityAds");
				Chartboost.cacheRewardedVideo(CBLocation.Default);

                if (Advertisement.IsReady("rewardedVideo"))
                {
                    Debug.Log("-----test rewarded video: UnityAds--- IsReady=true");
                    Advertisement.Show("rewardedVideo", options);
                }
                else
                {
                    MessageBoxShow("There is no video to watch, please come back later");
                }
            }
        }

        /// <summary>
        /// Only a finished Unity Ads video pays out; skipped and failed results just show a
        /// message.
        /// </summary>
        private void HandleShowResult(ShowResult result)
        {
            switch (result)
            {
                case ShowResult.Finished:
                    Debug.Log("The ad was successfully shown.");
                    Add30Gems();
                    Debug.Log("-----test rewarded video: UnityAds--- Rewarded successfully");
                    break;
                case ShowResult.Skipped:
                    Debug.Log("The ad was skipped before reaching the end.");
                    MessageBoxShow("Opps.Seems you skipped video before reaching the end.");
                    break;
                case ShowResult.Failed:
                    Debug.LogError("The ad failed to be shown.");
                    MessageBoxShow("The video failed to be shown.");
                    break;
            }
        }

        /// <summary>
        /// The reward amount Chartboost reports is only logged; the gems added are fixed by
        /// Add30Gems.
        /// </summary>
        private void didCompleteRewardedVideo(CBLocation location, int reward)
        {
            Add30Gems();
            Debug.Log(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
        }


        /// <summary>
        /// Adds 10 gems to the count and writes them without calling PlayerPrefs.Save.
        /// </summary>
        public void Add30Gems()
        {
            PlayerGold = PlayerGold + 10;
            PlayerPrefs.SetInt("Gold", PlayerGold);
            MessageBoxShow("10 Gems have been added!");
        }
        public void DontHaveVideo()
        {
            MessageBoxShow("Don't have any videos at this time. Please come back later.");
        }

        /// <summary>
        /// The counter lives only in this object, so it restarts when the scene reloads; the 21st
        /// tap adds 6000 gems.
        /// </summary>
        public void CheatGold()
        {
            CheatCountTap++;
            print(CheatCountTap);
            if (CheatCountTap > 20)
            {
                print("2000gems added by cheat");
                PlayerGold = PlayerGold + 6000;
                PlayerPrefs.SetInt("Gold", PlayerGold);
                CheatCountTap = 0;
            }
        }

        /// <summary>
        /// Erases every PlayerPrefs key, including gems, unlocked heroes and reward flags.
        /// PlayerGold keeps its old value in memory, so the next gem change writes from that value.
        /// </summary>
        public void DeletePlayerPref()
        {
            DeleteCountPlayerPref++;
            print(DeleteCountPlayerPref);
            if (DeleteCountPlayerPref > 20)
            {
                print("DeleteCountPlayerPref");
                PlayerPrefs.DeleteAll();
                DeleteCountPlayerPref = 0;
            }
        }

        /// <summary>
        /// Price label; Start overwrites its text with a fixed string.
        /// </summary>
        public Text BigGoldPackPriceText;
        public InputField GiftCodeText;
    }
}
