/*
 * Slot machine tests on the cruise screen. Each spin starts with OnClickSlotMachineButton and a
 * bet index into bets; after a six-second wait, the machine's comboType tells which reward the
 * spin paid. The first test starts a fresh save for each bet, so every spin it checks is a first
 * spin.
 */
using UnityEngine;
using Xunit;

public class SlotMachineTests
{
	/// <summary>
	/// The coins taken by bet indices 0, 1 and 2.
	/// </summary>
	static readonly int[] bets = { 100, 200, 500 };

	static SlotMachine Machine ()
	{
		return MenuSystem.instance.GetComponent<SlotMachineState> ().slotMachineManagerScript;
	}

	// Job 8: the first spin at each bet takes the bet and pays the forced double-coin win, and both are saved.
	[Fact]
	public void TheFirstSpinAtEachBetTakesTheBetAndPaysTheDoubleCoinWin ()
	{
		// Each forced win pays twice its bet: 100 becomes 200, 200 becomes 400, 500 becomes 1000.
		int[] wins = { 200, 400, 1000 };
		for (int bet = 0; bet < 3; bet++) {
			string folder = GameSession.Start ();
			GameManager.TC = 1000;
			GameSession.Run ("tap CitySelectionState.OnClickCruiseRoyale\nwait 2\ntap SlotMachineState.OnClickSlotMachineButton " + bet);
			// The bet is taken as soon as the spin starts, before the wait.
			Assert.Equal (1000 - bets[bet], GameManager.TC);
			GameSession.Run ("wait 6");
			Assert.Equal (ComboType.DoubleCoinChain, Machine ().comboType);
			Assert.Equal (1000 - bets[bet] + wins[bet], GameManager.TC);
			Assert.True (Machine ().isInput);
			GameSession.Start (folder);
			Assert.Equal (1000 - bets[bet] + wins[bet], GameManager.TC);
			Assert.True (Global.isFirstSpinDone);
		}
	}

	// Job 8 rules: a bet the coins cannot cover is refused with a popup, a tap mid-spin is ignored, every spin pays per the reward table.
	[Fact]
	public void ShortBetsAreRefusedAndEverySpinPaysPerTheRewardTable ()
	{
		GameSession.Start ();
		GameManager.TC = 150;
		// 150 coins cannot cover bet 1 (200), so TC stays and a popup shows.
		GameSession.Run ("tap CitySelectionState.OnClickCruiseRoyale\nwait 2\ntap SlotMachineState.OnClickSlotMachineButton 1");
		SlotMachineState state = MenuSystem.instance.GetComponent<SlotMachineState> ();
		Assert.Equal (150, GameManager.TC);
		Assert.True (state.textPopUp.activeSelf);
		// The second tap on bet 0 comes mid-spin and is ignored, so only 100 leaves: 150 becomes
		// 50.
		GameSession.Run ("tap SlotMachineState.OnCloseTextPopUp\ntap SlotMachineState.OnClickSlotMachineButton 0\ntap SlotMachineState.OnClickSlotMachineButton 0");
		Assert.False (state.textPopUp.activeSelf);
		Assert.Equal (50, GameManager.TC);
		GameSession.Run ("wait 6");
		// Rows are bets; columns are combos 1 to 3 for coins and 4 to 6 for gems, and any other
		// combo pays nothing. For example, bet 1 with combo 5 costs 200 coins and adds
		// gemWins[1,1], which is 12.
		int[,] coinWins = { { 150, 200, 250 }, { 250, 400, 600 }, { 600, 1000, 1500 } };
		int[,] gemWins = { { 2, 5, 8 }, { 8, 12, 15 }, { 15, 20, 25 } };
		GameManager.TC = 100000;
		// spin % 3 cycles through the bets, so each bet is spun three times.
		for (int spin = 0; spin < 9; spin++) {
			int bet = spin % 3, coins = GameManager.TC, gems = GameManager.TG;
			GameSession.Run ("tap SlotMachineState.OnClickSlotMachineButton " + bet + "\nwait 6");
			int combo = (int)Machine ().comboType;
			Assert.Equal (coins - bets[bet] + (combo >= 1 && combo <= 3 ? coinWins[bet, combo - 1] : 0), GameManager.TC);
			Assert.Equal (gems + (combo >= 4 && combo <= 6 ? gemWins[bet, combo - 4] : 0), GameManager.TG);
		}
	}
}
