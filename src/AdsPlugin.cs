/*
 * Manages ads, analytics, in-app purchases, local notifications, social sharing and game-service
 * sign-in from one MonoBehaviour that persists across scenes. Start reads the Inspector flags,
 * starts each enabled service and connects that service's SDK callbacks to private handlers here.
 * The PlayerPrefs string "RemoveAds" is shared state: Start sets it to "false" if it is missing, a
 * remove_ads purchase sets it to "true", and the banner, interstitial and skippable-video methods
 * return early when it reads "true". Placement methods such as GamePausePanel show a loaded AdMob
 * interstitial if there is one and otherwise fall through to Unity Ads. Reward amounts are stored
 * in _value and _reward before a Unity rewarded video and added to PlayerPrefs when it finishes.
 * Result popups are cloned from PopUpObj under CanvasObj.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using ChartboostSDK;
using Advertisements = UnityEngine.Advertisements;
using UnityEngine.Advertisements;

/// <summary>
/// Meant to exist once: Awake keeps the first instance alive across scene loads and destroys any
/// later copy, and other code reaches the survivor through Instance.
/// </summary>
public class AdsPlugin : MonoBehaviour {

	/// <summary>
	/// Filled lazily by Instance rather than in Awake, so it stays null until something reads
	/// Instance.
	/// </summary>
	protected static AdsPlugin _instance = null;

	/// <summary>
	/// Gates the popups in the result and billing handlers. The "Video Not Available" popup in
	/// SpecialRewardedAds does not check it.
	/// </summary>
	public bool NeedPopup;

	/// <summary>
	/// Parent for every cloned popup. It must be non-null whenever a popup is created, because
	/// SetParent reads CanvasObj.transform.
	/// </summary>
	public GameObject CanvasObj;

	/// <summary>
	/// Prefab cloned for each popup. It must carry a GenericPopUp component, because every popup
	/// path calls GetComponent&lt;GenericPopUp&gt;().setPopUp on the clone.
	/// </summary>
	public GameObject PopUpObj;

	/// <summary>
	/// Start reads these toggles once to decide which services to start, so changing one later does
	/// not start or stop a service.
	/// </summary>
	public bool hasUnityAds;
	public bool hasGoogleMobileAds;
	public bool hasHeyzappAds;
	public bool hasChartboostAds;
	public bool hasLocalNotification;
	public bool hasAnalytics;
	public bool hasInappPurchases;



	/// <summary>
	/// /Google ad settings
	/// </summary>
	/// 
	[Header("	***Google Ads Settings***")]
	public myPlatform[] Settings;

	/// <summary>
	/// Handle returned by CreateAdBanner in StartAdmob and passed to ShowBanner and HideBanner. It
	/// holds the default 0 until StartAdmob has run.
	/// </summary>
	private int banner;

	/// <summary>
	/// One Inspector entry per target platform. StartAdmob copies its three IDs into the matching
	/// GoogleMobileAdSettings fields by PlatformType. If two entries share a type, the later
	/// entry's IDs overwrite the earlier ones.
	/// </summary>
	[System.Serializable]
	public class myPlatform {
		public typeOfPlatform PlatformType;

		[HideInInspector]
		public string Name = "Google Mobile Ads";

		[Tooltip("Please enter the Banner ads ID ~AldeVia")]
		[Space(10)]
		public string AdmobBannerID = string.Empty;

		[Space(10)]
		[Tooltip("Please enter the Admob interstitial ads ID ~AldeVia")]
		public string AdmobInterstetialID = string.Empty;

		[Space(10)]
		[Tooltip("Please enter the Admob rewarded video ads ID ~AldeVia")]
		public string AdmobRewardedVideoID = string.Empty;

		public string getBannerID()
		{
			return AdmobBannerID;
		}

		public string getInterstitialID()
		{
			return AdmobInterstetialID;
		}

		public string getRewardedID()
		{
			return AdmobRewardedVideoID;
		}

		/// <summary>
		/// Selects which group of GoogleMobileAdSettings fields StartAdmob writes: Google selects
		/// the Android fields, IOS the iOS fields and Windows the WP8 fields.
		/// </summary>
		public enum typeOfPlatform{
			Google,
			Windows,
			IOS
		}
	}

	/// <summary>
	/// This object survives scene loads but scene canvases do not, so each new scene can pass in
	/// its own canvas here for popups to attach to.
	/// </summary>
	public void SetCanvas(GameObject _ParentForPopUp)
	{
		CanvasObj = _ParentForPopUp;
	}

	public GameObject GetCanvas()
	{
		return CanvasObj;
	}

	/// <summary>
	/// Static, so it survives scene loads and outlives the destroyed copies. Once it is true, every
	/// later AdsPlugin that wakes destroys its own GameObject.
	/// </summary>
	private static bool ObjCreated;

	/// <summary>
	/// On first use, finds an active AdsPlugin in the scene and caches it. If none exists, it
	/// returns null and searches again on the next call.
	/// </summary>
	public static AdsPlugin Instance{
		get{
			
			if (_instance == null) {
				
				_instance = GameObject.FindObjectOfType (typeof(AdsPlugin)) as AdsPlugin;
			}
			
			return _instance;
		}
	}

	void Awake()
	{
		// The first instance marks itself persistent. A copy loaded with a later scene sees the
		// flag already set and removes itself, so the original's subscriptions and state remain
		// the only ones.
		if (!ObjCreated) {
			DontDestroyOnLoad (this.gameObject);
			ObjCreated = true;
		} else {
			Destroy (this.gameObject);
		}
	}

	void Start () {

		// Makes sure the key always holds a string, so the Equals("true") checks elsewhere compare
		// against "false" on a fresh install.
		if (!PlayerPrefs.HasKey ("RemoveAds")) {
			PlayerPrefs.SetString ("RemoveAds", "false");
		}

		if (hasAnalytics) {
			StartGoogleAnalytics ();
		}

		if (hasGoogleMobileAds) {
			StartAdmob ();
		}

		if (hasUnityAds) {
			StartUnityAds ();
		}

		if (hasLocalNotification) {
			LoadLaunchNotification ();
		}
		if (hasInappPurchases) {
			// Connects billing and then subscribes the handlers. OnPurchaseFlowFinishedAction
			// removes itself after each result, and each purchase method adds it again before
			// buying.
			UM_InAppPurchaseManager.Client.Connect();
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;
		}

		if (hasChartboostAds) {
			StartChartboost ();
			Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		}

		// hasServices is declared near the end of the class. Connect is requested only while the
		// service is not already connected.
		if (hasServices) {

			if (SA.Common.Pattern.Singleton<UM_GameServiceManager>.Instance.ConnectionSate != UM_ConnectionState.CONNECTED)
			{
				SA.Common.Pattern.Singleton<UM_GameServiceManager>.Instance.Connect();
			}


		}
		// These two interstitial handlers are subscribed regardless of hasGoogleMobileAds, so
		// isInterstitialsAvailable follows UM_AdManager whenever it raises these events.
		UM_AdManager.OnInterstitialClosed += InterstitialsClosed;
		UM_AdManager.OnInterstitialLoaded += InterstitialsLoaded;



	}

	#region "AdMobAds"

	/// <summary>
	/// Writes the per-platform unit IDs before Init is called, then requests the first
	/// interstitial, creates a bottom-centre smart banner and starts loading a rewarded video.
	/// Settings must be non-null for the loop.
	/// </summary>
	public void StartAdmob()
	{
		
		for (int i = 0; i < Settings.Length; i++) {
			if (Settings [i].PlatformType == myPlatform.typeOfPlatform.Google) {

				GoogleMobileAdSettings.Instance.Android_BannersUnitId = Settings [i].getBannerID ();
				GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId = Settings [i].getInterstitialID ();
				GoogleMobileAdSettings.Instance.Android_RewardedVideoAdUnitId = Settings [i].getRewardedID ();

				// Only the Google entry also passes its rewarded ID straight to
				// AndroidAdMobController, which serves all the rewarded load and show calls below.
				SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.SetRewardedVideoAdUnitID(Settings [i].getRewardedID ());
			}
			else if (Settings [i].PlatformType == myPlatform.typeOfPlatform.IOS) {

				GoogleMobileAdSettings.Instance.IOS_BannersUnitId = Settings [i].getBannerID ();
				GoogleMobileAdSettings.Instance.IOS_InterstisialsUnitId = Settings [i].getInterstitialID ();
				GoogleMobileAdSettings.Instance.IOS_RewardedVideoAdUnitId = Settings [i].getRewardedID ();
			}
			else if (Settings [i].PlatformType == myPlatform.typeOfPlatform.Windows) {

				GoogleMobileAdSettings.Instance.WP8_BannersUnitId = Settings [i].getBannerID ();
				GoogleMobileAdSettings.Instance.WP8_InterstisialsUnitId = Settings [i].getInterstitialID ();
				GoogleMobileAdSettings.Instance.WP8_RewardedVideoAdUnitId = Settings [i].getRewardedID ();
			}
		}
		// Both handlers call LoadRewardedVideoAd, so a new request is made after every load and
		// after every close.
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoLoaded += RewardedLoaded;
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.OnRewardedVideoAdClosed += RewardedClosed;
		UM_AdManager.ResetActions();

		UM_AdManager.Init();
		UM_AdManager.StartInterstitialAd();
		UM_AdManager.LoadInterstitialAd();
		// The returned id is kept so ShowBanner and HideBanner can address this banner.
		banner = UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
		LoadRewardedVideoAd ();


	}

	public void RewardedLoaded()
	{	
		LoadRewardedVideoAd ();
	}
	public void RewardedClosed()
	{
		LoadRewardedVideoAd ();
	}

	/// <summary>
	/// Returns without showing anything once RemoveAds is "true". HideBanner has no such check, so
	/// a banner can still be hidden after ads are removed.
	/// </summary>
	public void ShowBanner()
	{
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		UM_AdManager.ShowBanner(banner);
	}

	public void HideBanner()
	{
		UM_AdManager.HideBanner(banner);
	}
	/// <summary>
	/// Set true by the loaded event and false by the closed event. Showing an interstitial does not
	/// clear it; only the close does. The placement methods read it to decide whether AdMob gets
	/// the slot.
	/// </summary>
	private bool isInterstitialsAvailable;

	private void InterstitialsLoaded()
	{
		isInterstitialsAvailable = true;
	}
	/// <summary>
	/// Clears the flag and requests the next interstitial, so the next placement falls back to
	/// Unity Ads until the load event fires again.
	/// </summary>
	private void InterstitialsClosed()
	{
		isInterstitialsAvailable = false;
		UM_AdManager.LoadInterstitialAd();
	}


	public void ShowAdmobInterstetials()
	{
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		UM_AdManager.ShowInterstitialAd();
	}
	/// <summary>
	/// Neither rewarded call checks RemoveAds, so rewarded videos stay available after ads are
	/// removed.
	/// </summary>
	public void LoadRewardedVideoAd()
	{
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.LoadRewardedVideo();
	}
	public void ShowRewardedVideoAd()
	{
		SA.Common.Pattern.Singleton<AndroidAdMobController>.Instance.ShowRewardedVideo();
	}


	#endregion

	#region "UnityAds"

	[Tooltip("Please enter the Unity ID according to your plateform ~AldeVia")]
	public string UnityAds_AndroidID = string.Empty;
	public string UnityAds_iOSID = string.Empty;
	/// <summary>
	/// Placement passed to IsReady and Show by both ShowUnityAds_RewardedVideo overloads.
	/// </summary>
	public string UnityAds_zoneID = string.Empty;
	[Space(10)]
	[Header("	***Unity Ads Settings***")]
	public bool UnityTestAds;

	/// <summary>
	/// Selects the iOS game ID on iPhone players and the Android ID on every other platform. It
	/// then stops with a log at the first failing guard: missing ID, unsupported platform or
	/// already initialised.
	/// </summary>
	public void StartUnityAds()
	{
		
			string gameID = Application.platform == RuntimePlatform.IPhonePlayer ? UnityAds_iOSID : UnityAds_AndroidID;

			if (string.IsNullOrEmpty(gameID))
			{
				Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
				return ;
			}

			if (!Advertisements.Advertisement.isSupported)
			{
				Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
				return ;
			}

			if (Advertisements.Advertisement.isInitialized)
			{
				Debug.Log("Unity Ads is already initialized.");
				return ;
			}

			Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", gameID, (UnityTestAds ? "enabled" : "disabled")));

			// The two-argument overload is used only when test mode is on. Otherwise the
			// single-argument overload is called.
			if (UnityTestAds) {
				Advertisements.Advertisement.Initialize (gameID, UnityTestAds);
			}
			else{

				Advertisements.Advertisement.Initialize (gameID);
			}

		
	}
	/// <summary>
	/// Returns true unconditionally, so every caller that tests it takes its Unity Ads branch
	/// whenever the branches before it fail.
	/// </summary>
	public bool hasUnityAds_SkippableVideo()
	{
		return true;
	}
	public bool hasUnityAds_RewardedVideo()
	{
		return true;
	}
	public bool hasChartBoostAds_RewardedVideo()
	{
		if (Chartboost.hasRewardedVideo(CBLocation.Default))
			return true;
		else
			return false;
		
	
	}
	/// <summary>
	/// Uses the default placement and does nothing if no ad is ready.
	/// </summary>
	public void ShowUnity_SkipableVideo()
	{
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (Advertisements.Advertisement.IsReady())
		{
			
			Advertisements.Advertisement.Show();
		}
	}
	/// <summary>
	/// Stores the reward only when an ad is ready, then shows with HandleShowResult as callback.
	/// Example: ("Coins", 50) with PlayerPrefs Coins at 120 gives Coins 170 after a finished view.
	/// </summary>
	public void ShowUnityAds_RewardedVideo(string typeOfReward, int valueOfReward)
	{
		
		if (Advertisements.Advertisement.IsReady(UnityAds_zoneID)) 
		{ 
			_value = valueOfReward;
			_reward = typeOfReward;
			var options = new ShowOptions { 
				resultCallback = HandleShowResult 
			};  
			Advertisement.Show(UnityAds_zoneID, options); 
		}
	}
	/// <summary>
	/// Stores no reward of its own. HandleShowResult pays only if _reward was set earlier and not
	/// yet cleared.
	/// </summary>
	public void ShowUnityAds_RewardedVideo()
	{
		if (Advertisements.Advertisement.IsReady(UnityAds_zoneID)) 
		{ 
			var options = new ShowOptions { 
				resultCallback = HandleShowResult 
			};  
			Advertisement.Show(UnityAds_zoneID, options); 
		}
	}
	/// <summary>
	/// The reward pair is stored by the Unity and Chartboost rewarded overloads. It is read and
	/// cleared only in HandleShowResult, the Unity Ads show callback.
	/// </summary>
	private int _value;
	private string _reward;



	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("Video completed. User rewarded credits.");
			// PlayerPrefs.GetInt returns 0 for a missing key, so a first reward creates the key
			// with exactly _value. A null _reward means nothing was stored, and no key is touched.
			if (_reward != null)
				PlayerPrefs.SetInt (_reward, PlayerPrefs.GetInt (_reward) + _value);

			if (NeedPopup) {
				GameObject PopUpObjUnity = Instantiate (PopUpObj);
				PopUpObjUnity.name = "MyPopup";
				PopUpObjUnity.transform.SetParent (CanvasObj.transform, false);

				PopUpObjUnity.GetComponent<GenericPopUp> ().setPopUp ("Get your reward", 
					"You have completed the video, collect your reward of (Unity)", "Collect", "ok");
			}
			break;
		case ShowResult.Skipped:
			Debug.LogWarning ("Video was skipped.");
			if (NeedPopup) {
				GameObject PopUpObjUnity = Instantiate (PopUpObj);
				PopUpObjUnity.name = "MyPopup";
				PopUpObjUnity.transform.SetParent (CanvasObj.transform, false);

				PopUpObjUnity.GetComponent<GenericPopUp> ().setPopUp ("Video Skipped", 
					"You have skipped the video, try again (Unity) ", "OK", "ok");
			}
			break;
		case ShowResult.Failed:
			Debug.LogError ("Video failed to show.");
			if (NeedPopup) {
				GameObject PopUpObjUnity = Instantiate (PopUpObj);
				PopUpObjUnity.name = "MyPopup";
				PopUpObjUnity.transform.SetParent (CanvasObj.transform, false);

				PopUpObjUnity.GetComponent<GenericPopUp> ().setPopUp ("Video Failed", 
					"Check you internet connection (Unity)", "OK", "ok");
			}
			break;
		}
		// Cleared after every result, so a skipped or failed view discards the stored reward
		// instead of carrying it over to the next show.
		_reward = null;
	}
	#endregion

	#region "Special_Calls"

	/// <summary>
	/// Prefers a cached Chartboost interstitial at the default location. Otherwise it calls
	/// ShowUnity_SkipableVideo, because hasUnityAds_SkippableVideo returns true.
	/// </summary>
	public void SpecialAdsCalling()
	{
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			ShowChartBoost_Interstitial ();
		}
		else if (hasUnityAds_SkippableVideo ())
			ShowUnity_SkipableVideo ();

	}
	#endregion
	#region "SpecialStatic"
	/// <summary>
	/// Same Chartboost-first check as SpecialAdsCalling, but it falls back to the AdMob
	/// interstitial instead of Unity Ads.
	/// </summary>
	public void SpecialStaticAds()
	{
		
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			ShowChartBoost_Interstitial ();
		}
		else
			ShowAdmobInterstetials ();

	}
	#endregion

	#region "SPecialRewarded"
	/// <summary>
	/// No RemoveAds check and no stored reward. Because hasUnityAds_RewardedVideo returns true, the
	/// Unity branch runs whenever Chartboost has no rewarded video cached.
	/// </summary>
	public void SpecialRewardedAds(){
		if (Chartboost.hasRewardedVideo(CBLocation.Default))
		{
			ShowChartBoost_RewardedVideo ();
		}
		else if (hasUnityAds_RewardedVideo ())
			ShowUnityAds_RewardedVideo ();
		else {
			GameObject PopUpObjSpecial = Instantiate (PopUpObj);
			PopUpObjSpecial.name = "MyPopup";
			PopUpObjSpecial.transform.SetParent (CanvasObj.transform, false);
			PopUpObjSpecial.GetComponent<GenericPopUp> ().setPopUp ("Video Not Available", "Please Check your Internet Connection", "OK", "ok");	
		}
	}
	#endregion

	#region "AdmobCalls"
	/// <summary>
	/// Placement choice shared by the panel and button methods below: a loaded AdMob interstitial
	/// first, otherwise Advertisement.Show on the default placement. That call runs without the
	/// IsReady check that ShowUnity_SkipableVideo makes.
	/// </summary>
	public void EveryLoadingScreen()
	{
		
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}

		if (isInterstitialsAvailable)
		{
			
			ShowAdmobInterstetials();
		}
		else if (hasUnityAds_SkippableVideo()){
			Advertisements.Advertisement.Show();
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}

	}
	/// <summary>
	/// Same gate and same AdMob-then-Unity choice as EveryLoadingScreen.
	/// </summary>
	public void GamePausePanel()
	{

		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}

		if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else if (hasUnityAds_SkippableVideo()){
			Advertisements.Advertisement.Show();
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}

	}
	/// <summary>
	/// Identical selection to EveryLoadingScreen; only the call site differs.
	/// </summary>
	public void GameFailPanel()
	{
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}

		if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else if (hasUnityAds_SkippableVideo()){
			Advertisements.Advertisement.Show();
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}

	}
	/// <summary>
	/// Identical selection to EveryLoadingScreen.
	/// </summary>
	public void GameCompletePanel()
	{
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}

		if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else if (hasUnityAds_SkippableVideo()){
			Advertisements.Advertisement.Show();
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}

	}
	/// <summary>
	/// Identical selection to EveryLoadingScreen.
	/// </summary>
	public void MoreGameExitPanel()
	{
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}

		if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else if (hasUnityAds_SkippableVideo()){
			Advertisements.Advertisement.Show();
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}

	}
	/// <summary>
	/// Identical selection to EveryLoadingScreen.
	/// </summary>
	public void ExitGamePanel()
	{
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}

		if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else if (hasUnityAds_SkippableVideo()){
			Advertisements.Advertisement.Show();
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}

	}
	/// <summary>
	/// Identical selection to EveryLoadingScreen.
	/// </summary>
	public void ReplayButton()
	{
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}

		if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else if (hasUnityAds_SkippableVideo()){
			Advertisements.Advertisement.Show();
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}

	}
	/// <summary>
	/// Identical selection to EveryLoadingScreen.
	/// </summary>
	public void HomeButton()
	{
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}

		if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else if (hasUnityAds_SkippableVideo()){
			Advertisements.Advertisement.Show();
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
	}
    /// <summary>
    /// Identical selection to EveryLoadingScreen; the early return is written without braces.
    /// </summary>
    public void SettingsGamePanel()
    {
        if (PlayerPrefs.GetString("RemoveAds").Equals("true"))
			return;


		if (isInterstitialsAvailable)
		{
			ShowAdmobInterstetials();
		}
		else if (hasUnityAds_SkippableVideo()){
			Advertisements.Advertisement.Show();
		}
		else if (Chartboost.hasInterstitial(CBLocation.Default))
		{
			Chartboost.showInterstitial(CBLocation.Default);
		}
	}
    #endregion

    #region "GoogleAnalytics"

    [Header("	***Google Analytics Settings***")]
	[Space(10)]
	[Tooltip("Please enter the Google Analytics Tracking ID ~AldeVia")]
	public string AnalyticsID = string.Empty;

	/// <summary>
	/// The tracking ID is set before StartTracking, so the hits sent by the UpdateAnalytics
	/// overloads go to AnalyticsID.
	/// </summary>
	public void StartGoogleAnalytics() 
	{
		
		SA.Analytics.Google.Manager.SetTrackingId(AnalyticsID);
		SA.Analytics.Google.Manager.StartTracking();
	}


	/// <summary>
	/// Sends a screen-view hit named after the given screen.
	/// </summary>
	public void UpdateAnalytics(string ScreenName)
	{
		SA.Analytics.Google.Manager.Client.SendScreenHit(ScreenName);
	}
	/// <summary>
	/// Sends an event hit. value defaults to 1 when the caller omits it.
	/// </summary>
	public void UpdateAnalytics(string Cat,string Act,string Label,int value = 1)
	{
		SA.Analytics.Google.Manager.Client.SendEventHit(Cat,Act,Label,value);
	}

	#endregion

	#region "Heyzapp"
	[Header("	***Heyzapp Ads Settings***")]
	[Space(10)]
	[TextArea]
	public string HeyzappID = string.Empty;
	#endregion

	#region "InAppPurchases"

	/// <summary>
	/// Serializable containers for Inspector data. Consumable pairs a product ID with Cash and
	/// Coins amounts; NonConsumable pairs a product ID with a key name.
	/// </summary>
	[System.Serializable]
	public class InAppsManager {
		public Consumable[] Consumable;
		public NonConsumable[] NonConsumable;

	}

	[System.Serializable]
	public class Consumable {
		public string BundleID;
		public int Cash;
		public int Coins;
	}

	[System.Serializable]
	public class NonConsumable {
		public string BundleID;

		/// <summary>
		/// Inside NonConsumable this string field hides UnityEngine.PlayerPrefs, so any code in
		/// that class that names PlayerPrefs reaches the field.
		/// </summary>
		public string PlayerPrefs;

	}

	[Header("	***In-App Purchases Settings***")]
	[Space(10)]
	private int inapp;
	
	#region "InAppCallbacks"
	/// <summary>
	/// Only reports the billing connection result through a popup. The purchase methods check
	/// Client.IsConnected themselves rather than relying on this callback.
	/// </summary>
	void OnConnectFinished (UM_BillingConnectionResult result) {
		
		if(result.isSuccess) {
			if (NeedPopup) {
				GameObject PopUpInappObj = Instantiate (PopUpObj);
				PopUpInappObj.name = "MyPopup";
				PopUpInappObj.transform.SetParent (CanvasObj.transform, false);


				PopUpInappObj.GetComponent<GenericPopUp> ().setPopUp ("Billing Initiated Success", "Successful to purchased (inapp)", "OK", "ok");
			}
		} else {
			if (NeedPopup) {
				GameObject PopUpInappObj = Instantiate (PopUpObj);
				PopUpInappObj.name = "MyPopup";
				PopUpInappObj.transform.SetParent (CanvasObj.transform, false);


				PopUpInappObj.GetComponent<GenericPopUp> ().setPopUp ("Billing Initiated Failed", "Failed to purchased (inapp)", "OK", "ok");
			}
		}
	}
	
	/// <summary>
	/// Removes itself first, so each subscription handles a single purchase result. Start
	/// subscribes once, and every purchase call subscribes again before buying.
	/// </summary>
	private void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {

		UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
		
		if(result.isSuccess) {

			if (NeedPopup) {

				string message = string.Empty;
				GameObject PopUpInappPurchaseObj = Instantiate (PopUpObj);
				PopUpInappPurchaseObj.name = "MyPopup";
				// Matches product IDs to PlayerPrefs writes. p_1, p_2 and p_3 each store
				// "purchased" under their own key. remove_ads stores "true" under RemoveAds, which
				// every ad gate checks. unlock_all writes all three player keys. Any other ID
				// still shows the success popup, with an empty message.
				if (result.product.id == "p_1") {

					PlayerPrefs.SetString ("p_1", "purchased");
					message = "Player One purchased";
				
				} else if (result.product.id == "p_2") {
				
					PlayerPrefs.SetString ("p_2", "purchased");
					message = "Player two purchased";
				} else if (result.product.id == "p_3") {
				
					PlayerPrefs.SetString ("p_3", "purchased");
					message = "Player three purchased";
				} else if (result.product.id == "remove_ads") {
				
					PlayerPrefs.SetString ("RemoveAds", "true");
					message = "You have purchased ads successfuly, Now enjoy ads free game ";
				} else if (result.product.id == "unlock_all") {
				
					PlayerPrefs.SetString ("p_1", "purchased");
					PlayerPrefs.SetString ("p_2", "purchased");
					PlayerPrefs.SetString ("p_3", "purchased");
					message = string.Empty;
				}

				PopUpInappPurchaseObj.transform.SetParent (CanvasObj.transform, false);
				PopUpInappPurchaseObj.GetComponent<GenericPopUp> ().setPopUp ("Purchase success", message, "OK", "ok");

			}
		}
	}
	#endregion

	#region "TestPurchase"
	/// <summary>
	/// Uses the Android purchase manager directly with a test product ID, while checking connection
	/// and subscribing through the cross-platform client.
	/// </summary>
	public void TestPurchase ()
	{
		
		if (UM_InAppPurchaseManager.Client.IsConnected)
		{
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			AndroidInAppPurchaseManager.Instance.Purchase ("android.test.Purchased");		
		}
		else{
			if (NeedPopup) {
				GameObject PopUpInappPurchaseObj = Instantiate (PopUpObj);
				PopUpInappPurchaseObj.name = "MyPopup";
				PopUpInappPurchaseObj.transform.SetParent (CanvasObj.transform, false);

				string message = "Inapp manager not initiated (Inapp)";
				PopUpInappPurchaseObj.GetComponent<GenericPopUp> ().setPopUp ("Error", message, "OK", "ok");
			}
		}
	}
	#endregion

	#region "Purchase_LocalPrice"
	/// <summary>
	/// Asks the client whether the product is already owned before buying, so an owned item
	/// produces the "Already purchased" popup instead of a second purchase.
	/// </summary>
	public void Purchase_NonConsumable (string InAppID)
	{
		
		print ("inapp_ID=="+InAppID);
		if (UM_InAppPurchaseManager.Client.IsConnected) {

			if (UM_InAppPurchaseManager.Client.IsProductPurchased(InAppID))
			{
				if (NeedPopup) {
					GameObject PopUpInappPurchaseObj = Instantiate (PopUpObj);
					PopUpInappPurchaseObj.name = "MyPopup";
					PopUpInappPurchaseObj.transform.SetParent (CanvasObj.transform, false);

					string message = "You have already purchased this product: " + InAppID + " (Inapp)";
					PopUpInappPurchaseObj.GetComponent<GenericPopUp> ().setPopUp ("Already purchased", message, "OK", "ok");
				}
			}
			else
			{
				UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
				UM_InAppPurchaseManager.Client.Purchase (InAppID);
			}

		} else {
			if (NeedPopup) {
				GameObject PopUpInappPurchaseObj = Instantiate (PopUpObj);
				PopUpInappPurchaseObj.name = "MyPopup";
				PopUpInappPurchaseObj.transform.SetParent (CanvasObj.transform, false);

				string message = "Inapp manager not initiated (Inapp)";
				PopUpInappPurchaseObj.GetComponent<GenericPopUp> ().setPopUp ("Error", message, "OK", "ok");
			}
		}
	}



	/// <summary>
	/// Unlike Purchase_NonConsumable, it makes no ownership check, so the same ID can be bought
	/// repeatedly.
	/// </summary>
	public void Purchase_Consumable (string InAppID)
	{

		
		if (UM_InAppPurchaseManager.Client.IsConnected) {
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.Client.Purchase (InAppID);
		} else {
			if (NeedPopup) {
				GameObject PopUpInappPurchaseObj = Instantiate (PopUpObj);
				PopUpInappPurchaseObj.name = "MyPopup";
				PopUpInappPurchaseObj.transform.SetParent (CanvasObj.transform, false);

				string message = "Inapp manager not initiated (Inapp)";
				PopUpInappPurchaseObj.GetComponent<GenericPopUp> ().setPopUp ("Error", message, "OK", "ok");
			}
		}
	}

	/// <summary>
	/// Reads the price from the Android inventory. It depends on product details for ProductID
	/// having been loaded there.
	/// </summary>
	public string getLocalizePrice(string ProductID)
	{
		return AndroidInAppPurchaseManager.Client.Inventory.GetProductDetails (ProductID).LocalizedPrice;
	}
	#endregion
	#endregion

	#region "LocalNotifications"
	/// <summary>
	/// OnNotificationIdLoaded treats launch notification id N as element N-1 of this array, so
	/// element order matters.
	/// </summary>
	[Header("	***Local Notifications Settings***")]
	[Tooltip("Please create the notification that you want to be in your game.Also it has settings fo rewards after this notification ~AldeVia")]
	[Space(10)]
	public NotificationManager[] notificationmanager;

	/// <summary>
	/// Seconds is the scheduling delay passed to ScheduleLocalNotification. The reward fields are
	/// only quoted in the launch popup text here.
	/// </summary>
	[System.Serializable]
	public class NotificationManager{
		public string Description;
		public int Seconds;
		public bool isRewarded;
		public rType TypeOfReward;
		public int ValueRewards;
		public enum rType{
			Cash,
			Gold,
			Coins
		}
	}
	#region "localNotification"
	/// <summary>
	/// Schedules one notification per element, titled with the product name. Start does not call
	/// it.
	/// </summary>
	public void LocalNotifications()
	{

		for (int i = 0; i < notificationmanager.Length; i++) {
			
			SA.Common.Pattern.Singleton<UM_NotificationController>.Instance.ScheduleLocalNotification(Application.productName, notificationmanager[i].Description, notificationmanager[i].Seconds);

		}
	}
	#endregion

	#region "AppLaunch notification"
	private void LoadLaunchNotification()
	{
		// Subscribes before requesting the id, so the result reaches OnNotificationIdLoaded.
		SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
		SA.Common.Pattern.Singleton<AndroidNotificationManager>.Instance.LocadAppLaunchNotificationId ();

	}
	#endregion
	#region "OnNotificationLoaded"
	private void OnNotificationIdLoaded(int notificationid)
	{
		// The id >= 1 check keeps the index notificationid - 1 from going negative. Ids above the
		// array length are out of range. Example: id 2 reads element 1.
		if (NeedPopup && notificationid >= 1) {
			GameObject PopUpLaunchNotificationObj = Instantiate (PopUpObj);
			PopUpLaunchNotificationObj.name = "MyPopup";
			PopUpLaunchNotificationObj.transform.SetParent (CanvasObj.transform, false);

			string message = "App was laucnhed with notification id: " + notificationid.ToString () + " has reward?: " + notificationmanager[notificationid - 1].isRewarded.ToString()
			+ " type of reward: " + notificationmanager[notificationid - 1].TypeOfReward.ToString() + " has value: " + notificationmanager[notificationid - 1].ValueRewards.ToString() +  " (Local Notifications)";
			PopUpLaunchNotificationObj.GetComponent<GenericPopUp> ().setPopUp ("Notification ", message, "OK", "ok");
		}
	}
	#endregion
	#endregion

	#region "SocialSharing"

	/// <summary>
	/// Text shared by every share path; for Native_Text it is paired with the product name as
	/// title.
	/// </summary>
	[TextArea]
	public string Description;

	public Texture2D ShareTexture;

	public typeOfSharing ShareType;
	public enum typeOfSharing{
		
			Native_Text,
			Native_ScreenShot,
			Facebook_Text,
			Facebook_ScreenShot,
			Facebook_Texture,
			WhatsApp,
			Twitter_text,
		Twitter_ScreenShot

	};
	/// <summary>
	/// Checked only by Share. The Share_* methods below ignore it.
	/// </summary>
	[Space(10)]
	[Header("	***Social Sharing Settings***")]
	public bool CanShare = true;
	/// <summary>
	/// Dispatches on ShareType. The screenshot variants run as coroutines because they must wait
	/// for the frame to finish rendering.
	/// </summary>
	public void Share()
	{
		if (CanShare) {
			
			if (ShareType == typeOfSharing.Facebook_Text) {
				UM_ShareUtility.FacebookShare (Description);
			} else if (ShareType == typeOfSharing.Facebook_ScreenShot) {
				StartCoroutine (PostFBScreenshot ());
			} else if (ShareType == typeOfSharing.Facebook_Texture) {
				UM_ShareUtility.FacebookShare (Description, ShareTexture);
			} else if (ShareType == typeOfSharing.Native_Text) {
				UM_ShareUtility.ShareMedia (Application.productName, Description);
			} else if (ShareType == typeOfSharing.Native_ScreenShot) {
				StartCoroutine (PostScreenshot ());
			} else if (ShareType == typeOfSharing.Twitter_text) {
				UM_ShareUtility.TwitterShare (Description);
			} else if (ShareType == typeOfSharing.Twitter_ScreenShot) {
				StartCoroutine (PostTwitterScreenshot ());
			} else if (ShareType == typeOfSharing.WhatsApp) {
				UM_ShareUtility.WhatsappShare (Description, ShareTexture);
			}
		}


	}


	public void Share_Facebook_Text()
	{
		UM_ShareUtility.FacebookShare(Description);
	}
	public void Share_Facebook_ScreenShot()
	{
		StartCoroutine (PostFBScreenshot ());
	}
	public void Share_Facebook_Texture()
	{
		UM_ShareUtility.FacebookShare(Description, ShareTexture);
	}
	public void Share_Native_Text()
	{
		UM_ShareUtility.ShareMedia(Application.productName, Description);
	}
	public void Share_Native_ScreenShot()
	{
		StartCoroutine (PostScreenshot ());
	}
	public void Share_Twitter_text()
	{
		UM_ShareUtility.TwitterShare(Description);
	}
	public void Share_Twitter_ScreenShot()
	{
		StartCoroutine (PostTwitterScreenshot ());
	}
	public void Share_WhatsApp_Texture()
	{
		UM_ShareUtility.WhatsappShare(Description, ShareTexture);
	}

	#region "CoroutinesRunning"
	private IEnumerator PostScreenshot()
	{
		// ReadPixels must run after rendering completes, so the coroutine waits for the end of the
		// frame before capturing the full screen into an RGB24 texture without mipmaps.
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;

		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);

		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		// Apply uploads the read pixels before the texture is handed to the share call. The
		// texture is destroyed right after that call returns.
		tex.Apply();
		UM_ShareUtility.ShareMedia(Application.productName, Description, tex);
		Destroy(tex);
	}
	/// <summary>
	/// Same capture as PostScreenshot, sent to Twitter with Description.
	/// </summary>
	private IEnumerator PostTwitterScreenshot()
	{
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;

		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);

		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		UM_ShareUtility.TwitterShare(Description, tex);
		Destroy(tex);
	}
	/// <summary>
	/// Same capture as PostScreenshot, sent to Facebook with Description.
	/// </summary>
	private IEnumerator PostFBScreenshot()
	{
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;

		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);

		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		UM_ShareUtility.FacebookShare(Description, tex);
		Destroy(tex);
	}
	#endregion

	#endregion

	#region "ChartBoostAds"
	[Space(10)]
	[Header("	***Chartboost***")]

	[Tooltip("Please Enter App ID & App Signature ~AldeVia")]
	public string AppID = string.Empty;

	public string AppSignature = string.Empty;

	private bool autocache = true;

	/// <summary>
	/// Returned by shouldDisplayRewardedVideo. Chartboost uses that answer to decide whether a
	/// rewarded video may be displayed.
	/// </summary>
	private bool showRewardedVideo = true;


	#region "ChartBoostStarters"
	/// <summary>
	/// Creates the SDK session, turns on auto-caching, pre-caches one interstitial and one rewarded
	/// video at the default location, and connects the logging callbacks. didCompleteRewardedVideo
	/// is connected in Start instead.
	/// </summary>
	private void StartChartboost()
	{
		
		Chartboost.CreateWithAppId(AppID, AppSignature);
		Chartboost.setAutoCacheAds(true);

		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.cacheRewardedVideo (CBLocation.Default);
		Chartboost.didCloseInterstitial += ClosedChartboostInterstitials;
		Chartboost.didInitialize += didInitialize;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
	}


	/// <summary>
	/// Requests the next interstitial after each close, so Chartboost.hasInterstitial can become
	/// true again for the placement methods.
	/// </summary>
	private void ClosedChartboostInterstitials(CBLocation location)
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	#endregion
	#region "ChartBoostCallbacks"



	void didInitialize(bool status) {
		AddLog(String.Format("didInitialize: {0}", status));
	}
	#region "ChartBoostInterstetial"
	/// <summary>
	/// Shows at the default location unless RemoveAds is "true".
	/// </summary>
	public void ShowChartBoost_Interstitial()
	{
		if (PlayerPrefs.GetString ("RemoveAds").Equals ("true")) {
			return;
		}
		Chartboost.showInterstitial (CBLocation.Default);
	}
	#endregion
	#region "ChartBoostRewardedVid"

	/// <summary>
	/// Shows without storing a reward or checking RemoveAds.
	/// </summary>
	public void ShowChartBoost_RewardedVideo()
	{
		Chartboost.showRewardedVideo (CBLocation.Default);
	}
	/// <summary>
	/// Stores the same reward pair that HandleShowResult pays out. The Chartboost completion
	/// handler here only logs the reward and re-caches.
	/// </summary>
	public void ShowChartBoost_RewardedVideo(string typeOfReward, int valueOfReward)
	{
		_value = valueOfReward;
		_reward = typeOfReward;
		Chartboost.showRewardedVideo (CBLocation.Default);
	}
	#endregion
	#region "ChartBoostMore"
	public void ShowMoreGames()
	{
		Chartboost.showMoreApps (CBLocation.Default);
	}

	#endregion

	#region "ChartBoostRewardedCallbacks"

	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
		AddLog(String.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location));
	}

	void didDismissRewardedVideo(CBLocation location) {
		AddLog("didDismissRewardedVideo: " + location);
	}

	void didCloseRewardedVideo(CBLocation location) {
		AddLog("didCloseRewardedVideo: " + location);
	}

	void didClickRewardedVideo(CBLocation location) {
		AddLog("didClickRewardedVideo: " + location);
	}

	void didCacheRewardedVideo(CBLocation location) {
		AddLog("didCacheRewardedVideo: " + location);
	}

	/// <summary>
	/// Chartboost asks before each rewarded display; returning the field lets it be switched off.
	/// </summary>
	bool shouldDisplayRewardedVideo(CBLocation location) {
		AddLog("shouldDisplayRewardedVideo @" + location + " : " +  showRewardedVideo);
		return showRewardedVideo;
	}
	
	/// <summary>
	/// Caches the next rewarded video so hasRewardedVideo can become true again. The reward count
	/// is only logged.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward) {
		Chartboost.cacheRewardedVideo (CBLocation.Default);
		AddLog(String.Format( "didCompleteRewardedVideo: reward {0} at location {1}", reward, location));
	}

	void didDisplayRewardedVideo(CBLocation location) {
		AddLog("didDisplayRewardedVideo: " + location);
	}

	/// <summary>
	/// Keeps the newest entry first and caps the list at 20. Example: inserting an entry into 20
	/// gives 21, and RemoveRange(20, 1) drops the oldest.
	/// </summary>
	void AddLog(String text) {
		Debug.Log (text);
		delegateHistory.Insert(0, text + "\n");
		int size = delegateHistory.Count;
		if(size > 20) {
			delegateHistory.RemoveRange(20, size - 20);
		}
	}
	#endregion
	#endregion
	#endregion

			
	#region "GooglePlayServices"
	/// <summary>
	/// Read only in Start to decide whether to connect the game service.
	/// </summary>
	[Header("	***Google Play Services***")]

	[Space(10)]
	[Tooltip("Is this game has serviice then check it ~AldeVia")]
	public bool hasServices;

	#region "AgeAndMature"

	private bool ageGate;

	/// <summary>
	/// Initialised with the object, so AddLog can insert from the first SDK callback. Holds at most
	/// 20 entries.
	/// </summary>
	private List<string> delegateHistory = new List<string>();






	#endregion
	#endregion
}
