/*
 * Tracks player experience (PX) and player level (PL), turning enough experience into a level-up
 * with coin and gold rewards. PX, PL and lastTarget are stored in PlayerPrefs through
 * Global.Shuffle and read back through Global.GetSecureInt. Target is kept only in memory.
 * CalculatePlayerExperience must run before the progress-bar methods, because they divide PX by
 * Target and Target stays 0 until that method sets it. Progress arrays come from
 * UpgradeManager.playerXP. ParseRefillCost separately copies refill settings from a JSON string
 * into UpgradeManager and KitchenManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;

public static class PlayerExperience {

	/// <summary>
	/// Set true by every call to CalculatePlayerExperience that gets past its first steps; nothing
	/// in this class clears it.
	/// </summary>
	public static bool doUpdate;
	/// <summary>
	/// Not persisted, so it restarts at 0 on each launch until CalculatePlayerExperience fills it
	/// from the target table.
	/// </summary>
	private static int target = 0;

	public static int PX {
		get {
			return Global.GetSecureInt ("PX", 0);
		}

		set {
			PlayerPrefs.SetInt ("PX", Global.Shuffle (value));
		}
	}

	public static int Target {
		get {
			return target;
		}

		set {
			target = value;
		}
	}

	/// <summary>
	/// Player level starts at 1 when nothing is stored, so PL - 1 is the zero-based index into the
	/// playerXP arrays.
	/// </summary>
	public static int PL {
		get {
			return Global.GetSecureInt ("PL", 1);

		}

		set {
			PlayerPrefs.SetInt ("PL", Global.Shuffle (value));
		}
	}

	public static int lastTarget {
		get {
			// Falls back to UpgradeManager.playerXP.initialTarget when no value has been stored
			// yet.
			return Global.GetSecureInt("lastTarget", UpgradeManager.playerXP.initialTarget);
		}

		set {
			PlayerPrefs.SetInt("lastTarget", Global.Shuffle(value));
		}
	}

	/// <summary>
	/// Grants at most one level per call, because it uses an if and not a loop, so leftover PX
	/// beyond the next target waits for the next call. Example: PL=2, target={100,200,300}, PX=250
	/// gives Target=200, PX becomes 50, the rewards at index 1 are paid, PL becomes 3 and Target
	/// becomes 300. Any exception, such as a null UI instance or an out-of-range index, is logged
	/// and swallowed, and the remaining UI updates are then skipped.
	/// </summary>
	public static void CalculatePlayerExperience() {
		try {
			
			// Below the length of the reward table, the level has its own target and reward
			// entries at index PL - 1.
			if(PL < UpgradeManager.playerXP.rewardedCoins.Length) {

				// Get Target
				Target = UpgradeManager.playerXP.target[(PL - 1)];

				doUpdate = true;

				if(PX >= Target) {
					PX -= Target;

					Global.totalCoinsEarnedThroughoutTheGame += UpgradeManager.playerXP.rewardedCoins[PL - 1];
					Global.totalGemsEarnedThroughoutTheGame += UpgradeManager.playerXP.rewardedGolds[PL - 1];
					GameManager.TC += UpgradeManager.playerXP.rewardedCoins[PL - 1];
					GameManager.TG += UpgradeManager.playerXP.rewardedGolds[PL - 1];

					// Update last target
					lastTarget = Target;

					// Logging
					Global.sourceType = "XPLevelUp";
					Global.gcSourced = UpgradeManager.playerXP.rewardedCoins[PL - 1].ToString();
					Global.pcSourced = UpgradeManager.playerXP.rewardedGolds[PL - 1].ToString();
					Global.gcSourcedDouble = UpgradeManager.playerXP.rewardedCoins[PL - 1];
					Global.pcSourcedDouble = UpgradeManager.playerXP.rewardedGolds[PL - 1];
					Global.sourceName = "XPLevel_" + PL;
					Global.offerID = "null";
					Global.pitchResult = "null";
					Global.pitchID = "null";
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);

					// Increment the player level
					PL++;
					// Reloads Target for the new level so that the HUD text and the progress bar
					// below show progress toward the next level and not the one just passed.
					Target = UpgradeManager.playerXP.target[(PL - 1)];

					Global.isPlayerLevelUp = true;

				}
			} else {
				// Get Target
				int i = UpgradeManager.playerXP.target.Length;
				// Past the end of the table, every further level reuses the last target and reward
				// entry. The rewardedCoins and rewardedGolds arrays must be at least as long as
				// target for the i-1 index to be valid.
				Target = UpgradeManager.playerXP.target[(i - 1)];

				doUpdate = true;

				if(PX >= Target) {
					PX -= Target;

					Global.totalCoinsEarnedThroughoutTheGame += UpgradeManager.playerXP.rewardedCoins[i-1];
					Global.totalGemsEarnedThroughoutTheGame += UpgradeManager.playerXP.rewardedGolds[i-1];
					GameManager.TC += UpgradeManager.playerXP.rewardedCoins[i-1];
					GameManager.TG += UpgradeManager.playerXP.rewardedGolds[i-1];

					// Update last target
					lastTarget = Target;

					// Increment the player level
					PL++;
					Target = UpgradeManager.playerXP.target[(i - 1)];
					
					Global.isPlayerLevelUp = true;

					// Logging
					Global.sourceType = "XPLevelUp";
					Global.gcSourced = UpgradeManager.playerXP.rewardedCoins[i-1].ToString();
					Global.pcSourced = UpgradeManager.playerXP.rewardedGolds[i-1].ToString();
					Global.gcSourcedDouble = UpgradeManager.playerXP.rewardedCoins[i-1];
					Global.pcSourcedDouble = UpgradeManager.playerXP.rewardedGolds[i-1];
					Global.sourceName = "XPLevel_" + PL;
					Global.offerID = "null";
					Global.pitchResult = "null";
					Global.pitchID = "null";
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.currency_sourced);
				}
			}
			
			MainMenuState.instance.playerLevelText.text = PL.ToString();

			// Level 1 has no completed level, so the level-up reward panels are only filled from
			// level 2 upward.
			if (PL > 1) {

				// Update the appropriate reward level UI
				if (PL <= UpgradeManager.playerXP.rewardedCoins.Length) {
					// The reward for reaching level PL was paid from index PL - 2, the level just
					// left. For example, PL=3 shows rewardedCoins[1].
					MainMenuState.instance.levelUpCoinRewardText.text = UpgradeManager.playerXP.rewardedCoins [PL - 2].ToString ();
					MainMenuState.instance.levelUpGoldRewardText.text = UpgradeManager.playerXP.rewardedGolds [PL - 2].ToString ();

					MainMenuState.instance.levelUpCoinRewardTextCityUnlock.text = UpgradeManager.playerXP.rewardedCoins [PL - 2].ToString ();
					MainMenuState.instance.levelUpGoldRewardTextCityUnlock.text = UpgradeManager.playerXP.rewardedGolds [PL - 2].ToString ();
				} else {
					int i = UpgradeManager.playerXP.target.Length;
					MainMenuState.instance.levelUpCoinRewardText.text = UpgradeManager.playerXP.rewardedCoins [i - 1].ToString ();
					MainMenuState.instance.levelUpGoldRewardText.text = UpgradeManager.playerXP.rewardedGolds [i - 1].ToString ();

					MainMenuState.instance.levelUpCoinRewardTextCityUnlock.text = UpgradeManager.playerXP.rewardedCoins [i - 1].ToString ();
					MainMenuState.instance.levelUpGoldRewardTextCityUnlock.text = UpgradeManager.playerXP.rewardedGolds [i - 1].ToString ();
				}

				// Resets the unlock image to x=0 with the second image hidden. Only case 4 shifts
				// it back to -100 and shows the second image. Levels with no case, such as 19, 20
				// and 28 and above, keep whatever text and sprite were set before.
				MainMenuState.instance.unlockScreenImage2.SetActive(false);
				MainMenuState.instance.unlockScreenImage.transform.localPosition = new Vector3(0, MainMenuState.instance.unlockScreenImage.transform.localPosition.y, MainMenuState.instance.unlockScreenImage.transform.localPosition.z);

				switch (PL) {
					case 0:
					case 1:
					case 2:
						break;
					case 3:
						if (!PitchSystem.IsStarterPackTimerEnded && !PitchSystem.IsOfferAvailable) {
							// Stores the current local time as a string, but only while the
							// starter pack timer is running and no offer is available.
							Global.OfferTriggerTime = System.DateTime.Now.ToString ();
						}
						break;
					case 4:
						if(MainMenuState.instance.cruiseRoyalObject.activeSelf) {
							MainMenuState.instance.cruiseRoyalObject.SetActive(false);
						}

						MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[1] + "\n" +
							Localization.Get("city7Available");   
						MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[1];
						MainMenuState.instance.unlockScreenImage.transform.localPosition = new Vector3(-100, MainMenuState.instance.unlockScreenImage.transform.localPosition.y, MainMenuState.instance.unlockScreenImage.transform.localPosition.z);
						MainMenuState.instance.unlockScreenImage2.SetActive(true);
					break;
					case 5: case 6: case 7:
					// These levels only change the unlock screen when the casino is enabled;
					// otherwise the panel is left unchanged.
					if (Global.isCasinoEnabled) {
						MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCasinoExperienceLevel + "\n" +
							Localization.Get("cruiseAvailable");
						MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockCasinoImage;
						if (!MainMenuState.instance.cruiseRoyalObject.activeSelf) {
							MainMenuState.instance.cruiseRoyalObject.SetActive(true);
						}
						MainMenuState.instance.cruiseRoyalTextText.text = Localization.Get("cruiseRoyale");
					}
					break;
					case 8: case 9: case 10:
						if(MainMenuState.instance.cruiseRoyalObject.activeSelf) {
							MainMenuState.instance.cruiseRoyalObject.SetActive(false);
						}

						MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[2] + "\n" +
							Localization.Get("city3Available");   
						MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[2];
					break;
					case 11: case 12: case 13:
						if(MainMenuState.instance.cruiseRoyalObject.activeSelf) {
							MainMenuState.instance.cruiseRoyalObject.SetActive(false);
						}

						MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[3] + "\n" +
							Localization.Get("city4Available");   
						MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[3];
					break;
					case 14: case 15: case 16: case 17: case 18:
						if(MainMenuState.instance.cruiseRoyalObject.activeSelf) {
							MainMenuState.instance.cruiseRoyalObject.SetActive(false);
						}

						MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[4] + "\n" +
							Localization.Get("city5Available");   
						MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[4];
					break;
					case 21:
						MainMenuState.instance.playerLevelTextCityUnlock.text = Localization.Get("youReachedXpLvl") + " " + Global.unlockCityExperienceLevel[5] + "\n" +
							Localization.Get("city6Available");   
						MainMenuState.instance.unlockScreenImage.sprite = MainMenuState.instance.unlockScreenSprite[5];
					break;
					case 22: case 23: case 24: case 25: case 26: case 27:
					break;
				}

			}

			// Guarded by a persistent flag, so the slot machine unlock event is sent once, on the
			// first call where PL has reached the casino unlock level.
			if(!Global.Slot_FtueSlotMachineUnlockPopUpShown && PL >= Global.unlockCasinoExperienceLevel) {

				Global.Slot_FtueSlotMachineUnlockPopUpShown = true;

				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.ftue_slot_slotMachine_unlock_popUp_shown);

				// Segment
				if (Global.seg_container [21] == false) {

					Global.seg_container [21] = true;
					Global.seg_temp_container [21] = true;
					AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.Seg_slot_machine_unlocked);
				}
			}

			MainMenuState.instance.menuHudPlayerXpLevel.text = PL.ToString();
			// In-game HUD fields are only touched while the in-game state is active.
			if(MenuSystem.instance.CurrentStateID == StateID.InGameState) {
				MainMenuState.instance.inGameHudPlayerXpLevel.text = PL.ToString();
			}

			// Update the Player XP Progress Count based on target
			MainMenuState.instance.menuHudPlayerXpCurrentProgress.text = PX.ToString() + " / " + Target.ToString();
			if(MenuSystem.instance.CurrentStateID == StateID.InGameState) {
				MainMenuState.instance.inGameHudPlayerXpCurrentProgress.text = PX.ToString() + " / " + Target.ToString();
			}

			// Local Achievements issuance
			// Level 10 Achievement
			// Level 20 Achievement
			// Level 30 Achievement
			if(MenuSystem.instance.CurrentStateID != StateID.MainMenuState && MenuSystem.instance.CurrentStateID != StateID.CitySelectionState) {
				CustomAchievementsManager.instance.LoadCustomAchievements ();
				CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.reachExperienceLevel10);
				CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.reachExperienceLevel20);
				CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.reachExperienceLevel30);
			}

			// Update reward for next level
			if (PL <= UpgradeManager.playerXP.rewardedCoins.Length) {
				MainMenuState.instance.nextLevelRewardCoinAmount.text = UpgradeManager.playerXP.rewardedCoins [PL - 1].ToString ();
				MainMenuState.instance.nextLevelRewardGemAmount.text = UpgradeManager.playerXP.rewardedGolds [PL - 1].ToString ();
			} else {
				int i = UpgradeManager.playerXP.target.Length;
				MainMenuState.instance.nextLevelRewardCoinAmount.text = UpgradeManager.playerXP.rewardedCoins [i - 1].ToString ();
				MainMenuState.instance.nextLevelRewardGemAmount.text = UpgradeManager.playerXP.rewardedGolds [i - 1].ToString ();
			}

		} catch(System.Exception e) {
			Debug.Log("Catched:\t"+e.Message);
		}
	}

	/// <summary>
	/// A coroutine that waits half a second, then fills the menu bar by 0.005 per frame until it
	/// reaches PX/Target, clamped to 0..1, and finally snaps it to the exact value. For example,
	/// going from 0 to 0.5 takes 100 frames. The bar only grows here: if the bar is already above
	/// the new value, such as after a level-up, the loop is skipped and the final assignment sets
	/// it straight down.
	/// </summary>
	public static IEnumerator PlayerXPProgressBar() {
		float progress = Mathf.Clamp01((float) PX / (float) Target);

		yield return new WaitForSeconds(0.5f);

		while (MainMenuState.instance.menuHudPlayerXpProgressBar.fillAmount < progress) {
			MainMenuState.instance.menuHudPlayerXpProgressBar.fillAmount += 0.005f;
			if(MenuSystem.instance.CurrentStateID == StateID.InGameState) {
				// The in-game bar is stepped in lockstep with the menu bar and is not checked on
				// its own, so the final assignment below is what makes it exact.
				MainMenuState.instance.inGameHudPlayerXpProgressBar.fillAmount += 0.005f;
			}
			yield return new WaitForEndOfFrame();
		}
		
		// Snaps the bar to the exact value, because the last 0.005 step can overshoot the target.
		MainMenuState.instance.menuHudPlayerXpProgressBar.fillAmount = progress;
		if(MenuSystem.instance.CurrentStateID == StateID.InGameState) {
			MainMenuState.instance.inGameHudPlayerXpProgressBar.fillAmount = progress;
		}

		// Update Player coins and cookies UI
		MainMenuState.instance.UpdateTreasury();

		// Check XP GP Achievements
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.reachExperienceLevel10);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.reachExperienceLevel20);
		GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.reachExperienceLevel30);
	}

	public static void SetHUDValue() {
		// Sets the bars at once with no animation. Unlike the coroutine, the ratio is not clamped,
		// so PX above Target gives a value over 1.
		float progress = (float) PX / (float) Target;

		MainMenuState.instance.menuHudPlayerXpProgressBar.fillAmount = progress;
		if(MenuSystem.instance.CurrentStateID == StateID.InGameState) {
			MainMenuState.instance.inGameHudPlayerXpProgressBar.fillAmount = progress;
		}
	}

	/// <summary>
	/// Reads the "Refill" list from the JSON. Each row's refill_count goes to
	/// UpgradeManager.maxSI2, and its comma-separated increase_waitingtime fills
	/// KitchenManager.increaseWaitingTime from index 0. For example, "5,10,15" sets entries 0 to 2
	/// to 5, 10 and 15. refill_cost is read but ignored, and later rows overwrite earlier ones. The
	/// dictionary indexer throws if the "Refill" key is absent, and int.Parse throws on a
	/// non-numeric entry.
	/// </summary>
	public static void ParseRefillCost(string jsonString) {
		var deserializedData = MiniJSON.Json.Deserialize(jsonString) as Dictionary<string, object>;

		List<object> levels = new List<object>();
		if (deserializedData["Refill"] != null) {
			levels = deserializedData["Refill"] as List<object>;
		}

		int cnt = 0;
		if (deserializedData["Refill"] != null) {
			foreach (object row in levels) {
				Dictionary<string, object> r = row as Dictionary<string, object>;

				foreach(KeyValuePair<string, object> obj in r) {
					switch(obj.Key) {
						case "refill_cost":
							break;
						case "refill_count":
							UpgradeManager.maxSI2 = int.Parse(obj.Value.ToString());
							break;
						case "increase_waitingtime":
							string [] words = obj.Value.ToString().Split(',');
							for (int i = 0; i < words.Length; i++) {
								// The target array must be at least as long as the list, or this
								// line throws.
								KitchenManager.increaseWaitingTime [i] = int.Parse(words [i]);
							}
							break;
					}
				}

				cnt++;
			}
		}
	}
}
