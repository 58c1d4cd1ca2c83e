using UnityEngine;
using GoogleMobileAds.Api;
namespace AdmobManager
{
    /// <summary>
    /// The ad objects are static, so the static Show and Hide helpers and other scripts can reach
    /// them without a reference to this component.
    /// </summary>
    public class Admob : MonoBehaviour
    {
        public static InterstitialAd interstitial;
        public static BannerView bannerView;
        public static RewardBasedVideoAd rewardBasedVideo;

        // Use this for initialization
        void Start()
        {
           
            RequestInterstitial();
            RequestRewardBasedVideo();
            // The reward handler is attached only after RequestRewardBasedVideo, because
            // rewardBasedVideo is first assigned there.
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        }

        void OnDestroy()
        {
            rewardBasedVideo.OnAdRewarded -= HandleRewardBasedVideoRewarded;
        }

        // Update is called once per frame
        void Update()
        {

        }
        public static void RequestBanner()
        {
			string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
			
            // Create a banner at the bottom of the screen.
            bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder().Build();
            // Load the banner with the request.
            bannerView.LoadAd(request);
            Debug.Log("Finish RequestBanner");

        }

        public static void RequestInterstitial()
        {


			string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";


            // Initialize an InterstitialAd, after releasing the one an earlier Start made.
            if (interstitial != null)
            {
                interstitial.Destroy();
            }
            interstitial = new InterstitialAd(adUnitId);
            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder().Build();
            // Load the interstitial with the request.
            interstitial.LoadAd(request);
            Debug.Log("Finish RequestInterstitial");
        }

        public static void RequestRewardBasedVideo()
        {
            string adUnitId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";
			

            rewardBasedVideo = RewardBasedVideoAd.Instance;

            // Create an empty ad request.
            AdRequest request = new AdRequest.Builder().Build();
            // Load the rewarded video ad with the request.
            rewardBasedVideo.LoadAd(request, adUnitId);
            Debug.Log("Finish RequestRewardBasedVideo");
        }

        /// <summary>
        /// RequestBanner must run first. Start never creates the banner, so bannerView is null
        /// until then.
        /// </summary>
        public static void ShowBanner()
        {
            bannerView.Show();
        }

        public static void HideBanner()
        {
            bannerView.Hide();
        }

        public void HandleRewardBasedVideoRewarded(object sender, Reward args)
        {

        }

    }
}
