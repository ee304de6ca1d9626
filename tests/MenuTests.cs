/*
 * Drives the main menu through the harness's text commands: each test sends button messages to the
 * Canvas or another object, advances frames, and then checks which objects are shown, label texts,
 * PlayerPrefs keys, popup titles and printed lines. A private static paid flag on
 * UM_InAppPurchaseManager decides whether a purchase succeeds, and Pay sets it by reflection
 * before buying. Several tests first run three frames and dismiss MyPopup, so the popup raised at
 * start-up does not count among the popups checked later.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The main menu.
public class MenuTests : Harness
{
	/// <summary>
	/// Without this, a purchase prints "not paid" and stores nothing, as the unpaid buying test
	/// shows.
	/// </summary>
	static void Pay() => typeof(UM_InAppPurchaseManager).GetField("paid", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, true);
	static string Text(string name) => Get<Text>(name).text;

	[Fact]
	public void MenuOpensAtFullSpeedWithBanner()
	{
		// Zeroing timeScale first means the check after one frame proves the menu sets it back to
		// 1 itself.
		Time.timeScale = 0;
		Frames(1);
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("AdMob banner shown", Output());
	}

	[Fact]
	public void CharacterPanelOpensAndReturns()
	{
		Frames(1);
		// The two panels swap: the menu panel hides while the selection panel shows, and the back
		// button reverses both.
		Run("send Canvas PlayerSelectionBtn");
		Assert.False(Shown("MainMenuPanel"));
		Assert.True(Shown("PlayerSelectionPanel"));
		Run("send Canvas backFromSelectionBtn");
		Assert.True(Shown("MainMenuPanel"));
		Assert.False(Shown("PlayerSelectionPanel"));
	}

	[Fact]
	public void BrowsingShowsOneCharacterWithNameAndPrice()
	{
		// Two frames let the panel fill in the first character's name and price before they are
		// read.
		Run("send Canvas PlayerSelectionBtn", "frames 2");
		Assert.Equal(("Captain", "Free"), (Text("CharacterName"), Text("CharacterPrice")));
		// Browsing is bounded: at index 0 (Captain, Free) previous is hidden; next gives index 1
		// (Ninja, $0.99), and two more reach index 3 (Titan, $2.99), where next is hidden; only
		// the current CharacterN object is shown.
		Assert.False(Shown("PreviousButton"));
		Run("send Canvas NextClickedBtn");
		Assert.Equal(("Ninja", "$0.99"), (Text("CharacterName"), Text("CharacterPrice")));
		Assert.True(Shown("Character1") && !Shown("Character0") && Shown("PreviousButton"));
		Run("send Canvas NextClickedBtn", "send Canvas NextClickedBtn");
		Assert.Equal(("Titan", "$2.99"), (Text("CharacterName"), Text("CharacterPrice")));
		Assert.False(Shown("NextButton"));
		// Three presses back from index 3 return to index 0 and restore the starting button
		// states.
		Run("send Canvas prvClickedBtn", "send Canvas prvClickedBtn", "send Canvas prvClickedBtn");
		Assert.Equal(("Captain", "Free"), (Text("CharacterName"), Text("CharacterPrice")));
		Assert.True(Shown("Character0") && Shown("NextButton") && !Shown("PreviousButton"));
	}

	[Fact]
	public void ChoiceIsSeededAndSurvivesRestart()
	{
		Frames(1);
		// The first frame marks the free character as owned and selects index 0; the -1 default
		// makes an unset key fail.
		Assert.Equal("purchased", PlayerPrefs.GetString("p_0"));
		Assert.Equal(0, PlayerPrefs.GetInt("Selected", -1));
		Run("send Canvas PlayerSelectionBtn", "send Canvas NextClickedBtn", "send Canvas NextClickedBtn", "send Canvas SelectedPlayerClicked");
		// Restart keeps only the PlayerPrefs file, so index 2, chosen by next, next and select,
		// must come back from the stored key.
		Restart();
		Frames(1);
		Assert.Equal(2, PlayerPrefs.GetInt("Selected"));
	}

	[Fact]
	public void BuyingIsUnpaidSoNothingUnlocks()
	{
		Run("frames 3", "send MyPopup PopUpAction", "send Canvas PlayerSelectionBtn", "send Canvas NextClickedBtn", "send Canvas BuyClicked", "frames 2");
		Assert.Contains("Purchase p_1: not paid", Output());
		Assert.Equal("", PlayerPrefs.GetString("p_1"));
		Assert.Empty(Popups());
	}

	/// <summary>
	/// Each row gives a buy command with the key and value it stores when paid: unlock all stores
	/// p_3, remove ads stores RemoveAds "true", and a direct purchase stores its own product id.
	/// </summary>
	[Theory]
	[InlineData("send Canvas UnLockAll", "p_3", "purchased")]
	[InlineData("send Canvas removeAds_btn", "RemoveAds", "true")]
	[InlineData("send AdsPlugin Purchase_NonConsumable p_2", "p_2", "purchased")]
	public void PaidPurchaseStoresItsProductAndThenCountsAsOwned(string buy, string key, string value)
	{
		Pay();
		Run("frames 3", "send MyPopup PopUpAction", buy, "frames 2");
		Assert.Equal(value, PlayerPrefs.GetString(key));
		Assert.Contains("Purchase success", Popups());
		// A second buy of the same item raises "Already purchased", because the stored value now
		// marks it owned.
		Run(buy, "frames 2");
		Assert.Contains("Already purchased", Popups());
	}

	[Fact]
	public void PurchaseBeforeBillingConnectsIsAnError()
	{
		// After one frame billing has not connected yet, so remove ads yields a lone Error popup
		// and RemoveAds stays "false".
		Run("frames 1", "send Canvas removeAds_btn");
		Assert.Equal(new[] { "Error" }, Popups());
		Assert.Equal("false", PlayerPrefs.GetString("RemoveAds"));
	}

	[Fact]
	public void PlayShowsLoadingThenOpensTheCity()
	{
		// The loading bar fills over frames: partway after two, fuller after one more, and two
		// frames later the city scene is loaded with its Player.
		Run("frames 1", "send Canvas PlayButtonClicked", "frames 2");
		var fill = Get<Image>("LoadingBar").fillAmount;
		Assert.InRange(fill, 0.1f, 0.9f);
		Frames(1);
		Assert.True(Get<Image>("LoadingBar").fillAmount > fill);
		Frames(2);
		Assert.Equal("SmallCity (Touch)", Host.SceneName);
		Assert.True(Shown("Player"));
	}

	[Fact]
	public void LinksOpenTheirAddresses()
	{
		// Each link button prints its OpenURL line, and the privacy link is followed at once by an
		// interstitial.
		Run("frames 3", "send Canvas MoreButtonClicked", "send Canvas RateUsButtonClicked", "send Canvas PrivacyPolicyClicked");
		var text = Output();
		Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Sample+Games", text);
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=" + Application.identifier, text);
		Assert.Contains("OpenURL: https://sample-games.example/\nAdMob interstitial shown", text);
	}

	[Fact]
	public void ExitAsksThenQuits()
	{
		// Exit opens a confirm panel with an interstitial; No closes the panel, and Yes sets
		// Host.Quitting.
		Run("frames 3", "send Canvas ExitButtonClicked");
		Assert.True(Shown("ExitPanel"));
		Assert.Contains("AdMob interstitial shown", Output());
		Run("send Canvas ExitNoClicke");
		Assert.False(Shown("ExitPanel"));
		Run("send Canvas ExitYesClicked");
		Assert.True(Host.Quitting);
	}
}
