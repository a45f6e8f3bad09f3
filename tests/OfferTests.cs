/*
 * Tests for the starter pack and the monthly offer. Each test builds a save past the first
 * tutorial stop with SettingsTests.PastTheFirstStop, edits values on the statics and saves them,
 * then restarts with GameSession.Start on the same folder so the game reloads them. ServerAnswers
 * writes a server time into the fields SessionHandler fills, and BackToTheMap returns to the map
 * so the offer state is worked out again from those values. Purchases pay only when
 * OpenIAB.TestCompletePurchase completes them, so GameManager.TC is checked both before and after
 * that call.
 */
using System;
using System.IO;
using OnePF;
using UnityEngine;
using Xunit;

public class OfferTests : IDisposable
{
	/// <summary>
	/// xUnit calls this after each test; reachability goes back to NotReachable so a test that went
	/// online does not leave the next one online.
	/// </summary>
	public void Dispose ()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
	}

	// The player has reached level 3 and is back on the map.
	static string AtLevelThree (string folder)
	{
		// Start resets every static before booting, so the new PL must be saved first for the
		// rebooted game to see it.
		PlayerExperience.PL = 3;
		PlayerPrefs.Save ();
		GameSession.Start (folder);
		return folder;
	}

	// The time server's answer, set as SessionHandler sets it.
	static void ServerAnswers (DateTime date, bool offer)
	{
		// The same time is held three ways: as MM/dd/yyyy HH:mm:ss text in Global.ServerTime, and
		// as a DateTime in both SessionHandler fields, so every reader gets one time.
		Global.ServerTime = date.ToString ("MM/dd/yyyy HH:mm:ss");
		SessionHandler.instance.serverDate = date;
		SessionHandler.instance.currentTimeFromServer = date;
		Global.isOfferEnableFromServer = offer;
	}

	static void BackToTheMap ()
	{
		// Opening and closing the store is only a way back onto the map, where the offer is
		// checked again.
		GameSession.Run ("tap CitySelectionState.OnStoreClick\nwait 1\ntap StoreMenuState.OnStoreClose\nwait 1");
	}

	// Job 14: the starter pack is pitched once at level 3; its pack is refused by the billing and paid only when the purchase completes.
	[Fact]
	public void TheStarterPackIsPitchedAtLevelThreeAndPaidOnlyByTheStore ()
	{
		string folder = SettingsTests.PastTheFirstStop ();
		Assert.False (PitchSystem.IsOfferAvailable);
		Assert.False (PitchSystem.instance.starterPack.activeSelf);
		AtLevelThree (folder);
		Assert.True (PitchSystem.instance.starterPack.activeSelf);
		Assert.True (PitchSystem.IsOfferAvailable);
		// The countdown starts just under four days, so it reads 3d:23h: right after the pitch.
		Assert.StartsWith ("3d:23h:", PitchSystem.instance.starterPackTimerText.text);
		// Item 2 asks for the starter pack SKU, but TC stays 0 and the pack stays unpaid until the
		// purchase completes.
		GameSession.Run ("tap InAppPurchaseScript.PurchaseCoinItem 2\nwait 2");
		Assert.Equal (InAppPurchaseScript.SKU_starter_coin_pack1, InAppPurchaseScript.productSKU);
		Assert.Equal (0, GameManager.TC);
		Assert.False (PitchSystem.IsPurchasedStarterPack);
		OpenIAB.TestCompletePurchase (InAppPurchaseScript.SKU_starter_coin_pack1);
		GameSession.Run ("wait 3");
		// Restarting proves that the coins and the purchased flag were saved and not only set in
		// memory.
		GameSession.Start (folder);
		// The starter pack pays entry 7 of purchaseValueForCoinPack.
		Assert.Equal (InAppPurchaseScript.purchaseValueForCoinPack[7].coins, GameManager.TC);
		Assert.True (PitchSystem.IsPurchasedStarterPack);
		Assert.False (PitchSystem.instance.starterPack.activeSelf);
		Assert.True (PitchSystem.instance.citySelectionOfferButton.activeSelf);
	}

	// Job 14: four days on the starter pack expires; the monthly offer then shows in its window only when the server allows it.
	[Fact]
	public void TheStarterPackExpiresAndTheMonthlyOfferNeedsTheServer ()
	{
		string folder = AtLevelThree (SettingsTests.PastTheFirstStop ());
		// Both saved times are moved 30 days back, far past the four-day window. They round-trip
		// through Convert.ToDateTime and ToString, so they stay in the current culture's format.
		foreach (string key in new[] { "StarterPackStartTime", "OfferTriggerTime" })
			PlayerPrefs.SetString (key, Convert.ToDateTime (PlayerPrefs.GetString (key)).AddDays (-30).ToString ());
		PlayerPrefs.Save ();
		GameSession.Start (folder);
		Assert.True (PitchSystem.IsStarterPackTimerEnded);
		Assert.False (PitchSystem.IsOfferAvailable);
		Assert.Contains (Localization.Get ("limitedOfferExpired"), MainMenuState.instance.popupText.text);
		StoreTests.StartOnline (folder);
		// A local page that answers with HTML instead of a time; the fetch must leave ServerTime
		// empty and raise no exception.
		string page = Path.Combine (folder, "unavailable.html");
		File.WriteAllText (page, "<html>Service unavailable</html>");
		SessionHandler.timeServerURL = new Uri (page).AbsoluteUri;
		GameSession.Run ("tap SessionHandler.GetServerTime");
		Assert.Equal ("", Global.ServerTime);
		Assert.Empty (EngineHost.exceptions);
		DateTime next = DateTime.Now.AddMonths (1);
		// The first Thursday of next month at 15:00. For example, if the month starts on a Monday,
		// three AddDays steps reach Thursday the 4th.
		DateTime thursday = new DateTime (next.Year, next.Month, 1, 15, 0, 0);
		while (thursday.DayOfWeek != DayOfWeek.Thursday)
			thursday = thursday.AddDays (1);
		// The Thursday with the server flag off gives no offer.
		ServerAnswers (thursday, false);
		BackToTheMap ();
		Assert.False (PitchSystem.IsOfferAvailable);
		Assert.False (PitchSystem.instance.offerPopup.activeSelf);
		// Four days later, with the flag on, is outside the window and gives no offer.
		ServerAnswers (thursday.AddDays (4), true);
		BackToTheMap ();
		Assert.False (PitchSystem.IsOfferAvailable);
		ServerAnswers (thursday, true);
		BackToTheMap ();
		Assert.True (PitchSystem.IsOfferAvailable);
		Assert.True (PitchSystem.instance.offerPopup.activeSelf);
		// Item 3 is the offer pack; it pays entry 8 of purchaseValueForCoinPack, and only after
		// completion.
		GameSession.Run ("tap InAppPurchaseScript.PurchaseCoinItem 3\nwait 2");
		Assert.Equal (InAppPurchaseScript.SKU_offer_coin_pack1, InAppPurchaseScript.productSKU);
		Assert.Equal (0, GameManager.TC);
		OpenIAB.TestCompletePurchase (InAppPurchaseScript.SKU_offer_coin_pack1);
		GameSession.Run ("wait 3");
		Assert.Equal (InAppPurchaseScript.purchaseValueForCoinPack[8].coins, GameManager.TC);
	}

	// Job 14: a locked street within reach but too dear is recorded for the pitch where the saved pitch flag allows it (nothing in the game raises it); closing clears it.
	[Fact]
	public void ALockedStreetTooDearIsRecordedForThePitch ()
	{
		string folder = SettingsTests.PastTheFirstStop ();
		PlayerExperience.PL = 4;
		// The pitch flag is set directly, since nothing in the game raises it.
		PitchSystem.CanShowCityUnlockedPitch = true;
		PlayerPrefs.Save ();
		GameSession.Start (folder);
		// Street 2 does not raise the flag. Street 1 shows the locked popup with its unlock cost,
		// and that does raise it.
		GameSession.Run ("tap PitchSystem.CloseOfferPopup\ntap CitySelectionState.OnSelectCity 2\nwait 1");
		Assert.False (PitchSystem.LockedCityTappedNotEnoughCurrency);
		GameSession.Run ("tap CitySelectionState.OnClickCloseCityNotUnlockedPopUp\ntap CitySelectionState.OnSelectCity 1\nwait 1");
		CityUnlockInfoObjects popup = CitySelectionState.instance.cityUnlockInfoObjects;
		Assert.True (popup.cityLockedPopUp.activeSelf);
		Assert.True (popup.unlockGreen.activeSelf);
		Assert.Equal (Global.unlockCityCoinsRequired[1].ToString (), popup.coinsForUnlock.text);
		Assert.True (PitchSystem.LockedCityTappedNotEnoughCurrency);
		// The unlock tap leaves street 1 locked, and closing the popup clears the flag.
		GameSession.Run ("tap CitySelectionState.OnClickUnlockCityButton\nwait 1\ntap CitySelectionState.OnClickCloseCityNotUnlockedPopUp");
		Assert.False (Global.citiesUnlocked[1]);
		Assert.False (PitchSystem.LockedCityTappedNotEnoughCurrency);
		Assert.False (popup.cityLockedPopUp.activeSelf);
	}
}
