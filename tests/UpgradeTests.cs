/*
 * Checks buying, installing and refusing upgrades on the first street's kitchen and truck screens.
 * Each test starts a session, opens a screen through Open, sets GameManager.TC or TG directly,
 * then drives taps and waits through GameSession.Run. Expected balances and XP are worked out from
 * the per-city tables in UpgradeManager, read through the four lookup helpers. Calling
 * GameSession.Start with the returned folder restarts the game on the same saved data, so checks
 * after it prove what was kept.
 */
using System;
using UnityEngine;
using Xunit;

public class UpgradeTests
{
	// Opens the kitchen ("Interior") or truck ("Exterior") upgrade screen of street 0 from the city map.
	static void Open (string screen)
	{
		// The screen name is spliced into the method name, so "Interior" taps
		// LoadInteriorUpgradeScreen; the transition tap and the two-second wait let the scene
		// change finish before City1 is checked.
		GameSession.Run ("tap CitySelectionState.Load" + screen + "UpgradeScreen\ntap AnimationEvents.StartStateTransition\nwait 2");
		Assert.Equal ("City1", UnityEngine.SceneManagement.SceneManager.GetActiveScene ().name);
	}

	/// <summary>
	/// Each helper returns entry id of city 0's table; index [1] of a cost or reward array is what
	/// a first purchase charges or pays, as the level-1 checks below rely on.
	/// </summary>
	static ApplianceUpgrade Appliance (int id) { return UpgradeManager.applianceUpgradePerCity[0].applianceUpgrade[id]; }
	static IngredientUpgrade Ingredient (int id) { return UpgradeManager.ingredientUpgardePerCity[0].ingredientUpgrade[id]; }
	static ProductUpgrade Product (int id) { return UpgradeManager.productUpgradePerCity[0].productUpgrade[id]; }
	/// <summary>
	/// Exterior items are read from exteriorUpgradePerCity, yet their type is InteriorUpgrade and
	/// the array is named interiorUpgrade.
	/// </summary>
	static InteriorUpgrade Exterior (int id) { return UpgradeManager.exteriorUpgradePerCity[0].interiorUpgrade[id]; }

	// Job 4: an ingredient, a product and an appliance are bought for coins, give XP and stay bought.
	[Fact]
	public void KitchenUpgradesArePaidAndSaved ()
	{
		string folder = GameSession.Start ();
		Open ("Interior");
		GameManager.TC = 1000;
		GameSession.Run ("wait 5\ntap UpgradeMenuState.OnIngredientsBuyClick 0\ntap UpgradeMenuState.OnProductsBuyClick 0\ntap UpgradeMenuState.OnApplianceBuyClick 2\nwait 1");
		// Worked example: level-1 costs of 100, 200 and 300 would leave 1000 - 100 - 200 - 300 =
		// 400.
		int coins = 1000 - Ingredient (0).upgradeCostCoins[1] - Product (0).upgradeCostCoins[1] - Appliance (2).upgradeCostCoins[1];
		int xp = Ingredient (0).xpRewarded[1] + Product (0).xpRewarded[1] + Appliance (2).xpRewarded[1];
		Assert.Equal (coins, GameManager.TC);
		Assert.Equal (xp, PlayerExperience.PX);
		// The checks after this restart read values loaded from the folder, not the ones still in
		// memory.
		GameSession.Start (folder);
		Assert.Equal (new[] { 1, 1, 1 }, new[] { Ingredient (0).upgradeLevel, Product (0).upgradeLevel, Appliance (2).upgradeLevel });
		Assert.Equal (coins, GameManager.TC);
		// Any exception the engine recorded during the run fails the test even when every value
		// matched.
		Assert.Empty (EngineHost.exceptions);
	}

	// Job 4 rules: nothing is charged when coins, then gems, fall short; the tutorial sells only its appliance.
	[Fact]
	public void KitchenUpgradeIsRefusedWhenCoinsOrGemsFallShort ()
	{
		GameSession.Start ();
		Open ("Interior");
		// With no coins set, this buy is refused: the level stays 0 and the text popup shows.
		GameSession.Run ("tap UpgradeMenuState.OnIngredientsBuyClick 0");
		Assert.Equal (0, Ingredient (0).upgradeLevel);
		Assert.True (MainMenuState.instance.textPopUp.activeSelf);
		GameManager.TC = 5000;
		// Appliance 0 stays unbought despite 5000 coins. The second ingredient tap asks for level
		// 2, which costs gems, and there are none, so only the level-1 coins are taken.
		GameSession.Run ("tap UpgradeMenuState.OnApplianceBuyClick 0\ntap UpgradeMenuState.OnIngredientsBuyClick 0\ntap UpgradeMenuState.OnIngredientsBuyClick 0");
		Assert.Equal (0, Appliance (0).upgradeLevel);
		Assert.Equal (1, Ingredient (0).upgradeLevel);
		Assert.True (Ingredient (0).upgradeCostGolds[2] > 0);
		Assert.Equal (5000 - Ingredient (0).upgradeCostCoins[1], GameManager.TC);
	}

