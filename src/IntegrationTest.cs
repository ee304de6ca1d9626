/*
 * Forwards UI button presses to the shared AdsPlugin singleton for ads, banners, game panels and
 * purchases. Each method first tests the instance with Unity's object truth check, which is false
 * for a missing or destroyed object. In a scene without the plugin, the buttons therefore do
 * nothing instead of throwing. Start hands the plugin this scene's Canvas before any button is
 * likely pressed.
 */
using UnityEngine;

public class IntegrationTest: MonoBehaviour {
	/// <summary>
	/// Assigned in the Inspector and given to the plugin in Start.
	/// </summary>
	public	GameObject Canvas;
	// Use this for initialization
	void Start () {
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.SetCanvas(Canvas);
	}
	
	public void ShowBanner()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.ShowBanner();
	}
	public void HideBanner()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.HideBanner();
	}
	
	public void ShowAdmobInterstetials()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.ShowAdmobInterstetials();
	}
	
	
	public void ShowRewardedVideoAd()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.ShowRewardedVideoAd();
	}
	
	
	
	//Unity ads
	public void ShowUnity_SkipableVideo()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.ShowUnity_SkipableVideo();
	}

	
	public void ShowUnityAds_RewardedVideo()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.ShowUnityAds_RewardedVideo();
	}
	
	
	//UI
	public void EveryLoadingScreen()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.EveryLoadingScreen();
	}
	

	
	/// <summary>
	/// The panel methods take no arguments, so what each panel shows is decided by the plugin
	/// alone.
	/// </summary>
	public void GamePausePanel()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.GamePausePanel();
	}
	
	public void GameFailPanel()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.GameFailPanel();
	}
	
	public void GameCompletePanel()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.GameCompletePanel();
	}
	
	
	public void MoreGameExitPanel()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.MoreGameExitPanel();
	}
	
	
	public void ExitGamePanel()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.ExitGamePanel();
	}
	
	public void ReplayButton()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.ReplayButton();
	}
	
	public void HomeButton()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.HomeButton();
	}
	
	public void SettingsGamePanel()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.SettingsGamePanel();
	}
	
	
	//Chartboost
	public void ShowChartBoost_Interstitial()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.ShowChartBoost_Interstitial();
	}
	
	public void ShowChartBoost_RewardedVideo()
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.ShowChartBoost_RewardedVideo();
	}
	
	/// <summary>
	/// InAppID is passed to the plugin unchanged, so it must match an id the plugin recognises.
	/// </summary>
	public void Purchase_Consumable(string InAppID)
	{
		if(AdsPlugin.Instance)
			AdsPlugin.Instance.Purchase_Consumable(InAppID);
	}
}
