// Stand-in for the Chartboost ads SDK (ChartboostSDK): no network; a rewarded video is there only
// after cacheRewardedVideo, and showing it raises didCompleteRewardedVideo.
using System;
using UnityEngine;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation ();

		public override string ToString () {
			return "Default";
		}
	}

	public static class Chartboost {
		static bool cached;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;

		public static bool hasRewardedVideo (CBLocation location) {
			return cached;
		}

		public static void cacheRewardedVideo (CBLocation location) {
			cached = true;
			Debug.Log ("ad: Chartboost video cached");
		}

		public static void showRewardedVideo (CBLocation location) {
			if (!cached)
				return;
			cached = false;
			Debug.Log ("ad: Chartboost video shown");
			if (didCompleteRewardedVideo != null)
				didCompleteRewardedVideo (location, 0);
		}
	}
}
