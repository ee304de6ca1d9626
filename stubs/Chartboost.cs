// Stand-in for the Chartboost SDK (ChartboostSDK): once created, an interstitial and a rewarded video cache on the
// next frame (Host.Later); showing one prints a line, uses up the cache and raises the events.
using System;
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBImpressionError { SessionNotStarted, NoAdFound }

	public class CBLocation
	{
		public static CBLocation Default = new CBLocation();
		public override string ToString() => "Default";
	}

	public static class Chartboost
	{
		static bool created, interstitial, rewarded;

		public static event Action<bool> didInitialize;
		public static event Action<CBLocation> didCloseInterstitial, didCacheRewardedVideo, didDisplayRewardedVideo,
			didCloseRewardedVideo, didDismissRewardedVideo, didClickRewardedVideo;
		public static event Func<CBLocation, bool> shouldDisplayRewardedVideo;
		public static event Action<CBLocation, int> didCompleteRewardedVideo;
		public static event Action<CBLocation, CBImpressionError> didFailToLoadRewardedVideo;

		public static void CreateWithAppId(string appId, string appSignature)
		{
			created = true;
			Host.Later(Initialized);
		}

		static void Initialized()
		{
			Debug.Log("Chartboost started");
			didInitialize?.Invoke(true);
		}

		public static void setAutoCacheAds(bool autoCache) { }

		public static void cacheInterstitial(CBLocation location)
		{
			if (created)
				Host.Later(() => interstitial = true);
		}

		public static void cacheRewardedVideo(CBLocation location)
		{
			if (!created) {
				didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.SessionNotStarted);
				return;
			}
			Host.Later(() => {
				rewarded = true;
				didCacheRewardedVideo?.Invoke(location);
			});
		}

		public static bool hasInterstitial(CBLocation location) => interstitial;
		public static bool hasRewardedVideo(CBLocation location) => rewarded;

		public static void showInterstitial(CBLocation location)
		{
			if (!interstitial) {
				Debug.Log("Chartboost interstitial not cached");
				return;
			}
			interstitial = false;
			Debug.Log("Chartboost interstitial shown");
			didCloseInterstitial?.Invoke(location);
		}

		public static void showRewardedVideo(CBLocation location)
		{
			if (!rewarded) {
				Debug.Log("Chartboost rewarded video not cached");
				didFailToLoadRewardedVideo?.Invoke(location, CBImpressionError.NoAdFound);
				return;
			}
			if (shouldDisplayRewardedVideo != null && !shouldDisplayRewardedVideo(location))
				return;
			rewarded = false;
			Debug.Log("Chartboost rewarded video shown");
			didDisplayRewardedVideo?.Invoke(location);
			didCompleteRewardedVideo?.Invoke(location, 1);
			didCloseRewardedVideo?.Invoke(location);
			didDismissRewardedVideo?.Invoke(location);
		}

		public static void showMoreApps(CBLocation location) => Debug.Log("Chartboost more apps shown");
	}
}
