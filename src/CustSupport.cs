/*
 * Applies remote corrections to a player's saved progress. SavePlayerLostData splits
 * Global.FirebaseMessage into key/value pairs, queues them in playerLostData, and replays each
 * through FireBaseDataJosonSerializationStr. PUSH messages grant currency, experience, cities,
 * stars and items; ENABLE messages switch on auto-cookers and challenges; CLEAR messages record
 * achievement IDs that are applied only after the whole batch has run. CheckSavePlayerLostData
 * marks a correction as pending and may set canGo, and a successful replay resets the shared
 * static flags and refreshes the menus. Level progress goes through
 * UnlockItemsAccordingToLevelProgressionPerCity, which marks onboarding steps done and calls one
 * per-city item check that counts each newly unlocked item once.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Every member except Start and the empty StopApplySave is static, so the static methods work
/// without a scene instance; the component itself only logs the pending flag when it starts.
/// </summary>
public class CustSupport : MonoBehaviour
{
    /// <summary>
    /// A default-constructed payload that TestRun serializes to JSON and feeds back in as a PUSH
    /// message.
    /// </summary>
    public static Push1 push1 = new Push1();
    public static Enable enable = new Enable();
    /// <summary>
    /// Filled by a CLEAR message and read at the end of SavePlayerLostData, which then sets it back
    /// to null; a second CLEAR in the same batch replaces the first list rather than adding to it.
    /// </summary>
    public static int[] Achievments;
    /// <summary>
    /// Static queue of key/value pairs, so entries added by one call stay until a replay clears
    /// them.
    /// </summary>
    public static System.Collections.Generic.List<CustomerLostData> playerLostData = new System.Collections.Generic.List<CustomerLostData>();

    /// <summary>
    /// Set true by CheckSavePlayerLostData and reset to false only after SavePlayerLostData has
    /// replayed a non-empty batch.
    /// </summary>
    public static bool isWatingForFixes = false;
    /// <summary>
    /// Set as soon as a PUSH carries any location IDs, even when IsCityIndex rejects every one of
    /// them; nothing in this class sets it back to false.
    /// </summary>
    public static bool isCityUnlockedUsingCustomerSupport;

    /// <summary>
    /// Stored through PlayerPrefsX with a default of true, so it reads true until TestRun runs for
    /// the first time and stays false while the saved preference exists.
    /// </summary>
    public static bool OnceTestRun
    {
        get { return PlayerPrefsX.GetBool("OnceTestRun", true); }
        set { PlayerPrefsX.SetBool("OnceTestRun", value); }
    }

    private void Start()
    {
        Debug.Log(" isWaitingForFixes1 = " + isWatingForFixes);
    }

    /// <summary>
    /// Picks the message type from Key, parses jsonString with JsonUtility into the matching class
    /// and writes the result straight into Global and related state; a key other than PUSH, ENABLE
    /// or CLEAR does nothing.
    /// </summary>
    public static void FireBaseDataJosonSerializationStr(string Key, string jsonString)
    {
        switch (Key)
        {
            case "PUSH":
                Push1 Psh = JsonUtility.FromJson<Push1>(jsonString);

                // Coin values are added to the current totals rather than assigned, so replaying
                // the same PUSH twice grants them twice.
                GameManager.TC += Psh.gc;
                GameManager.TG += Psh.pc;
                // Experience and level replace the current values, and zero means "leave
                // unchanged", so a PUSH can never set either of them to zero.
                if (Psh.xp != 0)
                    PlayerExperience.PX = Psh.xp;
                if (Psh.playerLevel != 0)
                {
                    PlayerExperience.PL = Psh.playerLevel;
                    // PL is set before UnlockItemsAccordingToLevelProgressionPerCity runs further
                    // down, so the level-7 check there already sees the level sent in this
                    // message.
                    if(PlayerExperience.PL >= 3)
                    {
                        // The offer clock starts only while the starter-pack timer is still
                        // running and no offer is showing. The local time is stored as a string in
                        // the current culture's format.
                        if(!PitchSystem.IsStarterPackTimerEnded && !PitchSystem.IsOfferAvailable)
                        {
                            Global.OfferTriggerTime = System.DateTime.Now.ToString();
                        }
                    }
                }


                // City unlocking happens before level progress, so a level entry for a city named
                // in the same message finds that city already unlocked.
                if (Psh.progressLocation != null && Psh.progressLocation.Length > 0)
                {
                    isCityUnlockedUsingCustomerSupport = true;
                    for (int i = 0; i < Psh.progressLocation.Length; i++)
                    {
                        int LocationID = Psh.progressLocation[i];
                        // IDs outside the range accepted by IsCityIndex are skipped silently
                        // instead of throwing.
                        if (IsCityIndex(LocationID))
                        {
                            Global.citiesUnlocked[LocationID] = true;
                            // Each unlocked city is written to PlayerPrefs at once under "CUL"
                            // followed by its ID.
                            PlayerPrefsX.SetBool("CUL" + LocationID, Global.citiesUnlocked[LocationID]);
                        }
                    }
                }

                // progressLevel[i] belongs to the city in progressLocation[i], and the loop stops
                // at the shorter array. For example, locations [0, 2] with levels [10] handle only
                // city 0 and ignore city 2.
                if (Psh.progressLevel.Length > 0)
                {
                    for (int i = 0; i < Psh.progressLevel.Length && Psh.progressLocation != null && i < Psh.progressLocation.Length; i++)
                    {

                        int LocationID = Psh.progressLocation[i];
                        // Guards every per-city array indexed below, so a city ID the global
                        // tables don't cover is skipped instead of throwing.
                        if (IsCityIndex(LocationID) &&
                            LocationID < Global.totalLevelsPerCity.Count() &&
                            LocationID < Global.latestLevelUnlocked.Count() &&
                            LocationID < Global.allStarLevelsCountPerCity.Count())
                        {
                            // Item and onboarding unlocks run with the raw level count, before the
                            // star loop caps it.
                            UnlockItemsAccordingToLevelProgressionPerCity(LocationID, Psh.progressLevel[i]);
                            // Start of this city's block in the flat star array, taken as its
                            // level count times its ID. With 30 levels per city, city 2 would
                            // start at 60.
                            int index = Global.totalLevelsPerCity[LocationID] * LocationID;
                            // Starts at 1 and rises once per level handled, so it ends one past
                            // the last level that received stars.
                            int latestLevelUnlockedIndex = 1;
                            for (int j = 0; j < Psh.progressLevel[i]; j++)
                            {
                                // At most 40 levels get stars per city, and the loop also stops at
                                // the end of starsAchievedPerLevel.
                                if (j < 40 && index >= 0 && index < Global.starsAchievedPerLevel.Count())
                                {
                                    // Every level up to the sent level count is marked with three
                                    // stars, whatever the player had before.
                                    Global.starsAchievedPerLevel[index] = 3;
                                    // levelAllStars holds a list of string entries per city.
                                    // allStarLevelsCountPerCity rises only when a new entry is
                                    // added, so an entry that is already present is not counted
                                    // again.
                                    if (!Global.levelAllStars.ContainsKey(LocationID))
                                    {
                                        System.Collections.Generic.List<string> strArr = new System.Collections.Generic.List<string>();
                                        strArr.Add(Global.citiesUnlocked[LocationID].ToString() + "_" + Global.latestLevelUnlocked[LocationID]);
                                        Global.levelAllStars.Add(LocationID, strArr);
                                        // The first entry for a city creates its list and counts
                                        // as one all-star level.
                                        Global.allStarLevelsCountPerCity[LocationID]++;
                                    }
                                    else
                                    {
                                        System.Collections.Generic.List<string> strArr = new System.Collections.Generic.List<string>();
                                        strArr = Global.levelAllStars[LocationID];
                                        // The entry is built from the city's unlock flag and its
                                        // current latest level, joined by an underscore.
                                        if (!strArr.Contains(Global.citiesUnlocked[LocationID].ToString() + "_" + Global.latestLevelUnlocked[LocationID]))
                                        {
                                            strArr.Add(Global.citiesUnlocked[LocationID].ToString() + "_" + Global.latestLevelUnlocked[LocationID]);
                                            Global.levelAllStars[LocationID] = strArr;
                                            Global.allStarLevelsCountPerCity[LocationID]++;
                                        }
                                    }
                                    // Moves to the next level's slot in the flat star array.
                                    index++;
                                    latestLevelUnlockedIndex++;
                                    PlayerPrefsX.SetBool("CUL" + LocationID, Global.citiesUnlocked[LocationID]);
                                }
                                else
                                    break;
                            }
                            // Replaces the stored latest level, even if it was higher. For
                            // example, a level count of 5 gives 6, and a count of 0 gives 1.
                            Global.latestLevelUnlocked[LocationID] = latestLevelUnlockedIndex;

                            // The value is saved in its Shuffle form rather than as the plain
                            // number.
                            PlayerPrefs.SetInt("latestLevelUnlocked" + LocationID, Shuffle(Global.latestLevelUnlocked[LocationID]));
                        }
                    }
                    // Star data is saved once after all cities are done, and only when the message
                    // had level entries.
                    Global.SaveStarsAchievedPerLevel();
                }


                // A cloud save is started after every PUSH, including one that changed nothing.
                GoogleCloudSave.instance.OnClickSaveDataButton();
                break;

            case "ENABLE":
                Enable Enc = JsonUtility.FromJson<Enable>(jsonString);
                // Each value picks one kitchen and turns on its enabled, purchased and unlocked
                // flags together; values other than 0, 2, 5, 6 and 7 are ignored.
                if (Enc.AutoCooker.Length > 0)
                {
                    for (int i = 0; i < Enc.AutoCooker.Length; i++)
                    {
                        switch (Enc.AutoCooker[i])
                        {
                            case 0:
                                Global.isAutoCookerEnabledForPasta = true;
                                Global.isAutoCookerPurchased = true;
                                Global.isAutoCookerUnlockedForPasta = true;
                                break;
                            case 2:
                                Global.isAutoCookerEnabledForMaxicon = true;
                                Global.isAutoCookerPurchasedForMaxicon = true;
                                Global.isAutoCookerUnlockedForMaxicon = true;
                                break;
                            case 5:
                                Global.isAutoCookerEnabledForAsian = true;
                                Global.isAutoCookerPurchasedForAsian = true;
                                Global.isAutoCookerUnlockedForAsian = true;
                                break;
                            case 6:
                                Global.isAutoOvenEnabledForBBQ = true;
                                Global.isAutoOvenPurchasedForBBQ = true;
                                Global.isAutoOvenUnlockedForBBQ = true;
                                break;
                            case 7:
                                Global.isAutoCookerEnabledForBreakfast = true;
                                Global.isAutoCookerPurchasedForBreakFast = true;
                                Global.isAutoCookerUnlockedForBreakFast = true;
                                break;
                        }
                    }
                }
                // The challenge index must fit both arrays, and a negative value does nothing.
                if (Enc.Challenge >= 0 &&
                    Enc.Challenge < Global.isChallangeCompleted.Count() &&
                    Enc.Challenge < Global.isChallengeEnabled.Count())
                {
                    // A challenge that is already completed or already enabled is left alone, so a
                    // repeated ENABLE does not reset its date.
                    if (!Global.isChallangeCompleted[Enc.Challenge] && !Global.isChallengeEnabled[Enc.Challenge])
                    {
                        // The city ID is stored in the global before the enable date is
                        // calculated.
                        Global.cityIDForEnableChallenge = Enc.Challenge;
                        CitySelectionState.instance.CalculateChallengeEnableDate();
                    }

                }
                break;

            case "CLEAR":
                Clear Clr = JsonUtility.FromJson<Clear>(jsonString);
                // Expects a comma-separated list of integers. Empty or non-numeric entries are
                // skipped, and a missing list leaves Ach null so nothing is recorded.
                int[] Ach = (Clr != null && Clr.Achievement != null) ? Clr.Achievement.Split(',').Where(s => int.TryParse(s, out _)).Select(int.Parse).ToArray() : null;
                if (Ach != null)
                {
                    // Copied into a fresh array that replaces any earlier list.
                    Achievments = new int[Ach.Length];
                    for (int i = 0; i < Ach.Length; i++)
                    {
                        Achievments[i] = Ach[i];
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Turns the pending message into queued pairs, replays them in order, then applies the
    /// recorded achievements and refreshes the UI. All of the resets only happen when at least one
    /// pair was queued.
    /// </summary>
    public static void SavePlayerLostData()
    {
        if (!string.IsNullOrEmpty(Global.FirebaseMessage))
        {
            // Even positions hold keys and odd positions hold JSON values. For example,
            // "PUSH|{...}|CLEAR|{...}" gives two pairs.
            string[] messages = Global.FirebaseMessage.Split('|');
            // A trailing key with no value is dropped. "PUSH|{a}|X" yields one pair and ignores
            // "X".
            for (int i = 0; i + 1 < messages.Length; i += 2)
            {
                // Only the key is trimmed; the JSON value is passed on exactly as it appears
                // between the separators.
                messages[i] = messages[i].Trim();
                if (!string.IsNullOrEmpty(messages[i]))
                {
                    // Pairs with an empty key are skipped, but the index still advances by two, so
                    // the pairing is kept.
                    playerLostData.Add(new CustomerLostData(messages[i], messages[i + 1]));
                }
            }
        }

        // When nothing is queued, none of the resets below run: the pending flag stays true and
        // Global.FirebaseMessage is left as it was.
        if ((playerLostData != null) && (playerLostData.Count > 0))
        {
            for (int i = 0; i < playerLostData.Count; i++)
            {
                // Messages run in the order received, and a CLEAR anywhere in the batch is applied
                // only by the achievement step after this loop.
                FireBaseDataJosonSerializationStr(playerLostData[i].Key, playerLostData[i].Value);
            }
            if ((Achievments != null) && (Achievments.Length > 0))
            {
                for (int i = 0; i < Achievments.Length; i++)
                {
                    // IDs outside the custom achievement list are skipped instead of throwing.
                    if (Achievments[i] < 0 || Achievments[i] >= CustomAchievementsManager.customAchievements.Count())
                        continue;
                    // An achievement is completed by raising its progress to its target and
                    // marking it unlocked, then it is saved one entry at a time.
                    CustomAchievementsManager.customAchievements[Achievments[i]].currentProgress = CustomAchievementsManager.customAchievements[Achievments[i]].targetProgress;
                    CustomAchievementsManager.customAchievements[Achievments[i]].isUnlocked = true;
                    CustomAchievementsManager.instance.SaveCustomAchievements(Achievments[i]);
                }
            }
            // Clearing both the list and the queue stops the same corrections from being applied
            // again on the next call.
            Achievments = null;
            playerLostData.Clear();
            // The menus are refreshed only after every message has changed the globals, so
            // currency and experience show their final values.
            MainMenuState.instance.UpdateTreasury();
            PlayerExperience.CalculatePlayerExperience();
            // The game data is reloaded only when the city selection screen is already open.
            if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState)
                CitySelectionState.instance.LoadGame();
            CitySelectionState.instance.EnableCustomerSupportPopup();
            // These three resets run only after a non-empty batch, ending the pending state that
            // CheckSavePlayerLostData started.
            isWatingForFixes = false;
            Global.FirebaseMessage = string.Empty;
            canGo = false;
        }
    }

    /// <summary>
    /// Set by CheckSavePlayerLostData when a menu screen can accept the correction, and reset after
    /// a replay.
    /// </summary>
    public static bool canGo = false;

    /// <summary>
    /// Valid when the ID is between 0 and Global.totalCitiesImplemented inclusive and also below
    /// the length of Global.citiesUnlocked. With 7 cities implemented and 8 flags, IDs 0 to 7 pass.
    /// </summary>
    private static bool IsCityIndex(int cityID)
    {
        return cityID >= 0 && cityID <= Global.totalCitiesImplemented && cityID < Global.citiesUnlocked.Count();
    }

    /// <summary>
    /// Marks a correction as pending. It does not replay anything itself; it only reports readiness
    /// through canGo.
    /// </summary>
    public static void CheckSavePlayerLostData()
    {
        // Set before the screen check, so the pending flag is raised even when canGo stays false.
        isWatingForFixes = true;

        // Only the city selection, level selection, upgrade and exterior upgrade screens count as
        // ready.
        if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState ||
        MenuSystem.instance.CurrentStateID == StateID.LevelSelectionState ||
        MenuSystem.instance.CurrentStateID == StateID.UpgradeMenuState ||
        MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState)
        {
            // An open back-disabled state keeps canGo false even on those screens.
            if (!MenuSystem.isBackDisabled)
            {
                canGo = true;
            }
        }
    }

    void StopApplySave()
    {

    }

    /// <summary>
    /// Marks onboarding steps done and unlocks items for one city based on a level count. It only
    /// ever sets flags to true, so calling it again with a lower level changes nothing already set.
    /// </summary>
    public static void UnlockItemsAccordingToLevelProgressionPerCity(int cityID, int levelNo)
    {
        // Uses the global player level, not levelNo, so this flag depends on experience rather
        // than city progress.
        if (PlayerExperience.PL > 7)
        {
            Global.isCruiseRoyaleOnBoardingDone = true;
        }

        // Any city other than the first counts as having finished the city-unlock onboarding.
        if (cityID > 0)
        {
            Global.IsCityUnlockOnBoardingDone = true;
        }


        // Cities without a case below only receive the two flags above.
        switch (cityID)
        {
            case 0:
                // Only the first interior upgrade of city 0 is checked to decide the exterior
                // upgrade onboarding.
                if (UpgradeManager.exteriorUpgradePerCity[cityID].interiorUpgrade[0].upgradeLevel > 0)
                {
                    Global.isExteriorUpgradeOnBoardingDone = true;
                }
                // Item unlocks for this city are checked before the onboarding tiers below.
                CheckForItemUnlockingPastaStreet(cityID, levelNo);
                // The tiers nest: each higher threshold sets everything the next lower one does
                // plus more. The thresholds are 22, 18, 12, 11, 8, 4 and 1, so a level count of 0
                // or less sets no tier flags.
                if (levelNo >= 22)
                {
                    Global.isPastaOnBoardingDone = true;
                    Global.isCoffeeOnBoardingDone = true;
                    Global.isWhitePastaOnBoardingDone = true;
                    Global.isGarlicBreadOnBoardingDone = true;
                    Global.isLevelUpOnBoardingDone = true;
                    Global.isBasilUnlockedOnBoardingDone = true;
                    Global.isCheeseUnlockedOnBoardingDone = true;
                    Global.isOlivesUnlockedOnBoardingDone = true;
                    Global.isCheeseCakeOnBoardingDone = true;
                    Global.isWelcomingOnBoardingDone = true;
                    Global.isLetsStartCookingOnBoardingDone = true;
                    Global.isUpgradeScreenOnBoardingDone = true;
                    Global.isMissionOnBoardingDone = true;
                    Global.isAchievementOnBoardingDone = true;
                    Global.isStatUpgradeInfoOnBoardingDone = true;
                    Global.isStatEarningInfoOnBoardingDone = true;
                }
                else if (levelNo >= 18)
                {
                    Global.isPastaOnBoardingDone = true;
                    Global.isCoffeeOnBoardingDone = true;
                    Global.isWhitePastaOnBoardingDone = true;
                    Global.isGarlicBreadOnBoardingDone = true;
                    Global.isLevelUpOnBoardingDone = true;
                    Global.isBasilUnlockedOnBoardingDone = true;
                    Global.isCheeseUnlockedOnBoardingDone = true;
                    Global.isOlivesUnlockedOnBoardingDone = true;
                    Global.isWelcomingOnBoardingDone = true;
                    Global.isLetsStartCookingOnBoardingDone = true;
                    Global.isUpgradeScreenOnBoardingDone = true;
                    Global.isMissionOnBoardingDone = true;
                    Global.isAchievementOnBoardingDone = true;
                    Global.isStatUpgradeInfoOnBoardingDone = true;
                    Global.isStatEarningInfoOnBoardingDone = true;
                }
                else if (levelNo >= 12)
                {
                    Global.isPastaOnBoardingDone = true;
                    Global.isCoffeeOnBoardingDone = true;
                    Global.isWhitePastaOnBoardingDone = true;
                    Global.isLevelUpOnBoardingDone = true;
                    Global.isBasilUnlockedOnBoardingDone = true;
                    Global.isCheeseUnlockedOnBoardingDone = true;
                    Global.isOlivesUnlockedOnBoardingDone = true;
                    Global.isWelcomingOnBoardingDone = true;
                    Global.isLetsStartCookingOnBoardingDone = true;
                    Global.isUpgradeScreenOnBoardingDone = true;
                    Global.isMissionOnBoardingDone = true;
                    Global.isAchievementOnBoardingDone = true;
                    Global.isStatUpgradeInfoOnBoardingDone = true;
                    Global.isStatEarningInfoOnBoardingDone = true;
                }
                else if (levelNo >= 11)
                {
                    Global.isPastaOnBoardingDone = true;
                    Global.isCoffeeOnBoardingDone = true;
                    Global.isWhitePastaOnBoardingDone = true;
                    Global.isLevelUpOnBoardingDone = true;
                    Global.isBasilUnlockedOnBoardingDone = true;
                    Global.isCheeseUnlockedOnBoardingDone = true;
                    Global.isWelcomingOnBoardingDone = true;
                    Global.isLetsStartCookingOnBoardingDone = true;
                    Global.isUpgradeScreenOnBoardingDone = true;
                    Global.isMissionOnBoardingDone = true;
                    Global.isAchievementOnBoardingDone = true;
                    Global.isStatUpgradeInfoOnBoardingDone = true;
                    Global.isStatEarningInfoOnBoardingDone = true;
                }
                else if (levelNo >= 8)
                {
                    Global.isPastaOnBoardingDone = true;
                    Global.isCoffeeOnBoardingDone = true;
                    Global.isWhitePastaOnBoardingDone = true;
                    Global.isLevelUpOnBoardingDone = true;
                    Global.isBasilUnlockedOnBoardingDone = true;
                    Global.isWelcomingOnBoardingDone = true;
                    Global.isLetsStartCookingOnBoardingDone = true;
                    Global.isUpgradeScreenOnBoardingDone = true;
                    Global.isMissionOnBoardingDone = true;
                    Global.isAchievementOnBoardingDone = true;
                    Global.isStatUpgradeInfoOnBoardingDone = true;
                    Global.isStatEarningInfoOnBoardingDone = true;
                }
                else if (levelNo >= 4)
                {
                    Global.isPastaOnBoardingDone = true;
                    Global.isCoffeeOnBoardingDone = true;
                    Global.isWhitePastaOnBoardingDone = true;
                    Global.isLevelUpOnBoardingDone = true;
                    Global.isWelcomingOnBoardingDone = true;
                    Global.isLetsStartCookingOnBoardingDone = true;
                    Global.isUpgradeScreenOnBoardingDone = true;
                    Global.isMissionOnBoardingDone = true;
                    Global.isAchievementOnBoardingDone = true;
                    Global.isStatUpgradeInfoOnBoardingDone = true;
                    Global.isStatEarningInfoOnBoardingDone = true;
                }
                else if (levelNo >= 1)
                {
                    // The lowest tier covers only the basic steps; the white pasta, level-up and
                    // stat info steps need level 4.
                    Global.isPastaOnBoardingDone = true;
                    Global.isCoffeeOnBoardingDone = true;
                    Global.isWelcomingOnBoardingDone = true;
                    Global.isLetsStartCookingOnBoardingDone = true;
                    Global.isUpgradeScreenOnBoardingDone = true;
                    Global.isMissionOnBoardingDone = true;
                    Global.isAchievementOnBoardingDone = true;
                }
                break;
            case 1:
                // These onboarding flags are set before CheckForItemUnlockingPizzaStreet runs, so
                // at level 5 or above its olive onboarding trigger already sees that step as done.
                if (levelNo >= 5)
                {
                    Global.isPizzaFirstOrderOnBoardingDone = true;
                    Global.isPizzaBakeWithOliveOnBoardingDone = true;
                }
                else if (levelNo >= 1)
                {
                    Global.isPizzaFirstOrderOnBoardingDone = true;
                }
                // Called after the onboarding flags, which the olive step inside it reads.
                CheckForItemUnlockingPizzaStreet(cityID, levelNo);
                break;
            case 2:
                CheckForItemUnlockingTexMex(cityID, levelNo);
                break;
            case 3:
                CheckForItemUnlockingBakery(cityID, levelNo);
                break;
            case 4:
                CheckForItemUnlockingSandwich(cityID, levelNo);
                break;
            case 5:
                CheckForItemUnlockingAsian(cityID, levelNo);
                break;
            case 6:
                CheckForItemUnlockingBBQ(cityID, levelNo);
                // For city 6 the item check runs first, and then the four side-dish flags are set
                // in nested tiers at 27, 11, 3 and 1.
                if (levelNo >= 27)
                {
                    Global.isCornDogOnBoardingDone = true;
                    Global.isMacNCheeseOnBoardingDone = true;
                    Global.isGrilledCornOnBoardingDone = true;
                    Global.isMashPotatoOnBoardingDone = true;
                }
                else if (levelNo >= 11)
                {
                    Global.isMacNCheeseOnBoardingDone = true;
                    Global.isGrilledCornOnBoardingDone = true;
                    Global.isMashPotatoOnBoardingDone = true;
                }
                else if (levelNo >= 3)
                {
                    Global.isGrilledCornOnBoardingDone = true;
                    Global.isMashPotatoOnBoardingDone = true;
                }
                else if (levelNo >= 1)
                {
                    Global.isMashPotatoOnBoardingDone = true;
                }
                break;
            case 7:
                CheckForItemUnlockingBreakfast(cityID, levelNo);
                break;
        }
    }

    /// <summary>
    /// Compares levelNo with the unlock level of fixed slots in this city's product, ingredient and
    /// appliance tables. Each item is guarded by its own flag, so totalNumberOfItemsUnlocked rises
    /// only the first time that item passes.
    /// </summary>
    public static void CheckForItemUnlockingPastaStreet(int cityID, int levelNo)
    {
        //Appetizer
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel && (Global.isAppetizerUnlocked == false))
        {
            Global.isAppetizerUnlocked = true;
            // This unlock counts as two items in the running total.
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //WhiteSauce
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel && Global.WhiteSaucePastaUnlocked == 0)
        {
            Global.WhiteSaucePastaUnlocked = 1;
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //Basil
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel && (Global.isBasilUnlocked == false))
        {
            Global.isBasilUnlocked = true;
            Global.totalNumberOfItemsUnlocked++;
        }

        //FoodWarmer
        ApplianceUpgrade temp = UpgradeManager.applianceUpgradePerCity[cityID].applianceUpgrade[6];
        // Slot 6 of the appliance table is the one checked here.
        if (levelNo >= temp.unlockLevel && Global.isFoodWarmerUnlocked == false)
        {
            Global.isFoodWarmerUnlocked = true;
            Global.totalNumberOfItemsUnlocked++;
        }

        // These ingredient flags use 1 for unlocked and are tested with "not equal to 1", so any
        // other stored value is treated as still locked.
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel && (Global.Ingredient2Unlocked != 1))
        {
            Global.Ingredient2Unlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel && (Global.Ingredient3Unlocked != 1))
        {
            Global.Ingredient3Unlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //SpecialItem_2
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[5].unlockLevel && (Global.IsSpecialItem_2_Unlocked != 1))
        {
            Global.IsSpecialItem_2_Unlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }
    }

    /// <summary>
    /// The same once-per-item pattern applied to this city's tables; the product in slot 1 adds two
    /// to the total and every other item adds one.
    /// </summary>
    public static void CheckForItemUnlockingSandwich(int cityID, int levelNo)
    {
        //Soup
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel && Global.SoupUnlocked == 0)
        {
            Global.SoupUnlocked = 1;
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //Avacado
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel && Global.SandwichAvocadoUnlocked == 0)
        {
            Global.SandwichAvocadoUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //SandwichTomato
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel && Global.SandwichTomatoUnlocked == 0)
        {
            Global.SandwichTomatoUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //SandwichLettuce
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel && Global.SandwichLettuceUnlocked == 0)
        {
            Global.SandwichLettuceUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //SandwichHam
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel && Global.SandwichHamUnlocked == 0)
        {
            Global.SandwichHamUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //SandwichOnion
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel && Global.SandwichOnionUnlocked == 0)
        {
            Global.SandwichOnionUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //Cookies
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel && Global.CookiesUnlocked == 0)
        {
            Global.CookiesUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }
    }

    /// <summary>
    /// The same once-per-item pattern for this city's tables. The olive step also differs, as noted
    /// below.
    /// </summary>
    public static void CheckForItemUnlockingPizzaStreet(int cityID, int levelNo)
    {
        //ChickenWing
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel && Global.isChickenWingsUnlockedPizzaStreet == false)
        {
            Global.isChickenWingsUnlockedPizzaStreet = true;
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //TriangleBase
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel && Global.PizzaBaseTriangleUnlocked == 0)
        {
            Global.PizzaBaseTriangleUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //SquareBase
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[1].unlockLevel && Global.PizzaBaseSquareUnlocked == 0)
        {
            Global.PizzaBaseSquareUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //Olive          
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel)
        {
            // The olive count is guarded on its own, inside the unlock-level check.
            if (Global.PizzaOliveUnlocked == 0)
            {
                Global.PizzaOliveUnlocked = 1;
                Global.totalNumberOfItemsUnlocked++;
            }
            // Runs whenever the olive level is reached, even if the olive was already unlocked. It
            // only starts onboarding during gameplay and only while that step is not yet done.
            if (!Global.isPizzaBakeWithOliveOnBoardingDone && MenuSystem.instance.CurrentStateID == StateID.InGameState)
            {
                OnBoarding.instance.onBoardingPlaying = true;
            }
        }

        //JalepenoPepper
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel && Global.PizzaJalapenoUnlocked == 0)
        {
            Global.PizzaJalapenoUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //Pepperoni
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel && Global.PizzaPepperoniUnlocked == 0)
        {
            Global.PizzaPepperoniUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //ChocTrufle
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel && Global.ChocolateTruffleUnlocked == 0)
        {
            Global.ChocolateTruffleUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }
    }

    /// <summary>
    /// The same once-per-item pattern; here the product in slot 1 and the first two ingredient
    /// slots each add two to the total.
    /// </summary>
    public static void CheckForItemUnlockingTexMex(int cityID, int levelNo)
    {
        //Corn
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel && Global.CornUnlocked == 0)
        {
            Global.CornUnlocked = 1;
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //Steak
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[1].unlockLevel && Global.ChickenSteakUnlocked == 0)
        {
            Global.ChickenSteakUnlocked = 1;
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //Chimichanga
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel && Global.ChimichangaUnlocked == 0)
        {
            Global.ChimichangaUnlocked = 1;
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //Rice
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel && Global.RiceUnlocked == 0)
        {
            Global.RiceUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //churros
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel && Global.ChurrosUnlocked == 0)
        {
            Global.ChurrosUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }
    }

    /// <summary>
    /// The same once-per-item pattern for ingredient slots 1 and 3 to 7, with the product in slot 1
    /// adding two to the total.
    /// </summary>
    public static void CheckForItemUnlockingBakery(int cityID, int levelNo)
    {
        //Waffle
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel && (Global.isBakeryWaffleUnlocked == false))
        {
            Global.isBakeryWaffleUnlocked = true;
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //CakeBase
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[1].unlockLevel && Global.BakeryRoundCakeBaseUnlocked == 0)
        {
            Global.BakeryRoundCakeBaseUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //Glaze
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel && Global.BakeryGlazeUnlocked == 0)
        {
            Global.BakeryGlazeUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //Strawberry
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel && Global.BakeryStrawberryUnlocked == 0)
        {
            Global.BakeryStrawberryUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //Pineapple
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel && Global.BakeryPineappleUnlocked == 0)
        {
            Global.BakeryPineappleUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //Cherry
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel && Global.BakeryCherryUnlocked == 0)
        {
            Global.BakeryCherryUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //Kiwi
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[7].unlockLevel && Global.BakeryKiwiUnlocked == 0)
        {
            Global.BakeryKiwiUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //Donut
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel && Global.DonutUnlocked == 0)
        {
            Global.DonutUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }
    }

    /// <summary>
    /// The same once-per-item pattern; only the product in slot 1 adds two to the total.
    /// </summary>
    public static void CheckForItemUnlockingAsian(int cityID, int levelNo)
    {
        //dumpling
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel && Global.DumplingUnlocked == 0)
        {
            Global.DumplingUnlocked = 1;
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //Fish
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[1].unlockLevel && Global.FishUnlocked == 0)
        {
            Global.FishUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //Steak
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[2].unlockLevel && Global.SteakUnlocked == 0)
        {
            Global.SteakUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //Soy     
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel && Global.SoyGravy == 0)
        {
            Global.SoyGravy = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //puddlingg             
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel && Global.AsianPuddingUnlocked == 0)
        {
            Global.AsianPuddingUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }
    }

    /// <summary>
    /// The same once-per-item pattern, reading ingredient slots up to 9 and product slots 0, 1, 2
    /// and 4; every item here adds one to the total.
    /// </summary>
    public static void CheckForItemUnlockingBBQ(int cityID, int levelNo)
    {
        //Bread
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[7].unlockLevel && Global.BBQBreadUnlock == 0)
        {
            Global.BBQBreadUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //BBQBakedBeansUnlock
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[8].unlockLevel && Global.BBQBakedBeansUnlock == 0)
        {
            Global.BBQBakedBeansUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //GrilledCornUnlock  
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel && Global.BBQGrilledCornUnlock == 0)
        {
            Global.BBQGrilledCornUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //GrilledZucchiniUnlock
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel && Global.BBQGrilledZucchiniUnlock == 0)
        {
            Global.BBQGrilledZucchiniUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //RootBeerUnlock 
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel && Global.BBQRootBeerUnlock == 0)
        {
            Global.BBQRootBeerUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //BBQMacCheeseUnlock 
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[6].unlockLevel && Global.BBQMacCheeseUnlock == 0)
        {
            Global.BBQMacCheeseUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //BBQCornDogUnlock
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[9].unlockLevel && Global.BBQCornDogUnlock == 0)
        {
            Global.BBQCornDogUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //BBQKeyLimePie
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[0].unlockLevel && Global.BBQKeyLimePieUnlock == 0)
        {
            // Product slot 0 is checked here, so its unlock level from the table decides this
            // item.
            Global.BBQKeyLimePieUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //BBQLollipopUnlock 
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel && Global.BBQLollipopUnlock == 0)
        {
            Global.BBQLollipopUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //BBQMugsUnlock  
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[2].unlockLevel && Global.BBQMugsUnlock == 0)
        {
            Global.BBQMugsUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //BBQCapsUnlock
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[4].unlockLevel && Global.BBQCapsUnlock == 0)
        {
            Global.BBQCapsUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }
    }

    /// <summary>
    /// The same once-per-item pattern; the product in slot 1 and ingredient slots 4 and 3 each add
    /// two to the total.
    /// </summary>
    public static void CheckForItemUnlockingBreakfast(int cityID, int levelNo)
    {
        //Pancake
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[1].unlockLevel && Global.PancakeUnlocked == 0)
        {
            Global.PancakeUnlocked = 1;
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //Sausage
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[4].unlockLevel && Global.SausageUnlocked == 0)
        {
            Global.SausageUnlocked = 1;
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //BaconUnlocked
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[3].unlockLevel && Global.BaconUnlocked == 0)
        {
            Global.BaconUnlocked = 1;
            Global.totalNumberOfItemsUnlocked += 2;
        }

        //BeansUnlocked
        if (levelNo >= UpgradeManager.ingredientUpgardePerCity[cityID].ingredientUpgrade[5].unlockLevel && Global.BakedBeanUnlocked == 0)
        {
            Global.BakedBeanUnlocked = 1;
            Global.totalNumberOfItemsUnlocked++;
        }

        //BreakfastDanishPastryUnlock
        if (levelNo >= UpgradeManager.productUpgradePerCity[cityID].productUpgrade[0].unlockLevel && Global.BreakfastDanishPastryUnlock == 0)
        {
            Global.BreakfastDanishPastryUnlock = 1;
            Global.totalNumberOfItemsUnlocked++;
        }
    }

    /// <summary>
    /// Rearranges bits with four swap steps that interleave the lower 16 bits with the upper 16
    /// bits, then flips every other bit. For example, 6 (lower bits 1 and 2) moves to bits 2 and 4,
    /// giving 20, and 20 XOR 0x55555555 gives 1431655745.
    /// </summary>
    public static int Shuffle(int x)
    {
        // Each step swaps bit groups between two positions: the masked XOR picks the bits that
        // differ, and XOR-ing them back at both places exchanges them. This step swaps the middle
        // two bytes.
        int temp = (x ^ (x >> 8)) & 0x0000FF00;
        x = x ^ temp ^ (temp << 8);
        // The following steps swap smaller and smaller groups (nibbles, then bit pairs, then
        // single bits) until each bit from the upper half sits next to its matching bit from the
        // lower half.
        temp = (x ^ (x >> 4)) & 0x00F0F0F0;
        x = x ^ temp ^ (temp << 4);
        temp = (x ^ (x >> 2)) & 0x0C0C0C0C;
        x = x ^ temp ^ (temp << 2);
        temp = (x ^ (x >> 1)) & 0x22222222;
        x = x ^ temp ^ (temp << 1);
        // The final XOR inverts every even-numbered bit, so even an input of 0 produces a non-zero
        // value.
        x = x ^ 0x55555555;
        return x;
    }

    /// <summary>
    /// Replays the default push1 payload as a PUSH message at most once while the saved preference
    /// remains.
    /// </summary>
    public static void TestRun()
    {
        if (OnceTestRun)
        {
            // The flag is cleared before the replay, so an exception during the PUSH still
            // prevents a second run.
            OnceTestRun = false;
            string temp = JsonUtility.ToJson(push1);
            // This goes through the same PUSH path as real messages, including the cloud save at
            // its end.
            FireBaseDataJosonSerializationStr("PUSH", temp);
        }
    }
}
