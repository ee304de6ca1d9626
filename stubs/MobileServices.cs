// Stand-in for the mobile-services plug-in (UM_*, SA.*, Android*, GK_*, ...): AdMob, billing, game services,
// notifications, sharing and analytics. Calls print a line; network results come a frame later (Host.Later).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using SA.Common.Pattern;

namespace SA.Common.Pattern
{
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T instance;

		public static T Instance {
			get {
				if (instance == null) {
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					instance = go.AddComponent<T>();
				}
				return instance;
			}
		}
	}
}

namespace SA.Common.Models
{
	public class Result
	{
		public bool IsSucceeded;
		public Result(bool succeeded) { IsSucceeded = succeeded; }
	}
}

namespace SA.Analytics.Google
{
	public static class Manager
	{
		static string trackingId;

		public static void SetTrackingId(string id) => trackingId = id;
		public static void StartTracking() => Debug.Log("Analytics started: " + trackingId);

		public static class Client
		{
			public static void SendScreenHit(string screen) => Debug.Log("Analytics screen: " + screen);
			public static void SendEventHit(string category, string action, string label, int value) =>
				Debug.Log("Analytics event: " + category + ", " + action + ", " + label + ", " + value);
		}
	}
}

// Ads

public enum GADBannerSize { SMART_BANNER }

public class GoogleMobileAdSettings
{
	public static GoogleMobileAdSettings Instance = new GoogleMobileAdSettings();
	public string Android_BannersUnitId, Android_InterstisialsUnitId, Android_RewardedVideoAdUnitId;
	public string IOS_BannersUnitId, IOS_InterstisialsUnitId, IOS_RewardedVideoAdUnitId;
	public string WP8_BannersUnitId, WP8_InterstisialsUnitId, WP8_RewardedVideoAdUnitId;
}

public static class UM_AdManager
{
	static bool loaded;
	static int banners;

	public static event Action OnInterstitialLoaded, OnInterstitialClosed;

	public static void Init() { }
	public static void StartInterstitialAd() { }

	public static void ResetActions()
	{
		OnInterstitialLoaded = null;
		OnInterstitialClosed = null;
	}

	public static void LoadInterstitialAd() => Host.Later(InterstitialLoaded);

	static void InterstitialLoaded()
	{
		loaded = true;
		Debug.Log("AdMob interstitial loaded");
		OnInterstitialLoaded?.Invoke();
	}

	public static void ShowInterstitialAd()
	{
		if (!loaded) {
			Debug.Log("AdMob interstitial not loaded");
			return;
		}
		loaded = false;
		Debug.Log("AdMob interstitial shown");
		OnInterstitialClosed?.Invoke();
	}

	public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size) => ++banners;
	public static void ShowBanner(int id) => Debug.Log("AdMob banner shown");
	public static void HideBanner(int id) => Debug.Log("AdMob banner hidden");
}

public class AndroidAdMobController : Singleton<AndroidAdMobController>
{
	bool loaded;

	public event Action OnRewardedVideoLoaded, OnRewardedVideoAdClosed;

	public void SetRewardedVideoAdUnitID(string id) { }

	public void LoadRewardedVideo()
	{
		Host.Later(() => {
			if (loaded)
				return;
			loaded = true;
			Debug.Log("AdMob rewarded video loaded");
			OnRewardedVideoLoaded?.Invoke();
		});
	}

	public void ShowRewardedVideo()
	{
		if (!loaded) {
			Debug.Log("AdMob rewarded video not loaded");
			return;
		}
		loaded = false;
		Debug.Log("AdMob rewarded video shown");
		OnRewardedVideoAdClosed?.Invoke();
	}
}

// Billing

public class UM_BillingConnectionResult { public bool isSuccess; }
public class UM_InAppProduct { public string id; }
public class UM_PurchaseResult { public bool isSuccess; public UM_InAppProduct product; }

public class UM_InAppPurchaseManager
{
	public static UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager();
	static bool paid; // only tests set it, by reflection

	List<string> owned = new List<string>();

	public event Action<UM_BillingConnectionResult> OnServiceConnected;
	public event Action<UM_PurchaseResult> OnPurchaseFinished;
	public bool IsConnected { get; private set; }

	bool connecting;

	public void Connect()
	{
		if (connecting)
			return;
		connecting = true;
		Host.Later(() => {
			connecting = false;
			IsConnected = true;
			Debug.Log("Billing connected");
			OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
		});
	}

	public bool IsProductPurchased(string id) => owned.Contains(id);

	public void Purchase(string id)
	{
		Host.Later(() => {
			if (paid)
				owned.Add(id);
			Debug.Log("Purchase " + id + (paid ? ": paid" : ": not paid"));
			OnPurchaseFinished?.Invoke(new UM_PurchaseResult { isSuccess = paid, product = new UM_InAppProduct { id = id } });
		});
	}
}

public class AndroidProductDetails { public string LocalizedPrice; }

public class AndroidInventory
{
	// catalogue.txt beside the program: one "id price" a line
	public AndroidProductDetails GetProductDetails(string id)
	{
		foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "catalogue.txt"))) {
			string[] f = line.Split(' ', 2);
			if (f[0] == id)
				return new AndroidProductDetails { LocalizedPrice = f[1] };
		}
		return null;
	}
}

public class AndroidInAppPurchaseManager
{
	public static AndroidInAppPurchaseManager Instance = new AndroidInAppPurchaseManager();
	public static AndroidInAppPurchaseManager Client => Instance;