	// Job 5: the tutorial's item installs when its timer runs out, the next one at once for gems; both are saved.
	[Fact]
	public void ExteriorUpgradeInstallsByItsTimerOrAtOnceForGems ()
	{
		string folder = GameSession.Start ();
		Open ("Exterior");
		GameManager.TC = 1000;
		GameManager.TG = 10;
		// Buying starts the timer: isUpgradeStarted is true while the level is still 0.
		GameSession.Run ("wait 10\ntap ExteriorUpgradeState.SetAndShowTutorialItem\ntap ExteriorUpgradeState.OnClickBuyItem\nwait 1");
		Assert.True (Exterior (0).isUpgradeStarted);
		// Running exactly the level-1 install time lets the timer finish, raising the level to 1.
		GameSession.Run ("wait " + Exterior (0).installTime[1]);
		Assert.Equal (1, Exterior (0).upgradeLevel);
		GameSession.Run ("tap ExteriorUpgradeState.OnClickItemSelect 1\ntap ExteriorUpgradeState.OnClickBuyItem\ntap ExteriorUpgradeState.OnClickInstantInstall\nwait 1");
		// Both items charge coins, but gems go only on item 1's instant install; XP is paid for
		// both.
		Assert.Equal (1000 - Exterior (0).upgradeCostCoins[1] - Exterior (1).upgradeCostCoins[1], GameManager.TC);
		Assert.Equal (10 - Exterior (1).speedUpCostGems[1], GameManager.TG);
		Assert.Equal (Exterior (0).xpRewarded[1] + Exterior (1).xpRewarded[1], PlayerExperience.PX);
		GameSession.Start (folder);
		Assert.Equal (new[] { 1, 1 }, new[] { Exterior (0).upgradeLevel, Exterior (1).upgradeLevel });
		Assert.True (Global.isExteriorUpgradeOnBoardingDone);
	}

	// Job 5 rules: buying is refused without the coins, the instant install without the gems.
	[Fact]
	public void ExteriorUpgradeIsRefusedWhenCoinsOrGemsFallShort ()
	{
		GameSession.Start ();
		Open ("Exterior");
		// With no coins the tutorial buy is refused and no install starts.
		GameSession.Run ("wait 10\ntap ExteriorUpgradeState.SetAndShowTutorialItem\ntap ExteriorUpgradeState.OnClickBuyItem");
		Assert.False (Exterior (0).isUpgradeStarted);
		GameManager.TC = 1000;
		// Now the buy starts the install, but with no gems the instant install is refused: the
		// level stays 0 and the popup shows.
		GameSession.Run ("tap ExteriorUpgradeState.OnClickBuyItem\ntap MainMenuState.OnTapOnBoarding\nwait 1\ntap ExteriorUpgradeState.OnClickInstantInstall");
		Assert.True (Exterior (0).isUpgradeStarted);
		Assert.Equal (0, Exterior (0).upgradeLevel);
		Assert.True (MainMenuState.instance.textPopUp.activeSelf);
	}

	// Job 6: the cheesecake is unlocked for gems and, once served, refilled for gems; both are saved.
	[Fact]
	public void DessertIsUnlockedAndRefilledForGems ()
	{
		string folder = GameSession.Start ();
		Open ("Interior");
		GameManager.TG = 20;
		// Twenty seconds after the unlock the stock stands at maxSI2.
		GameSession.Run ("wait 5\ntap UpgradeMenuState.UnlockSpecialItems 5\nwait 20");
		Assert.Equal (1, Global.IsSpecialItem_2_Unlocked);
		Assert.Equal (UpgradeManager.maxSI2, Global.SI_2_Count);
		Global.SI_2_Count = 1;
		GameSession.Run ("tap UpgradeMenuState.RefillSpecialItem2\nwait 1");
		// Worked example: 20 gems less an unlock of 8 and a refill of 5 leaves 7.
		int gems = 20 - Product (5).upgradeCostGolds[0] - UpgradeManager.refillCostSI2[0];
		Assert.Equal (UpgradeManager.maxSI2, Global.SI_2_Count);
		Assert.Equal (gems, GameManager.TG);
		GameSession.Start (folder);
		Assert.Equal (1, Global.IsSpecialItem_2_Unlocked);
		Assert.True (UpgradeMenuState.refilledOnceSI2);
		Assert.Equal (gems, GameManager.TG);
	}

