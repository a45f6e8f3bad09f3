using System;
using OnePF;
using UnityEngine;
using Xunit;

public class StoreTests : IDisposable
{
	public void Dispose ()
	{
		Application.internetReachability = NetworkReachability.NotReachable;
	}

	// A start with the time server and the network, as on a phone.
	public static void StartOnline (string folder)
	{
		GameSession.ResetStatics ();
		Program.Boot (folder, true);
		GameSession.Run ("wait 12");
	}

	// Job 12: a coin or gem pack bought in the store is refused by the billing; only a completed purchase credits its pack, kept after a restart.
	[Fact]
	public void PacksAreCreditedOnlyWhenTheStoreCompletesThePurchase ()
	{
		string folder = SettingsTests.PastTheFirstStop ();
		GameSession.Run ("tap CitySelectionState.OnStoreClick\nwait 1\ntap StoreMenuState.OnClickChooseInApp 0\ntap InAppPurchaseScript.PurchaseCoinItem 0\nwait 2\n" +
			"tap StoreMenuState.OnClickChooseInApp 1\ntap InAppPurchaseScript.PurchaseGemItem 1\nwait 2");
		Assert.Equal (StateID.StoreMenuState, MenuSystem.instance.CurrentStateID);
		Assert.Equal (0, GameManager.TC);
		Assert.Equal (0, GameManager.TG);
		Assert.Equal (0, Global.noOfPurchasesDone);
		OpenIAB.TestCompletePurchase (InAppPurchaseScript.SKU_coinpack1);
		GameSession.Run ("wait 3");
		OpenIAB.TestCompletePurchase (InAppPurchaseScript.SKU_gempack2);
		GameSession.Run ("wait 3\ntap StoreMenuState.OnStoreClose\nwait 1");
		Assert.Equal (StateID.CitySelectionState, MenuSystem.instance.CurrentStateID);
		Assert.Equal (500, InAppPurchaseScript.purchaseValueForCoinPack[0].coins);
		GameSession.Start (folder);
		Assert.Equal (InAppPurchaseScript.purchaseValueForCoinPack[0].coins, GameManager.TC);
		Assert.Equal (InAppPurchaseScript.purchaseValueForGemPack[1].gems, GameManager.TG);
		Assert.Equal (7, PitchSystem.PurchasedIAP_ID);
	}

	// Job 12 rule: the combo pack pays its coins and gems twice and says so.
	[Fact]
	public void TheComboPackPaysDouble ()
	{
		SettingsTests.PastTheFirstStop ();
		GameSession.Run ("tap CitySelectionState.OnStoreClick\nwait 1\ntap InAppPurchaseScript.PurchaseCoinItem 5\nwait 2");
		Assert.Equal (0, GameManager.TC);
		OpenIAB.TestCompletePurchase (InAppPurchaseScript.SKU_combo_pack);
		GameSession.Run ("wait 3");
		PurchaseValue combo = InAppPurchaseScript.purchaseValueForCoinPack[5];
		Assert.Equal (2 * combo.coins, GameManager.TC);
		Assert.Equal (2 * combo.gems, GameManager.TG);
		Assert.True (combo.gems > 0);
		Assert.Contains (combo.coins + " coins & " + combo.gems + " gems", MainMenuState.instance.notificationText.text);
	}

	// Job 12: the free rewards: following pays once online, however often tapped, and is ticked; offline pays nothing; the page like needs a Facebook login, which fails.
	[Fact]
	public void FreeRewardsPayForTheFollowOnlineAndNotForTheLikeWithoutLogin ()
	{
		string folder = SettingsTests.PastTheFirstStop ();
		StartOnline (folder);
		StoreMenuState store = MenuSystem.instance.GetComponent<StoreMenuState> ();
		GameSession.Run ("tap CitySelectionState.OnStoreClick\nwait 1\ntap StoreMenuState.OnClickChooseInApp 2\ntap StoreMenuState.FreeRewardSelector 3\nwait 1");
		Assert.False (StoreMenuState.isFBPageLiked);
		Assert.Equal (0, GameManager.TC);
		GameSession.Run ("tap StoreMenuState.FreeRewardSelector 4\nwait 1\ntap StoreMenuState.FreeRewardSelector 4\nwait 1\ntap StoreMenuState.FreeRewardSelector 2\nwait 1");
		Assert.Equal (store.freePackCoinValues[4], GameManager.TC);
		Assert.Equal (store.freePackGemValues[4], GameManager.TG);
		Assert.True (StoreMenuState.isTwitterFollowed);
		Assert.False (store.freePacks[4].freePackButton.GetComponent<UnityEngine.UI.Button> ().interactable);
		Assert.True (Global.isEarnedFromStoreFreeSection);
		Application.internetReachability = NetworkReachability.NotReachable;
		GameSession.Run ("tap StoreMenuState.FreeRewardSelector 4\nwait 1");
		Assert.Equal (store.freePackCoinValues[4], GameManager.TC);
		Assert.True (MainMenuState.instance.notificationPopUp.activeSelf);
		GameSession.Start (folder);
		Assert.Equal (store.freePackCoinValues[4], GameManager.TC);
		Assert.True (StoreMenuState.isTwitterFollowed);
	}
}
