// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialized; Show prints the ad and
// reports its result to the callback (Finished, unless a test set nextResult by reflection).
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished, Skipped, Failed }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static ShowResult nextResult = ShowResult.Finished;

		public static bool isSupported => true;
		public static bool isInitialized { get; private set; }

		public static void Initialize(string gameId, bool testMode = false)
		{
			isInitialized = true;
			Debug.Log("Unity Ads initialized" + (testMode ? " in test mode" : ""));
		}

		public static bool IsReady(string placementId = null) => isInitialized;

		public static void Show(string placementId = null, ShowOptions options = null)
		{
			ShowResult result = isInitialized ? nextResult : ShowResult.Failed;
			nextResult = ShowResult.Finished;
			Debug.Log(result == ShowResult.Failed ? "Unity ad failed to show" : "Unity ad shown (" + result + ")");
			if (options != null && options.resultCallback != null)
				options.resultCallback(result);
		}
	}
}
