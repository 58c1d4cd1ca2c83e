// Stand-in for the Google Mobile Ads SDK (GoogleMobileAds.Api): no network; loading, showing or
// destroying an ad prints one line. The Common namespace is named by the scripts and is empty here.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdRequest {
		public class Builder {
			public AdRequest Build () {
				return new AdRequest ();
			}
		}
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}

	public enum AdPosition { Bottom }

	public class Reward {
	}

	public class InterstitialAd {
		readonly string adUnitId;

		public InterstitialAd (string adUnitId) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			Debug.Log ("ad: interstitial " + adUnitId + " loaded");
		}

		public void Destroy () {
			Debug.Log ("ad: interstitial " + adUnitId + " destroyed");
		}
	}

	public class BannerView {
		readonly string adUnitId;

		public BannerView (string adUnitId, AdSize size, AdPosition position) {
			this.adUnitId = adUnitId;
		}

		public void LoadAd (AdRequest request) {
			Debug.Log ("ad: banner " + adUnitId + " loaded");
		}

		public void Show () {
			Debug.Log ("ad: banner " + adUnitId + " shown");
		}

		public void Hide () {
			Debug.Log ("ad: banner " + adUnitId + " hidden");
		}
	}

	public class RewardBasedVideoAd {
		public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd ();
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd (AdRequest request, string adUnitId) {
			Debug.Log ("ad: rewarded video " + adUnitId + " loaded");
		}
	}
}

namespace GoogleMobileAds.Common {
}
