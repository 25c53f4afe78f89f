// Stand-in for Unity Ads (UnityEngine.Advertisements): supported everywhere; it plays no ad, and
// Show reports Finished once Initialize has run, Failed before.
using System;

namespace UnityEngine.Advertisements {
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public bool pause;
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		internal static bool initialized;
		public static bool allowPrecache;
		public static bool isSupported { get { return true; } }

		public static void Initialize (string appId, bool testMode) {
			initialized = true;
			Debug.Log("[ads] initialised " + appId);
		}

		public static void Show (string zoneId, ShowOptions options) {
			Debug.Log("[ads] show " + zoneId);
			if (options.resultCallback != null) options.resultCallback(initialized ? ShowResult.Finished : ShowResult.Failed);
		}
	}
}
