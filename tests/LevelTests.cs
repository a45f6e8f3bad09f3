using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
	// Level 1 of the pasta street from the city map, up to the goal card; its kitchen tutorial
	// counts as done, since it needs the kitchen laid out in a scene.
	static void EnterLevelOne ()
	{
		Global.isPastaOnBoardingDone = Global.isCoffeeOnBoardingDone = true;
		GameSession.Run ("tap CitySelectionState.OnSelectCity 0\nwait 1\ntap AnimationEvents.StartStateTransition\nwait 2\n" +
			"tap AnimationEvents.DisableCloudObject\nwait 3\ntap LevelSelection.SelectLevel 0\nwait 1\n" +
			"tap AnimationEvents.StartStateTransition\nwait 4\ntap AnimationEvents.DisableCloudObject");
	}

	// A pasta put together on a plate from the given ingredients.
	static GameObject Pasta (params int[] ingredients)
	{
		ProductManager dish = KitchenManager.instance.slab[0].GetChild (0).GetComponent<ProductManager> ();
		foreach (int id in ingredients)
			dish.SetPlateItems (id);
		return dish.gameObject;
	}

	// Picks item up and drops it on the seated customer id, as the press and release handlers do.
	static void Serve (int id, GameObject item)
	{
		KitchenManager kitchen = KitchenManager.instance;
		Transform customer = CustomerHandler.instance.Customers.First (c => c.gameObject.activeSelf && c.GetComponent<CustomerID> ().ID == id);
		const BindingFlags hidden = BindingFlags.NonPublic | BindingFlags.Instance;
		typeof (KitchenManager).GetMethod ("PickUp", hidden).Invoke (kitchen, new object[] { item, true });
		typeof (KitchenManager).GetMethod ("CheckProduct", hidden).Invoke (kitchen, new object[] { customer, item.transform });
		typeof (KitchenManager).GetField ("matched", hidden).SetValue (kitchen, false);
	}

	// Taps the coin piles the served customers left, as the press handler does.
	static void CollectCoins ()
	{
		foreach (GameObject pile in CustomerSpawnHandler.instance.coinObj.Where (c => c.activeSelf))
			typeof (KitchenManager).GetMethod ("CollectCoin", BindingFlags.NonPublic | BindingFlags.Instance).Invoke (KitchenManager.instance, new object[] { pile.GetComponent<CoinValue> () });
	}

	// Job 3: the goal card, the four customers served as they come (three pastas, a coffee), their
	// coins collected; the result pays coins and XP, saves three stars, unlocks level 2; back to the map.
	[Fact]
	public void PlayingALevelPaysAndUnlocksTheNextOne ()
	{
		string folder = GameSession.Start ();
		EnterLevelOne ();
		Assert.Equal (StateID.InGameState, MenuSystem.instance.CurrentStateID);
		Assert.Equal ("30", MenuSystem.instance.GetComponent<InGameState> ().levelGoalText.text);
		GameSession.Run ("wait 6");
		Serve (0, Pasta (0, 1));
		GameSession.Run ("wait 9");
		CollectCoins ();
		Serve (1, Pasta (0, 1));
		GameSession.Run ("wait 10");
		CollectCoins ();
		Serve (2, BeverageManager.instance.colaDispencer[0]);
		GameSession.Run ("wait 10");
		CollectCoins ();
		Serve (3, Pasta (0, 1));
		GameSession.Run ("wait 1");
		CollectCoins ();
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

	// Rules: a wrong dish is refused, customers left waiting leave and pay nothing, a level under
	// its target fails and unlocks nothing, and Retry plays it again.
	[Fact]
	public void UnservedCustomersLeaveAndTheFailedLevelCanBeRetried ()
	{
		GameSession.Start ();
		EnterLevelOne ();
		GameSession.Run ("wait 6");
		Serve (0, Pasta (4, 5));
		Assert.False (CustomerHandler.instance.customerDetails[0].IsServed);
		GameSession.Run ("wait 80\ntap AnimationEvents.LevelResultAnimationEnd");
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
}
