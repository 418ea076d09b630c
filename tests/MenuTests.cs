/*
 * Drives the main menu scene through the SceneTest helpers and checks what it does by reading
 * Debug.lines, PlayerPrefs and which named objects are active. Each test starts from cleared
 * saves, so its first Load acts as a first launch, and later Loads in the same test reuse whatever
 * was saved. A button that changes scene only requests it, so tests call Program.Step before
 * reading EngineLoop.activeScene. Private fields of Weapon_Shop are read by reflection with Flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void Launch_StartsAdsAndAnalytics_AndGivesCashOnlyOnTheFirstLaunch()
	{
		// The base constructor has cleared PlayerPrefs, so this load is a first launch and the
		// cash grant of 1000 appears.
		Load("MainMenu");
		Assert.Contains("Unity Ads initialised: game id YOUR_GAME_ID, test mode False", Debug.lines);
		Assert.DoesNotContain("Unity Ads: asked to show, not ready", Debug.lines);
		Assert.Contains("Firebase Analytics: join_group group_id=MainMenu", Debug.lines);
		Assert.Equal("1000", Find<Text>("Cash").text);

		// A saved Cash of 250 must survive the next load unchanged, which shows the 1000 is
		// granted only when no cash was saved.
		PlayerPrefs.SetInt("Cash", 250);
		Load("MainMenu");
		Assert.Equal("250", Find<Text>("Cash").text);
	}

	[Fact]
	public void AutoAd_ShowsOnceWhenReady_AndNotAfterAdsWereRemoved()
	{
		Load("MainMenu");
		// Wait(1) runs Round(1 / Program.dt) steps, enough for the ad to become ready and show
		// exactly once.
		Wait(1);
		Assert.Equal(1, Count("Unity Ads: ad shown"));

		// With Inapp saved as 1, the reload adds no shown ad, so the count stays at the 1 from the
		// first load.
		PlayerPrefs.SetInt("Inapp", 1);
		Load("MainMenu");
		Wait(1);
		Assert.Equal(1, Count("Unity Ads: ad shown"));
	}

	[Fact]
	public void Panels_SwitchByEscapeAndButtons_AndClickOnlyWithSoundOn()
	{
		Load("MainMenu");
		var menu = Find<MainMenuManager>("MainMenuManager");
		Escape();
		Assert.True(Active("exitPanel"));
		Assert.False(Active("mainPanel"));
		menu.BtnControl("No");
		Assert.True(Active("mainPanel"));
		Assert.False(Active("exitPanel"));
		menu.BtnControl("Setting");
		Assert.True(Active("settingPanel"));
		Assert.False(Active("mainPanel"));
		menu.BtnControl("backSetting");
		Assert.True(Active("mainPanel"));
		Assert.False(Active("settingPanel"));
		Assert.Equal(3, Count("click: plays"));

		// The sound setting is read again on each press, so turning it off mid-scene silences the
		// next button.
		PlayerPrefs.SetInt("sound", 0);
		menu.BtnControl("Setting");
		Assert.Equal(3, Count("click: plays"));
	}

	[Fact]
	public void Leave_LoadsTheLevelOrStore_OpensPrivacy_AndQuitsWithAnAd()
	{
		Load("MainMenu");
		var menu = Find<MainMenuManager>("MainMenuManager");
		menu.BtnControl("privacy");
		Assert.Contains("OpenURL http://studio.example/privacy.htm", Debug.lines);
		// Yes on the exit panel shows an interstitial and then quits; Application.quit records the
		// quit rather than ending the test.
		menu.BtnControl("Yes");
		Assert.Contains("AdMob: interstitial shown", Debug.lines);
		Assert.True(Application.quit);

		// GunStore only requests the scene; the step that follows makes it active.
		menu.GunStore();
		Program.Step();
		Assert.Equal("GunStore", EngineLoop.activeScene);

		Load("MainMenu");
		// A fresh menu is loaded because the store scene replaced it; Hunt shows both small native
		// ads before the level loads on the next step.
		Find<MainMenuManager>("MainMenuManager").BtnControl("Hunt");
		Assert.Contains("AdMob: small native ad shown at TopLeft", Debug.lines);
		Assert.Contains("AdMob: small native ad shown at TopRight", Debug.lines);
		Program.Step();
		Assert.Equal("Gallary", EngineLoop.activeScene);
	}

	[Fact]
	public void SoundIcon_FlipsOnATapOnIt_OrAMouseUpOnDesktop_WithTheIconMatching()
	{
		Load("MainMenu");
		var icon = Find<GUITexture>("soundIcon");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("sound_on", icon.texture.name);

		// A tap at (40, 40) lands on the icon and flips sound; the one at (200, 200) misses and
		// leaves it off.
		Tap(40, 40);
		Assert.False(MenuSound.is_Sound_On);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal("sound_off", icon.texture.name);
		Tap(200, 200);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Tap(40, 40);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("sound_on", icon.texture.name);

		// On a desktop platform mouse messages drive the icon: entering plays the click, and each
		// mouse-up toggles sound and texture.
		Application.platform = RuntimePlatform.WindowsPlayer;
		icon.gameObject.SendMessage("OnMouseEnter");
		Assert.Equal(1, Count("soundIcon: plays click"));
		icon.gameObject.SendMessage("OnMouseUp");
		Assert.False(MenuSound.is_Sound_On);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Equal("sound_off", icon.texture.name);
		icon.gameObject.SendMessage("OnMouseUp");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Equal("sound_on", icon.texture.name);

		// Back on Android, mouse-up is ignored, so sound stays on and only a tap can toggle it.
		Application.platform = RuntimePlatform.Android;
		icon.gameObject.SendMessage("OnMouseUp");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(MenuSound.is_Sound_On);
	}

	[Fact]
	public void RemoveAds_FailsUnpaid_ButAnOwnedPurchaseIsRestoredAndStopsTheAds()
	{
		Load("MainMenu");
		var shop = Find<Weapon_Shop>("Weapon_Shop");
		// The shop must have finished initialising during the load before a purchase is tried.
		Assert.True((bool)typeof(Weapon_Shop).GetField("_isInitialized", Flags).GetValue(shop));
		shop.RemoveAds();
		Assert.Equal("Purchase Failed: remove_ads was not paid", typeof(Weapon_Shop).GetField("_label", Flags).GetValue(shop));
		Assert.Equal(0, PlayerPrefs.GetInt("Inapp"));
		Wait(1);
		Assert.Equal(1, Count("Unity Ads: ad shown"));

		// Marking the product as owned makes the next RemoveAds succeed and save Inapp as 1.
		Billing.owned.Add("remove_ads");
		shop.RemoveAds();
		Assert.Equal(1, PlayerPrefs.GetInt("Inapp"));
		Load("MainMenu");
		Wait(1);
		Assert.Equal(1, Count("Unity Ads: ad shown"));
		Load("GunStore");
		Assert.DoesNotContain("Chartboost: interstitial shown at Item Store", Debug.lines);

		// The product is still owned, so loading the menu restores Inapp to 1.
		PlayerPrefs.SetInt("Inapp", 0);
		Load("MainMenu");
		Assert.Equal(1, PlayerPrefs.GetInt("Inapp"));
	}

	/// <summary>
	/// Matches private instance fields, used here for _isInitialized and _label.
	/// </summary>
	const System.Reflection.BindingFlags Flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
}