	public AndroidInventory Inventory = new AndroidInventory();

	public void Purchase(string id) => UM_InAppPurchaseManager.Client.Purchase(id);
}

// Game services

public enum UM_ConnectionState { DISCONNECTED, CONNECTING, CONNECTED }

public class UM_Player
{
	public string Name = "Player";
	public Texture2D SmallPhoto;

	public void LoadSmallPhoto()
	{
		Host.Later(() => {
			SmallPhoto = new Texture2D(64, 64);
			Debug.Log("Player photo loaded");
		});
	}
}

public class UM_GameServiceManager : Singleton<UM_GameServiceManager>
{
	public static event Action OnPlayerConnected, OnPlayerDisconnected;

	public UM_ConnectionState ConnectionSate;
	public UM_Player Player;
	Dictionary<string, long> scores = new Dictionary<string, long>();

	public void Connect()
	{
		if (ConnectionSate != UM_ConnectionState.DISCONNECTED)
			return;
		ConnectionSate = UM_ConnectionState.CONNECTING;
		Host.Later(() => {
			ConnectionSate = UM_ConnectionState.CONNECTED;
			if (Player == null)
				Player = new UM_Player();
			GameCenterManager.Player = new GK_Player { Id = "G:1", Alias = Player.Name };
			Debug.Log("Signed in as " + Player.Name);
			OnPlayerConnected?.Invoke();
			GameCenterManager.OnAuthFinished?.Invoke(new SA.Common.Models.Result(true));
		});
	}

	// For the host: the player signs out.
	public void Disconnect()
	{
		ConnectionSate = UM_ConnectionState.DISCONNECTED;
		Debug.Log("Signed out");
		OnPlayerDisconnected?.Invoke();
	}

	public void SubmitScore(string board, long score)
	{
		if (!scores.ContainsKey(board) || scores[board] < score)
			scores[board] = score;
		GK_Score best = new GK_Score { LongScore = scores[board], Rank = 1 };
		Debug.Log("Score " + score + " submitted to " + board);
		Host.Later(() => GameCenterManager.OnScoreSubmitted?.Invoke(new GK_LeaderboardResult { Leaderboard = new GK_Leaderboard { score = best } }));
	}

	public void ShowLeaderBoardUI(string board) =>
		Debug.Log("Leaderboard " + board + ": " + (scores.ContainsKey(board) ? Player.Name + " " + scores[board] : "no scores"));

	public void UnlockAchievement(string id) => Debug.Log("Achievement unlocked: " + id);
	public void IncrementAchievement(string id, float steps) => Debug.Log("Achievement " + id + " +" + steps);
	public void ShowAchievementsUI() => Debug.Log("Achievements shown");
	public void ResetAchievements() => Debug.Log("Achievements reset");
}

public enum GK_TimeSpan { ALL_TIME }
public enum GK_CollectionType { FRIENDS }
public class GK_Score { public long LongScore; public int Rank; }
public class GK_Player { public string Id, Alias; }

public class GK_Leaderboard
{
	public GK_Score score;
	public GK_Score GetCurrentPlayerScore(GK_TimeSpan span, GK_CollectionType collection) => score;
}

public class GK_LeaderboardResult : SA.Common.Models.Result
{
	public GK_Leaderboard Leaderboard;
	public GK_LeaderboardResult() : base(true) { }
}

public static class GameCenterManager
{
	public static GK_Player Player;
	public static Action<SA.Common.Models.Result> OnAuthFinished;
	public static Action<GK_LeaderboardResult> OnScoreSubmitted;

	public static void LoadLeaderboardInfo(string board) => Debug.Log("Leaderboard info loaded: " + board);
}

// Notifications, sharing, native UI

public class UM_NotificationController : Singleton<UM_NotificationController>
{
	public void ScheduleLocalNotification(string title, string message, int seconds) =>
		Debug.Log("Notification in " + seconds + " s: " + title + ": " + message);
}

public class AndroidNotificationManager : Singleton<AndroidNotificationManager>
{
	public event Action<int> OnNotificationIdLoaded;

	// The id comes from the environment variable LAUNCH_NOTIFICATION_ID (0: not launched from one).
	public void LocadAppLaunchNotificationId()
	{
		Host.Later(() => {
			int id;
			int.TryParse(Environment.GetEnvironmentVariable("LAUNCH_NOTIFICATION_ID"), out id);
			Debug.Log("Launch notification id: " + id);
			OnNotificationIdLoaded?.Invoke(id);
		});
	}
}

public static class UM_ShareUtility
{
	public static void FacebookShare(string text, Texture2D image = null) => Share("Facebook", text, image);
	public static void TwitterShare(string text, Texture2D image = null) => Share("Twitter", text, image);
	public static void WhatsappShare(string text, Texture2D image) => Share("WhatsApp", text, image);
	public static void ShareMedia(string caption, string text, Texture2D image = null) => Share("native", text, image);

	static void Share(string where, string text, Texture2D image) =>
		Debug.Log("Share (" + where + "): " + text + (image != null ? " with image" : ""));
}

public static class AndroidNativeUtility
{
	public static void ShowPreloader(string title, string message) => Debug.Log("Preloader shown: " + title + ", " + message);
	public static void HidePreloader() => Debug.Log("Preloader hidden");
}

public static class IOSNativePopUpManager
{
	public static void showMessage(string title, string message) =>
		Debug.Log("Popup: " + title.Trim() + ": " + message.Replace("\n", ", "));
}
