/*
 * Opens the gun store with a chosen cash amount and drives GunStore_manage through its button
 * methods. It checks the shown gun, its sliders, the lock, buy and arrow objects, the saved
 * PlayerPrefs keys and the logged sounds and ads. Open and Shows are shared by every test, and
 * store is set again on each Open.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : SceneTest
{
	GunStore_manage store;

	/// <summary>
	/// Cash is saved before the load so the scene reads it, and store is looked up afterwards so it
	/// refers to the scene just opened.
	/// </summary>
	void Open(int cash)
	{
		PlayerPrefs.SetInt("Cash", cash);
		Load("GunStore");
		store = Find<GunStore_manage>("GunStore");
	}

	/// <summary>
	/// Exactly one of gun0 to gun2 is active, lock and buy both follow locked, and the arrows hide
	/// at the ends; for example Shows(1, 55, true) expects gun1, power 55, lock and buy shown, and
	/// both arrows.
	/// </summary>
	void Shows(int gun, float power, bool locked)
	{
		for (int i = 0; i < 3; i++) Assert.Equal(i == gun, Active("gun" + i));
		Assert.Equal(power, Find<Slider>("Power").value);
		Assert.Equal(locked, Active("lock"));
		Assert.Equal(locked, Active("buy"));
		Assert.Equal(gun > 0, Active("previous"));
		Assert.Equal(gun < 2, Active("next"));
	}

	[Fact]
	public void Open_ShowsAChartboostAd_TheCash_AndGunZeroOwnedAndEquipped()
	{
		Open(1000);
		Assert.Contains("Chartboost: interstitial shown at Item Store", Debug.lines);
		Assert.Equal("1000", Find<Text>("Cash").text);
		// Opening marks gun 0 as bought even on a fresh save.
		Assert.Equal(1, PlayerPrefs.GetInt("BuyGun_0"));
		Shows(0, 30, false);
		Assert.Equal(new[] { 6f, 20f, 70f }, new[] { Find<Slider>("MagzineSize").value, Find<Slider>("FireRate").value, Find<Slider>("Stability").value });
		Assert.True(Active("equipped"));
		Assert.False(Active("equip"));

		Debug.lines.Clear();
		PlayerPrefs.SetInt("Inapp", 1);
		Open(1000);
		Assert.DoesNotContain("Chartboost: interstitial cached at Item Store", Debug.lines);
	}

	[Fact]
	public void Browse_ShowsEachGunsStatsLockAndPrice_WithTheSwipeSoundWhenSoundIsOn()
	{
		PlayerPrefs.SetInt("sound", 1);
		Open(1000);
		store.BtnController("Next");
		Shows(1, 55, true);
		Assert.Equal("500", Find<Text>("gun1").text);
		Assert.True(Find<Text>("gun1").enabled);
		Assert.Equal(500, store.gunPrice);
		// The first of these reaches gun 2; the second and the third Previous below are clamped at
		// the ends, yet all six presses play a swipe.
		store.BtnController("Next");
		store.BtnController("Next");
		Shows(2, 80, true);
		store.BtnController("Previous");
		store.BtnController("Previous");
		store.BtnController("Previous");
		Shows(0, 30, false);
		Assert.True(Active("equipped"));
		Assert.Equal(6, Count("swipe: plays"));

		PlayerPrefs.SetInt("sound", 0);
		store.BtnController("Next");
		Assert.Equal(6, Count("swipe: plays"));
	}

	[Fact]
	public void Buy_TakesThePriceAndUnlocks_OnlyWhenConfirmedWithEnoughCash()
	{
		Open(1000);
		store.BtnController("Next");
		store.BtnController("Buy");
		Assert.True(Active("confirmBuy"));
		store.YNButton("No");
		Assert.False(Active("confirmBuy"));
		Assert.Equal(0, PlayerPrefs.GetInt("BuyGun_1"));

		// With 1000 cash and a price of 500, Yes leaves 500, saves BuyGun_1, hides the lock and
		// price text and offers equip.
		store.BtnController("Buy");
		store.YNButton("Yes");
		Assert.False(Active("confirmBuy"));
		Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("BuyGun_1"));
		Assert.False(Active("lock"));
		Assert.False(Find<Text>("gun1").enabled);
		Assert.True(Active("equip"));
		Assert.False(Active("buy"));

		// Gun 2 costs more than the 500 left, so Buy opens notEnoughCash instead of the
		// confirmation, Yes changes nothing and OK closes it.
		store.BtnController("Next");
		store.BtnController("Buy");
		Assert.True(Active("notEnoughCash"));
		Assert.False(Active("confirmBuy"));
		store.YNButton("Yes");
		Assert.Equal(0, PlayerPrefs.GetInt("BuyGun_2"));
		Assert.Equal(500, PlayerPrefs.GetInt("Cash"));
		store.OKButton();
		Assert.False(Active("notEnoughCash"));
	}

	[Fact]
	public void Equip_MakesAnOwnedGunTheCurrentOne()
	{
		// Gun 1 is owned with no cash, so it can be equipped; Equipe saves both EquipeGun and
		// CurrentGun.
		PlayerPrefs.SetInt("BuyGun_1", 1);
		Open(0);
		store.BtnController("Next");
		Assert.True(Active("equip"));
		store.BtnController("Equipe");
		Assert.Equal(1, PlayerPrefs.GetInt("EquipeGun"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentGun"));
		// Gun 0 now offers equip because gun 1 is the equipped one.
		store.BtnController("Previous");
		Assert.True(Active("equip"));
		store.BtnController("Next");
		Assert.True(Active("equipped"));
		Assert.False(Active("equip"));
	}

	[Fact]
	public void Back_LoadsTheMainMenu_AndStoreButtonsClickOnlyWithSoundOn()
	{
		// The store is opened without the menu, so sound is never set and these presses play no
		// click.
		Open(1000);
		store.BtnController("Equipe");
		store.OKButton();
		Assert.Equal(0, Count("click: plays"));

		PlayerPrefs.SetInt("sound", 1);
		// Back clicks and requests the main menu, which becomes active after the step.
		store.BtnController("Back");
		Assert.Equal(1, Count("click: plays"));
		Program.Step();
		Assert.Equal("MainMenu", EngineLoop.activeScene);
	}
}
