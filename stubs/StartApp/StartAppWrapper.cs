// Stand-in for the StartApp ads SDK (StartApp): no network; showing the splash or the exit ad prints
// a line, and the exit ad is there only once loadAd has loaded one.
using UnityEngine;

namespace StartApp {
	public static class StartAppWrapper {
		static bool loaded;

		public static void showSplash () {
			Debug.Log ("ad: StartApp splash shown");
		}

		public static void loadAd () {
			loaded = true;
			Debug.Log ("ad: StartApp ad loaded");
		}

		/// <summary>Shows the loaded exit ad and takes the back press; false when none is loaded.</summary>
		public static bool onBackPressed (string gameObjectName) {
			if (!loaded)
				return false;
			loaded = false;
			Debug.Log ("ad: StartApp exit ad shown");
			return true;
		}
	}
}