	// Job 6 rules: no unlock or refill without the gems; a full stock is not refilled.
	[Fact]
	public void DessertIsRefusedWhenGemsFallShortOrTheStockIsFull ()
	{
		GameSession.Start ();
		Open ("Interior");
		GameSession.Run ("tap UpgradeMenuState.UnlockSpecialItems 5");
		Assert.Equal (0, Global.IsSpecialItem_2_Unlocked);
		// One gem more than the unlock price leaves exactly 1 after unlocking, and the refill at
		// full stock charges nothing.
		GameManager.TG = Product (5).upgradeCostGolds[0] + 1;
		GameSession.Run ("wait 5\ntap UpgradeMenuState.UnlockSpecialItems 5\nwait 20\ntap UpgradeMenuState.RefillSpecialItem2");
		Assert.Equal (1, GameManager.TG);
		Global.SI_2_Count = 0;
		// A single gem does not buy the refill from an empty stock, so the count, the gems and
		// refilledOnceSI2 stay unchanged.
		GameSession.Run ("tap UpgradeMenuState.RefillSpecialItem2");
		Assert.Equal (0, Global.SI_2_Count);
		Assert.Equal (1, GameManager.TG);
		Assert.False (UpgradeMenuState.refilledOnceSI2);
	}

	// Job 6: after 17 starred levels the auto-cooker is offered; it is bought for gems with XP and toggled.
	[Fact]
	public void AutoCookerIsBoughtWithinItsWindow ()
	{
		string folder = GameSession.Start ();
		Open ("Interior");
		Assert.False (Global.isAutoCookerUnlockedForPasta);
		// The stars are saved and the game restarted and reopened before the offer is checked.
		for (int i = 0; i < 17; i++)
			Global.starsAchievedPerLevel[i] = 1;
		Global.SaveStarsAchievedPerLevel ();
		GameSession.Run ("wait 1");
		GameSession.Start (folder);
		Open ("Interior");
		Assert.True (Global.isAutoCookerUnlockedForPasta);
		// A refusal at 14 gems and a sale at 15 pin the price at 15.
		GameManager.TG = 14;
		GameSession.Run ("tap UpgradeMenuState.UnlockAutoCookerForPasta");
		Assert.False (Global.isAutoCookerPurchased);
		GameManager.TG = 15;
		GameSession.Run ("tap UpgradeMenuState.UnlockAutoCookerForPasta\ntap UpgradeMenuState.ToggleAutoCooker");
		Assert.True (Global.isAutoCookerPurchased);
		Assert.False (Global.isAutoCookerEnabledForPasta);
		// The purchase's XP lifts the player to level 2, so TG equals 15 - 15 plus that level's
		// rewardedGolds[0].
		Assert.Equal (2, PlayerExperience.PL);
		Assert.Equal (UpgradeManager.playerXP.rewardedGolds[0], GameManager.TG);
	}

	// Job 6 rule: the auto-cooker offer ends 72 hours after it opened.
	[Fact]
	public void AutoCookerOfferEndsAfterItsWindow ()
	{
		string folder = GameSession.Start ();
		for (int i = 0; i < 17; i++)
			Global.starsAchievedPerLevel[i] = 1;
		Global.SaveStarsAchievedPerLevel ();
		Open ("Interior");
		Assert.True (Global.isAutoCookerUnlockedForPasta);
		// The offer's start time is pushed 72.1 hours back as text, and the restart then ends the
		// offer and hides its panel.
		PlayerPrefs.SetString ("startDateAutoCookerTimer", DateTime.Now.AddHours (-72.1).ToString ());
		GameSession.Run ("wait 1");
		GameSession.Start (folder);
		Open ("Interior");
		Assert.False (Global.isAutoCookerUnlockedForPasta);
		Assert.True (Global.isAutoCookerPurchasedTimerEnd);
		Assert.False (MenuSystem.instance.GetComponent<UpgradeMenuState> ().autoCookerPanel.activeSelf);
	}
}
