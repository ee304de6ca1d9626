/*
 * Exercises the AdsPlugin services object and the objects around it through the harness. Over the
 * first three frames the plugin starts analytics, ads, notifications, billing, Chartboost and game
 * services, printing one line per step. The tests check what each ad, purchase, share or analytics
 * call prints, and how popups, PlayerPrefs and the profile texts change. Some tests set AdsPlugin
 * fields or Application.platform before the first frame, because the start-up lines depend on
 * them. Output returns and clears what was printed, so calling it and ignoring the result drops
 * earlier lines before the next check.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

// The services plug-in, popups, the integration panel, start-up links and the leaderboard.
public class ServicesTests : Harness
{
	[Fact]
	public void PluginStartsEveryServiceAndOneSurvivesSceneLoads()
	{
		// The instance is taken before any frame, so after a trip to the city and back the same
		// object must still be the plugin, with one AdsPlugin among the scene roots.
		var plugin = AdsPlugin.Instance;
		// Three frames let every service start; Printed checks the lines in that start order.
		Frames(3);
		Printed("Analytics started: UA-00000000-1", "Unity Ads initialized", "AdMob banner shown", "AdMob interstitial loaded",
			"Launch notification id: 0", "Billing connected", "Chartboost started", "Signed in as Player");
		Assert.Equal("false", PlayerPrefs.GetString("RemoveAds"));
		// Billing connecting raises the only popup at start-up.
		Assert.Equal(new[] { "Billing Initiated Success" }, Popups());
		Assert.Equal("ca-app-pub-ios/interstitial", GoogleMobileAdSettings.Instance.IOS_InterstisialsUnitId);
		Assert.Equal("ca-app-pub-windows/banner", GoogleMobileAdSettings.Instance.WP8_BannersUnitId);
		Run("send Canvas PlayButtonClicked", "frames 5", "send Canvas HomeButtonClicked", "frames 5");
		Assert.Equal("Main_Menu", Host.SceneName);
		Assert.Same(plugin, AdsPlugin.Instance);
		Assert.Single(Host.Roots(), g => g.name == "AdsPlugin");
	}

	[Fact]
	public void UnityAdsWithoutGameIdLogsAnErrorAndStops()
	{
		// An empty game ID stops Unity Ads at the first frame with an error, and the success line
		// never follows.
		AdsPlugin.Instance.UnityAds_AndroidID = "";
		Frames(1);
		var text = Output();
		Assert.Contains("Error: Failed to initialize Unity Ads. Game ID is null or empty.", text);
		Assert.DoesNotContain("Unity Ads initialized", text);
	}

	[Fact]
	public void UnityAdsOnIosStartWithTheIosGameId()
	{
		// On iPhone the iOS game ID is used rather than the Android one.
		Application.platform = RuntimePlatform.IPhonePlayer;
		Frames(1);
		Assert.Contains("Initialize Unity Ads using Game ID 1234568", Output());
	}

	[Fact]
	public void AdsShowThroughEachNetwork()
	{
		// Each call prints one network's line in this order; the pause panel shows the loaded
		// interstitial, so the later static ad prints "not loaded" until a frame loads another,
		// which the last call then shows.
		Run("frames 3", "send AdsPlugin HideBanner", "send AdsPlugin GamePausePanel", "send AdsPlugin HomeButton", "send AdsPlugin SpecialAdsCalling",
			"send AdsPlugin SpecialStaticAds", "send AdsPlugin SpecialRewardedAds", "send AdsPlugin ShowMoreGames", "frames 1", "send AdsPlugin ShowAdmobInterstetials");
		Printed("AdMob banner hidden", "AdMob interstitial shown", "Unity ad shown (Finished)", "Chartboost interstitial shown",
			"AdMob interstitial not loaded", "Chartboost rewarded video shown", "Chartboost more apps shown", "AdMob interstitial loaded", "AdMob interstitial shown");
	}

	[Fact]
	public void RemoveAdsSilencesEveryAdButRewardedVideos()
	{
		Frames(3);
		// RemoveAds is set after start-up, and Output clears the start-up lines, so the empty
		// check sees only the fifteen ad calls.
		PlayerPrefs.SetString("RemoveAds", "true");
		Output();
		foreach (var call in new[] { "ShowBanner", "ShowAdmobInterstetials", "ShowUnity_SkipableVideo", "SpecialAdsCalling", "SpecialStaticAds",
			"EveryLoadingScreen", "GamePausePanel", "GameFailPanel", "GameCompletePanel", "MoreGameExitPanel", "ExitGamePanel", "ReplayButton",
			"HomeButton", "SettingsGamePanel", "ShowChartBoost_Interstitial" })
			Run("send AdsPlugin " + call);
		Assert.Equal("", Output());
		// Rewarded videos of all three networks still print their lines while RemoveAds is "true".
		Run("send AdsPlugin ShowRewardedVideoAd", "send AdsPlugin ShowChartBoost_RewardedVideo", "send AdsPlugin ShowUnityAds_RewardedVideo");
		Printed("AdMob rewarded video shown", "Chartboost rewarded video shown", "Unity ad shown (Finished)");
	}

	[Theory]
	[InlineData(ShowResult.Finished, "Get your reward")]
	[InlineData(ShowResult.Skipped, "Video Skipped")]
	[InlineData(ShowResult.Failed, "Video Failed")]
	public void UnityRewardedVideoResultShowsItsPopup(ShowResult result, string title)
	{
		// The start-up popup is dismissed so the result popup is the only one on the canvas.
		Run("frames 3", "send MyPopup PopUpAction", "frames 1");
		// The private nextResult field sets the outcome that the next Unity video reports.
		typeof(Advertisement).GetField("nextResult", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, result);
		// The two arguments name the PlayerPrefs key and the amount of the reward.
		Run("send AdsPlugin ShowUnityAds_RewardedVideo Coins 100");
		Assert.Equal(new[] { title }, Popups());
		// Only a finished video grants the reward, and only once.
		Run("send AdsPlugin ShowUnityAds_RewardedVideo");
		Assert.Equal(result == ShowResult.Finished ? 100 : 0, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void ChartboostRewardedVideoEventsAreLogged()
	{
		// The first call plays the cached video through display, complete, close and dismiss; the
		// second finds no ad and fails with NoAdFound.
		Run("frames 3", "send AdsPlugin ShowChartBoost_RewardedVideo", "send AdsPlugin ShowChartBoost_RewardedVideo");
		Printed("didInitialize: True", "didCacheRewardedVideo: Default", "shouldDisplayRewardedVideo @Default : True", "didDisplayRewardedVideo: Default",
			"didCompleteRewardedVideo: reward 1 at location Default", "didCloseRewardedVideo: Default", "didDismissRewardedVideo: Default",
			"didFailToLoadRewardedVideo: NoAdFound at location Default");
	}

	[Fact]
	public void PurchasesGoToTheStoreWithLocalPrices()
	{
		// Both purchases go to the store unpaid; TestPurchase uses the Android test product id.
		Run("frames 3", "send AdsPlugin Purchase_Consumable coins_100", "frames 1", "send AdsPlugin TestPurchase", "frames 1");
		Printed("Purchase coins_100: not paid", "Purchase android.test.Purchased: not paid");
		Assert.Equal("$1.99", AdsPlugin.Instance.getLocalizePrice("p_2"));
	}

	[Fact]
	public void NotificationsAreScheduledAndALaunchFromOneShowsItsPopup()
	{
		// Notification N is entry N-1: the last one too.
		foreach (var (id, reward) in new[] { ("2", "has reward?: True type of reward: Coins has value: 100"), ("1", "has reward?: False type of reward: Cash has value: 0") })
		{
			// The launch id is set only around Restart and the start-up frames and cleared in
			// finally, so the next pass and later tests start without it; id 2 carries a Coins
			// reward of 100, id 1 none.
			Environment.SetEnvironmentVariable("LAUNCH_NOTIFICATION_ID", id);
			try { Restart(); Frames(3); }
			finally { Environment.SetEnvironmentVariable("LAUNCH_NOTIFICATION_ID", null); }
			Assert.Contains("Notification ", Popups());
			Assert.Contains(reward, Get<Text>("PopUpMessage").text);
		}
		Output();
		// Scheduling prints each notification's delay and text: 3600 s is one hour, 86400 s one
		// day.
		Run("send AdsPlugin LocalNotifications");
		Printed("Notification in 3600 s: Game: Come back and save the city!", "Notification in 86400 s: Game: Your daily reward is waiting");
	}

	[Fact]
	public void SharingPostsTextTexturesAndScreenshots()
	{
		// The Facebook share prints at once, but the Twitter screenshot share only after a frame,
		// hence the two separate checks.
		Run("frames 1", "send Canvas Share", "send AdsPlugin Share_Facebook_Texture", "send AdsPlugin Share_Twitter_ScreenShot");
		Printed("Share (native): Play the city hero game!", "Share (Facebook): Play the city hero game! with image");
		Frames(1);
		Printed("Share (Twitter): Play the city hero game! with image");
	}

	[Fact]
	public void AnalyticsSendsScreensAndEvents()
	{
		// With one argument UpdateAnalytics sends a screen; with four it sends an event carrying
		// all four.
		Run("frames 1", "send AdsPlugin UpdateAnalytics Menu", "send AdsPlugin UpdateAnalytics Game Level Won 5");
		Printed("Analytics screen: Menu", "Analytics event: Game, Level, Won, 5");
	}

	[Fact]
	public void PopupSoundsOnlyWhenSoundsOnAndPolicyYesStoresConsent()
	{
		// Sounds is unset at start-up, so that popup plays nothing; once it is "True", pressing
		// the popup button plays the click.
		Frames(3);
		Assert.DoesNotContain("plays popup", Output());
		PlayerPrefs.SetString("Sounds", "True");
		// The arguments are title, message, button text and an action name; the PolicyYes action
		// stores PolicyAgreed as 1 and closes the popup.
		Get<GenericPopUp>("MyPopup").setPopUp("Privacy", "Do you agree?", "Yes", "PolicyYes");
		Assert.Equal(("Do you agree?", "Yes"), (Get<Text>("PopUpMessage").text, Get<Text>("PopUpButton").text));
		Run("send MyPopup PopUpAction", "frames 1");
		Printed("Sound: MyPopup plays click");
		Assert.Equal(1, PlayerPrefs.GetFloat("PolicyAgreed"));
		Assert.Empty(Popups());
	}

	[Fact]
	public void IntegrationPanelHandsItsCanvasAndForwardsButtons()
	{
		// In the city the panel hands out the menu's same Canvas and forwards buttons to the
		// plugin; after the plugin is destroyed and a frame passes, forwarded calls print nothing.
		Run("frames 3", "send Canvas PlayButtonClicked", "frames 5");
		Assert.Same(Find("Canvas"), AdsPlugin.Instance.GetCanvas());
		Output();
		Run("send Canvas ExitGamePanel", "send Canvas GameCompletePanel");
		Printed("AdMob interstitial shown", "Unity ad shown");
		UnityEngine.Object.Destroy(AdsPlugin.Instance.gameObject);
		Frames(1);
		Output();
		Run("send Canvas ShowBanner", "send Canvas ShowRewardedVideoAd", "send Canvas Purchase_Consumable p_1");
		Assert.Equal("", Output());
	}

	[Fact]
	public void PreloaderShowsOnceForConnectAndOnceForDisconnect()
	{
		// The text holds the start-up lines too; Split yields one more piece than there are
		// occurrences, so each line is expected exactly twice.
		Run("frames 3", "send UM_GameServiceManager Disconnect", "send UM_GameServiceManager Disconnect", "send Canvas ProfileAction", "frames 1");
		var text = Output();
		Assert.Equal(2, text.Split("Preloader shown").Length - 1);
		Assert.Equal(2, text.Split("Preloader hidden").Length - 1);
		Assert.Equal(2, text.Split("Signed in").Length - 1);
	}

	[Fact]
	public void BillingConnectionStartsSignInWhenSignedOut()
	{
		var plugin = AdsPlugin.Instance;
		// With hasServices off for the first frame, sign-in waits for the billing connection on a
		// later frame and is printed one frame after it.
		plugin.hasServices = false;
		Frames(1);
		plugin.hasServices = true;
		Frames(1);
		Assert.DoesNotContain("Signed in", Output());
		Frames(1);
		Assert.Contains("Signed in as Player", Output());
	}

	[Fact]
	public void LeaderboardShowsSignInAndAvatarAndOpensBoards()
	{
		Frames(1);
		// The profile reads Disconnected after one frame, then Connected with an avatar once
		// sign-in is done.
		Assert.Equal("Disconnected", Get<Text>("ProfileName").text);
		Frames(3);
		Assert.Equal("Connected", Get<Text>("ProfileName").text);
		Assert.NotNull(Get<Image>("ProfileAvatar").overrideSprite);
		// SubmitAchievement takes an id, an incremental flag and steps: ach_kills adds 5 steps,
		// ach_hero is unlocked outright.
		Run("send Canvas ShowLeaderBoardUI", "send Canvas ShowAchievementUI", "send Canvas ResetAchievements",
			"send Canvas SubmitAchievement ach_kills true 5", "send Canvas SubmitAchievement ach_hero false 0", "frames 1");
		Printed("Popup: Player Authed: ID: G:1, Alias: Player", "Score 100 submitted to leaderboard_high_score",
			"Leaderboard leaderboard_high_score: Player 100", "Achievements shown", "Achievements reset", "Achievement ach_kills +5",
			"Achievement unlocked: ach_hero", "Popup: Leaderboard 100: Score: 100, Rank:1");
	}

	[Fact]
	public void LeaderboardAnswersOnceAfterReturnToMenu()
	{
		// The trip to the city and home reloads the menu; two pieces from Split mean one
		// leaderboard popup, not one per menu load.
		Run("frames 3", "send Canvas PlayButtonClicked", "frames 5", "send Canvas HomeButtonClicked", "frames 8");
		Output();
		Run("send Canvas ShowLeaderBoardUI", "frames 1");
		Assert.Equal(2, Output().Split("Popup: Leaderboard").Length);
	}

	[Fact]
	public void SignedOutScreenActionsSignInFirst()
	{
		// While signed out, profile, achievements and reset open nothing and start sign-in
		// instead.
		Run("frames 3", "send UM_GameServiceManager Disconnect", "frames 1");
		Assert.Equal("Disconnected", Get<Text>("ProfileName").text);
		Output();
		Run("send Canvas ProfileAction", "send Canvas ShowAchievementUI", "send Canvas ResetAchievements", "frames 1");
		var text = Output();
		Assert.DoesNotContain("Leaderboard leaderboard", text);
		Assert.DoesNotContain("Achievements", text);
		Assert.Contains("Signed in as Player", text);
	}
}
