/*
 * Player-facing store behaviour is tested here by loading the menu scene and then reading saved
 * values, gauge images and ad log lines. Every test begins from TestWorld.Start, so no fuel,
 * purchases or ad state carry over between tests. Small helpers build on one another. Id gives the
 * key that saved ownership and receipts are stored under, Owned reads that key, LitSlots counts
 * the gauge images that are lit, and Click sends a click command through the player program.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Fuel, purchases, ads and the refill reminder, through the menu scene as a player meets them.
/// </summary>
public class StoreTests
{
	static string Id(string product)
	{
		return InAppManager.GetProductBundleId(product);
	}

	static bool Owned(string product)
	{
		// Only a stored value of exactly 1 counts as owned.
		return PlayerPrefs.GetInt(Id(product)) == 1;
	}

	/// <summary>
	/// Counts every Image whose name starts with "LitFuel", so a fuel level of 4 should show 4 lit
	/// slots.
	/// </summary>
	static int LitSlots()
	{
		int n = 0;
		foreach (Image i in UnityEngine.Object.FindObjectsOfType<Image>())
		{
			if (i.name.StartsWith("LitFuel"))
			{
				n++;
			}
		}
		return n;
	}

	static void Click(string name)
	{
		Player.Program.Execute("click " + name);
	}

	static void StartMenuWithFuel(int fuel)
	{
		TestWorld.Start();
		// The flag and the reward count are written before the scene loads, so the menu finds them
		// on its first step.
		PlayerPrefs.SetInt("REWARDED_INITIALIZED", 1);
		TGMediation.SetRewardCount(fuel);
		Application.LoadLevel("MenuScene");
		// One step runs the scene's startup code before any assertion.
		Engine.Step();
	}

	[Fact]
	public void CompletedPackOwnsItsItemsUnlocksTheirButtonsAndChecksTheOffer()
	{
		TestWorld.Start("MenuScene");
		MenuController menu = UnityEngine.Object.FindObjectOfType<MenuController>();
		ButtonOffers offers = UnityEngine.Object.FindObjectOfType<ButtonOffers>();
		// Maps each pack to the items it should grant.
		Dictionary<string, string[]> packs = new Dictionary<string, string[]> {
			{ InAppManager.IAP_PACK_SMALL, InAppManager.rcSmall }, { InAppManager.IAP_PACK_MILITARY, InAppManager.rcMilitary },
			{ InAppManager.IAP_PACK_COMMERCIAL, InAppManager.rcCommercial }, { InAppManager.IAP_PACK_EUROPE, InAppManager.europeCities },
			{ InAppManager.IAP_PACK_AMERICA, InAppManager.northAmericaCities } };
		foreach (KeyValuePair<string, string[]> pack in packs)
		{
			Unibiller.CompletePurchase(Id(pack.Key), "receipt-" + pack.Key);
			// The check mark for a pack is found by that pack's position in packIds.
			Assert.True(offers.checks[Array.IndexOf(offers.packIds, pack.Key)].activeSelf);
			foreach (string item in pack.Value)
			{
				Assert.True(Owned(item));
				Assert.Equal("receipt-" + pack.Key, PlayerPrefsHelper.GetItemReceipt(Id(item)));
				MenuButtonCity city;
				// An item is either a city or an airplane. Lookup tries the city buttons first and
				// falls back to the airplane buttons, which throws if the item is in neither.
				Assert.True(menu.citiesButtonsBundles.TryGetValue(Id(item), out city) ? city.owned : menu.airplanesButtonsBundles[Id(item)].airplane.owned);
			}
		}
		// Buying every single pack still leaves the all-products offer unchecked.
		Assert.False(offers.checks[Array.IndexOf(offers.packIds, InAppManager.IAP_ALL_PRODUCTS)].activeSelf);
	}

	[Fact]
	public void FullGasFillsThePremiumRemovesAdsAndPackallOwnsEverything()
	{
		StartMenuWithFuel(2);
		MenuController menu = UnityEngine.Object.FindObjectOfType<MenuController>();
		Unibiller.CompletePurchase(Id(InAppManager.IAP_FULL_GAS), "");
		// Fuel goes from 2 to 10, and the extra step lets the gauge redraw to 10 lit slots.
		Engine.Step();
		Assert.Equal(10, PlayerPrefsHelper.GetFuel());
		Assert.Equal(10, LitSlots());

		Unibiller.CompletePurchase(Id(InAppManager.IAP_PREMIUM_SUBSCRIBE), "");
		Assert.True(Owned(InAppManager.IAP_PREMIUM_SUBSCRIBE));
		Assert.False(TGMediation.ShouldShowAds());
		Assert.False(menu.buttonFuelImg.activeSelf);

		Unibiller.CompletePurchase(Id(InAppManager.IAP_ALL_PRODUCTS), "all");
		foreach (MenuButtonCity city in menu.citiesButtonsBundles.Values)
		{
			Assert.True(city.owned);
		}
		foreach (MenuButtonAirplane airplane in menu.airplanesButtonsBundles.Values)
		{
			Assert.True(airplane.airplane.owned);
		}
		Assert.True(Owned(InAppManager.IAP_ALL_PRODUCTS));
		Assert.False(menu.offerButton.activeSelf);
	}

	[Fact]
	public void WatchedVideoAddsOneUnitToTheGauge()
	{
		StartMenuWithFuel(4);
		Assert.Equal(4, LitSlots());
		Click("ButtonFuel");
		Assert.True(GameObject.Find("BtnWatchVideo").GetComponent<Button>().enabled);
		Click("BtnWatchVideo");
		Engine.Step();
		Assert.Equal(5, PlayerPrefsHelper.GetFuel());
		Assert.Equal(5, LitSlots());
		// The time scale must be back at 1 after the video ends.
		Assert.Equal(1f, Time.timeScale);
	}

	/// <summary>
	/// With 3 units, 2.5 hours away gives 3 + 2 = 5, so only whole hours count. 24 hours would give
	/// 27, capped at 10.
	/// </summary>
	[Theory]
	[InlineData(24.0, 10)]
	[InlineData(2.5, 5)]
	public void HoursAwayRefillOneUnitEach(double hoursAway, int fuel)
	{
		TestWorld.Start();
		PlayerPrefs.SetInt("PUSHCHECK", 1);
		// The last visit is saved as a file-time string from hoursAway ago.
		PlayerPrefs.SetString("PUSHTIME", DateTime.Now.AddHours(-hoursAway).ToFileTime().ToString());
		PlayerPrefs.SetInt("REWARDED_INITIALIZED", 1);
		TGMediation.SetRewardCount(3);
		Application.LoadLevel("MenuScene");
		Engine.Step();
		Assert.Equal(fuel, PlayerPrefsHelper.GetFuel());
	}

	[Fact]
	public void ReminderFiresWhenTheTankWouldBeFull()
	{
		StartMenuWithFuel(10);
		UnityEngine.Object.FindObjectOfType<MenuController>().setPush();
		// At a full tank, setPush schedules no reminder.
		Assert.Empty(LocalNotification.scheduled);
		TGMediation.SetRewardCount(8);
		Click("ButtonPlay");
		Assert.Equal(7, PlayerPrefsHelper.GetFuel());
		// Playing takes 8 down to 7, and refilling 3 units at one per hour puts the reminder 3 *
		// 3600 seconds ahead.
		Assert.Equal(3 * 3600, LocalNotification.scheduled[1]);
	}

	[Fact]
	public void RemoveAdsStopsBannerAndInterstitial()
	{
		List<string> log = new List<string>();
		TestWorld.Start();
		Engine.Output = log.Add;
		Application.LoadLevel("MenuScene");
		// Half a second is enough for the menu to request an interstitial.
		Engine.Run(0.5f);
		Assert.Contains("TGHeyZap - ShowInterstitial", log);
		Assert.True(TGMediation.ShouldShowAds());
		TGMediation.ShowBanner();
		Assert.Equal(50f, TGMediation.GetBannerHeight());

		TGMediation.PurchaseRemoveAds();
		log.Clear();
		TGMediation.ShowBanner();
		TGMediation.ShowInterstitial();
		Assert.False(TGMediation.ShouldShowAds());
		Assert.Equal(0f, TGMediation.GetBannerHeight());
		// Once ads are removed, the banner reports height 0 and no interstitial line is logged.
		Assert.DoesNotContain("TGHeyZap - ShowInterstitial", log);
	}

	[Fact]
	public void AdsTestSceneLightsItsChecksAndShowsEachAd()
	{
		List<string> log = new List<string>();
		TestWorld.Start("MediationTest");
		Engine.Output = log.Add;
		Engine.Step();
		foreach (string ad in new[] { "Banner", "Interstitial", "Video", "Rewarded" })
		{
			Assert.NotNull(GameObject.Find(ad + "Checkmark"));
			Click("BtnShow" + ad);
		}
		// Only lines from TGHeyZap are kept, and they must appear in click order. The banner logs
		// "ShowAds()".
		Assert.Equal(new[] { "TGHeyZap ShowAds()", "TGHeyZap - ShowInterstitial", "TGHeyZap - ShowVideo", "TGHeyZap - ShowRewarded" },
			log.FindAll(l => l.StartsWith("TGHeyZap")));
	}
}
