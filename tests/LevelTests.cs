using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// Level play by the pointer, at the kitchens' screen points (README, "Kitchens").
public class LevelTests : System.IDisposable
{
	public void Dispose ()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
	}

	// Level 1 of a street from the city map (unlocked with coins, gems and a player level set), up
	// to the goal card.
	static void EnterLevelOne (int street)
	{
		EnterLevel (street, 0);
	}

	static void EnterLevel (int street, int level)
	{
		if (street > 0)
			GameSession.Run ("tap GameManager.set_TC 100000\ntap GameManager.set_TG 1000\ntap PlayerExperience.set_PL 30\n" +
				"tap CitySelectionState.OnSelectCity " + street + "\ntap CitySelectionState.OnClickUnlockCityButton\nwait 1\n" +
				"tap CitySelectionState.OnClickStatPlayButton\nwait 1\ntap AnimationEvents.StartStateTransition\nwait 4");
		else
			GameSession.Run ("tap CitySelectionState.OnSelectCity 0\nwait 1\ntap AnimationEvents.StartStateTransition\nwait 2");
		GameSession.Run ("tap AnimationEvents.DisableCloudObject\nwait 3\ntap LevelSelection.SelectLevel " + level + "\nwait 1\n" +
			"tap AnimationEvents.StartStateTransition\nwait 4\ntap AnimationEvents.DisableCloudObject");
		Assert.Equal (StateID.InGameState, MenuSystem.instance.CurrentStateID);
	}

	static void Tap (int x, int y)
	{
		GameSession.Run ($"tap Input.SetPointer {x} {y} true\nwait 0.1\ntap Input.SetPointer {x} {y} false\nwait 0.1");
	}

	static void Drag (int x, int y, int toX, int toY)
	{
		GameSession.Run ($"tap Input.SetPointer {x} {y} true\nwait 0.1\ntap Input.SetPointer {toX} {toY} true\nwait 0.1\ntap Input.SetPointer {toX} {toY} false\nwait 0.1");
	}

	// A pasta from two stores (row y 60) on plate 1, served to the first seat.
	static void ServePasta (int pasta, int sauce)
	{
		Drag (80 + 100 * pasta, 60, 80, 180);
		Drag (80 + 100 * sauce, 60, 80, 180);
		Drag (80, 180, 240, 620);
	}

	// The first customer, served at the first seat, pays: the coin pile below the seat is collected.
	static void AssertFirstCustomerPays ()
	{
		Assert.True (CustomerHandler.instance.customerDetails[0].IsServed);
		GameSession.Run ("wait 3");
		Tap (240, 540);
		Assert.True (GameManager.coinsCollected > 0);
	}

	// Job 3: a fresh save, the kitchen tutorial included: the three pastas and the coffee made and
	// served as the customers come, their coins collected; the result pays coins and XP, saves three
	// stars, unlocks level 2; back to the map.
	[Fact]
	public void PlayingALevelPaysAndUnlocksTheNextOne ()
	{
		string folder = GameSession.Start ();
		EnterLevelOne (0);
		Assert.Equal ("30", MenuSystem.instance.GetComponent<InGameState> ().levelGoalText.text);
		GameSession.Run ("wait 10");
		Assert.Equal (InGameBoardingIDs.tapOnPastaMsg, OnBoarding.instance.currentBoardingID);
		ServePasta (0, 1);
		Assert.True (Global.isPastaOnBoardingDone);
		AssertFirstCustomerPays ();
		GameSession.Run ("wait 8");
		ServePasta (0, 1);
		GameSession.Run ("wait 3");
		Tap (240, 540);
		GameSession.Run ("wait 12");
		Drag (80, 420, 240, 620);
		Assert.True (Global.isCoffeeOnBoardingDone);
		GameSession.Run ("wait 3");
		Tap (240, 540);
		GameSession.Run ("wait 8");
		ServePasta (0, 1);
		GameSession.Run ("wait 3");
		Tap (240, 540);
		GameSession.Run ("wait 5\ntap AnimationEvents.LevelResultAnimationEnd");
		Assert.Equal (StateID.LevelResultState, MenuSystem.instance.CurrentStateID);
		Assert.All (CustomerHandler.instance.customerDetails, c => Assert.True (c.IsServed));
		int coins = GameManager.TC, xp = PlayerExperience.PX;
		Assert.Equal (3 * 16 + UpgradeManager.productUpgradePerCity[0].productUpgrade[0].price[0] + 4, coins);
		Assert.True (xp > 0);
		GameSession.Run ("tap LevelResultState.OnClickCitySelectionButton\nwait 1\ntap AnimationEvents.StartStateTransition\nwait 2");
		Assert.Equal ("MainMenu", SceneManager.GetActiveScene ().name);
		Assert.Equal (StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		GameSession.Start (folder);
		Assert.Equal (3, Global.starsAchievedPerLevel[0]);
		Assert.Equal (2, Global.latestLevelUnlocked[0]);
		Assert.Equal (coins, GameManager.TC);
		Assert.Equal (xp, PlayerExperience.PX);
	}

	// Rules (the kitchen tutorial counted done): a wrong dish is refused, customers left waiting
	// leave and pay nothing, a level under its target fails and unlocks nothing, and Retry plays it again.
	[Fact]
	public void UnservedCustomersLeaveAndTheFailedLevelCanBeRetried ()
	{
		GameSession.Start ();
		Global.isPastaOnBoardingDone = Global.isCoffeeOnBoardingDone = true;
		EnterLevelOne (0);
		GameSession.Run ("wait 6");
		ServePasta (4, 5);
		Assert.False (CustomerHandler.instance.customerDetails[0].IsServed);
		GameSession.Run ("wait 86\ntap AnimationEvents.LevelResultAnimationEnd");
		Assert.Equal (StateID.LevelResultState, MenuSystem.instance.CurrentStateID);
		Assert.All (CustomerHandler.instance.customerDetails, c => Assert.True (c.IsWaitingTimeOver));
		Assert.Equal (0, GameManager.TC);
		Assert.Equal (0, Global.starsAchievedPerLevel[0]);
		Assert.Equal (1, Global.latestLevelUnlocked[0]);
		GameSession.Run ("tap LevelResultState.Retry\nwait 8");
		Assert.Equal ("City1", SceneManager.GetActiveScene ().name);
		Assert.Equal (StateID.InGameState, MenuSystem.instance.CurrentStateID);
		Assert.True (CustomerHandler.instance.time > 0 && CustomerHandler.instance.time < 5);
	}

	// BBQ: the mashed potato from its store (x 180) onto a side tray (plate 5), served.
	[Fact]
	public void TheBBQKitchenServesByThePointer ()
	{
		GameSession.Start ();
		EnterLevelOne (6);
		GameSession.Run ("wait 10");
		Drag (180, 60, 480, 180);
		Drag (480, 180, 240, 620);
		AssertFirstCustomerPays ();
		GameSession.Run ("tap UpgradeMenuState.EnableRefillPopupForSpecialItem2");
		Assert.Equal (UpgradeManager.refillCostBBQ_KeyLime[0].ToString (), InGameState.instance.refillButtonGemCostText.text);
	}

	// Breakfast: eggs tapped into the first frying pan, cooked, onto plate 1, served.
	[Fact]
	public void TheBreakfastKitchenServesByThePointer ()
	{
		GameSession.Start ();
		EnterLevelOne (7);
		GameSession.Run ("wait 6");
		Tap (80, 60);
		GameSession.Run ("wait 8");
		Drag (80, 300, 80, 180);
		Drag (80, 180, 240, 620);
		AssertFirstCustomerPays ();
	}

	// Pizza, its tutorial steps as the pointer moves them: the round base (x 80) and the cheese
	// (x 380) onto plate 1, the plate's pizza into oven slot 1, baked, served from the oven.
	[Fact]
	public void ThePizzaKitchenServesByThePointer ()
	{
		GameSession.Start ();
		EnterLevelOne (1);
		GameSession.Run ("wait 10");
		Drag (80, 60, 80, 180);
		Drag (380, 60, 80, 180);
		Assert.Equal (InGameBoardingIDs.roundPizzaReadyForBakingMsg, OnBoarding.instance.currentBoardingID);
		Drag (80, 180, 80, 420);
		GameSession.Run ("wait 8");
		Drag (80, 420, 240, 620);
		Assert.Equal (InGameBoardingIDs.roundPizzacollectMoneyMsg, OnBoarding.instance.currentBoardingID);
		AssertFirstCustomerPays ();
	}

	// Pizza level 34, whose first customer orders a drink, the garlic bread and a drink again: one
	// cup fills one of the two drink bubbles and is billed once.
	[Fact]
	public void OnePizzaDrinkFillsOneOfTwoLikeBubbles ()
	{
		GameSession.Start ();
		PlayerPrefs.SetInt ("starsAchievedPerLevel72", 1);
		EnterLevel (1, 33);
		GameSession.Run ("wait 10");
		Drag (280, 420, 240, 620);
		Assert.Empty (EngineHost.exceptions);
		CustomerDetail customer = CustomerHandler.instance.customerDetails[0];
		Assert.Equal (2, customer.NumberOfItemOrdered);
		Assert.Equal (UpgradeManager.productUpgradePerCity[1].productUpgrade[0].price[0], customer.BillAmount);
	}

	// Bakery (online, so its art bundle downloads): a square base and butter cream onto plate 1,
	// baked in oven 1, the cake served from the oven.
	[Fact]
	public void TheBakeryKitchenServesByThePointer ()
	{
		StoreTests.StartOnline (GameSession.Start ());
		EnterLevelOne (3);
		GameSession.Run ("wait 10");
		Assert.Empty (EngineHost.exceptions);
		Drag (80, 60, 80, 180);
		Drag (280, 60, 80, 180);
		Drag (80, 180, 80, 420);
		GameSession.Run ("wait 8");
		Drag (80, 420, 240, 620);
		AssertFirstCustomerPays ();
	}

	// Asian (online, so its art bundle downloads): the tofu tapped into frying pan 1, fried, onto
	// plate 1, served.
	[Fact]
	public void TheAsianKitchenServesByThePointer ()
	{
		StoreTests.StartOnline (GameSession.Start ());
		EnterLevelOne (5);
		GameSession.Run ("wait 10");
		Tap (80, 60);
		GameSession.Run ("wait 8");
		Drag (80, 300, 80, 180);
		Drag (80, 180, 240, 620);
		AssertFirstCustomerPays ();
	}
}
