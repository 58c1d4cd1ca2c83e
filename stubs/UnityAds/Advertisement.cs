// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no network; a video is ready and
// Show reports Finished to the callback, unless a test sets ready or result.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady (string placementId) {
			return ready;
		}

		public static void Show (string placementId, ShowOptions options) {
			Debug.Log ("ad: Unity Ads " + placementId + " " + result);
			options.resultCallback (result);
		}
	}
}
