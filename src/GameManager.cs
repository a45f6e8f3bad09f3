/*
 * Runs one level's HUD and its end-of-level flow. GameManagerUpdate is subscribed to
 * MenuSystem.OnUpdate. On each tick it advances a time counter, redraws the timer and
 * remaining-customer labels, and applies pending coin losses. It also animates the progress bar
 * and stars through UpdateCoins, or through UpdateChallengeCoins in challenge mode. When every
 * customer is finished or time runs out, it sends waiting customers away and runs city-specific
 * mission checks. It then starts one of two coroutines, which bank leftover coins into TC, fill
 * the result labels and switch MenuSystem to LevelResultState. The static fields outlive scene
 * loads, so Start resets them for each level.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Serializable wrapper around a sprite array, so it can appear as an element of another array in
/// the Inspector.
/// </summary>
[System.Serializable]
public class IcedTeaSprite
{
	public Sprite[] sprites;
}


/// <summary>
/// Holds an array of IcedTeaGlassPos, so positions are nested two levels deep: upgrades, then
/// positions, then floats.
/// </summary>
[System.Serializable]
public class IcedTeaGlassUpgrade
{
	public IcedTeaGlassPos[] icedTeaGlassPos;
}

[System.Serializable]
public class IcedTeaGlassPos
{
	public float[] pos;
}


public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Backing field for instance; it is set in Awake, or by the first lookup through instance.
	/// </summary>
	static GameManager _instance;
	public GameObject[] customersObj;
	public CustomerSpriteHandler[] customerSpriteHandler;
	public LevelResultState levelResultState;
	public Image progressBar;
	public GameObject[] goldStar;
	public GameObject goldTicket;
	/// <summary>
	/// Start sets this to true, and a result coroutine sets it to false once it begins totalling.
	/// </summary>
	public bool isInterruptable = true;
	public GameObject[] coins;
	/// <summary>
	/// While canGoInside is true, each tick replaces this list with the one from CustomerHandler.
	/// GoToMenu clears it.
	/// </summary>
	public List<CustomerDetail> currentCustomerDetails = new List<CustomerDetail>();
	/// <summary>
	/// level progress Coin Lable;
	/// </summary>
	public Text totalCustomerRemainingLabel, remainingTimeLabel, currentEarnLabel;
	/// <summary>
	/// Static, so the value survives scene loads until Start zeroes it. Both the tick and the
	/// result coroutines change it.
	/// </summary>
	public static int coinsCollected = 0;
	public static int levelNumber;
	public static int challangeLevelNumber;
	/// <summary>
	/// Other code adds to this. On the next in-game tick it is taken from both coinsCollected and
	/// the level's tips, and then reset to zero.
	/// </summary>
	public static int coinsLost;
	public float levelTimeCounter;
	private int totalCustomerRemaining;
	/// <summary>
	/// Stays true from Start until the level ends. Once it is false, the timer label and customer
	/// list stop updating, and the end-of-level block cannot run a second time.
	/// </summary>
	public static bool canGoInside = true;
	/// <summary>
	/// Level timer minus CustomerHandler's elapsed time. A negative value ends the level.
	/// </summary>
	private float timeRemaining;
	/// <summary>
	/// The coin value the progress bar last finished animating to. While it differs from
	/// coinsCollected, the tick keeps calling the coin update so the bar can creep forward.
	/// </summary>
	private int preCoinsCollected;
	public int noOfGoldAchieved;
	/// <summary>
	/// One flag per star tier, so each tier's sound plays only once until coins fall back below
	/// that tier.
	/// </summary>
	private bool[] isStarSoundPlayed = new bool[3];

	/// <summary>
	/// Looks up the scene's GameManager lazily if Awake has not yet stored one. It returns null
	/// when the scene has none.
	/// </summary>
	public static GameManager instance
	{
		get
		{
			if (_instance == null)
				_instance = FindObjectOfType(typeof(GameManager)) as GameManager;
			return _instance;
		}
	}

	/// <summary>
	/// Reads through Global.GetSecureInt with a default of 0, and writes Global.Shuffle(value) to
	/// PlayerPrefs under "TC". A compound "+=" therefore decodes the value, adds, and stores it
	/// shuffled again.
	/// </summary>
	public static int TC
	{
		get
		{
			return Global.GetSecureInt("TC", 0);
		}
		set
		{
			PlayerPrefs.SetInt("TC", Global.Shuffle(value));
		}
	}

	/// <summary>
	/// Same read and write scheme as TC, under the "TG" key.
	/// </summary>
	public static int TG
	{
		get
		{
			return Global.GetSecureInt("TG", 0);
		}
		set
		{
			PlayerPrefs.SetInt("TG", Global.Shuffle(value));
		}
	}

	/// <summary>
	/// Keeps the first GameManager that wakes. Later ones never overwrite it.
	/// </summary>
	void Awake()
	{
		if (_instance == null)
			_instance = this;
	}

	/// <summary>
	/// Shows the full customer count before any customer has spawned.
	/// </summary>
	public static void UpdateTextOnLevelLoad()
	{
		instance.totalCustomerRemainingLabel.text = LevelData.maxCustomer.ToString();
	}

	/// <summary>
	/// Pairs with OnDisable, so the per-tick logic runs only while this component is enabled and
	/// MenuSystem raises OnUpdate.
	/// </summary>
	void OnEnable()
	{
		MenuSystem.OnUpdate += GameManagerUpdate;
	}

	void OnDisable()
	{
		MenuSystem.OnUpdate -= GameManagerUpdate;
	}

	void Start()
	{
		ResetCoinLabel();
		coinsCollected = 0;
		canGoInside = true;
		isInterruptable = true;
		currentCustomerDetails = new List<CustomerDetail>();

		// customersObj and customerSpriteHandler are parallel arrays. Handler i receives every
		// SpriteRenderer under customer i, inactive ones included, so the handler array must be at
		// least as long as the customer array.
		for (int i = 0; i < customersObj.Length; i++)
		{
			SpriteRenderer[] s = customersObj[i].GetComponentsInChildren<SpriteRenderer>(true);
			customerSpriteHandler[i].sprites = s;
		}

		for (int i = 0; i < isStarSoundPlayed.Length; i++)
		{
			isStarSoundPlayed[i] = false;
		}
	}

	/// <summary>
	/// Tick handler driven by MenuSystem.OnUpdate rather than by Unity's Update. Everything after
	/// the time counter runs only in InGameState.
	/// </summary>
	void GameManagerUpdate()
	{
		if (MenuSystem.instance.CurrentStateID != StateID.LevelResultState)
		{
			// Unscaled time keeps counting even when Time.timeScale is 0. It counts in every state
			// except the result screen.
			levelTimeCounter += Time.unscaledDeltaTime;

		}

		if (MenuSystem.instance.CurrentStateID == StateID.InGameState)
		{
			/* remaining time label */
			if (canGoInside)
			{
				timeRemaining = (LevelData.levelTimer - CustomerHandler.instance.time);
				if (timeRemaining >= 0)
				{
					// The cast happens before the division. For example, 125.7 s becomes 125,
					// which shows as 02:05.
					int minutes = (int)timeRemaining / 60;
					int seconds = (int)timeRemaining % 60;
					remainingTimeLabel.text = string.Format("{0:00}:{1:00}", minutes, seconds);
				}
			}

			// The stored list is replaced only when the handler returns a non-null list. Otherwise
			// the previous list is kept.
			if (canGoInside && CustomerHandler.instance.GetCustomerToBeCome() != null)
			{
				currentCustomerDetails = CustomerHandler.instance.GetCustomerToBeCome();
			}
			// Counts customers whose visit is over: coin collected, waiting time over, or served.
			// If a customer ordered a special item, that item must also be served or have timed
			// out.
			int countedCustomerCome = 0;
			// Recomputed from scratch every tick as the maximum number of customers minus those
			// already spawned.
			totalCustomerRemaining = LevelData.maxCustomer;

			for (int i = 0; i < CustomerHandler.instance.customerDetailsForTotal.Count; i++)
			{
				CustomerDetail cd = CustomerHandler.instance.customerDetails[i];


				if (cd.IsSpawned)
				{
					totalCustomerRemaining--;
				}

				if (cd.IsCoinCollected || cd.IsWaitingTimeOver || cd.IsServed)
				{
					if (!cd.IsOrderedSpecialItem || (cd.IsOrderedSpecialItem && (cd.IsServedSpecialItem || cd.IsWaitingTimeOverForSpecialItem)))
					{
						countedCustomerCome++;
					}
				}
			}
			totalCustomerRemainingLabel.text = totalCustomerRemaining.ToString();

			// For example, with 30 coins, 10 in tips and 50 lost, coins fall to -20 and tips to
			// -40. Both are clamped to 0.
			if (coinsLost > 0)
			{
				Global.tipEarnedInCurrentLevel -= coinsLost;

				coinsCollected -= coinsLost;


				coinsLost = 0;

				if (coinsCollected < 0)
				{
					coinsCollected = 0;
				}

				if (Global.tipEarnedInCurrentLevel < 0)
				{
					Global.tipEarnedInCurrentLevel = 0;
				}
			}

			// The bar is redrawn only while it has not caught up with the current coin total.
			if (preCoinsCollected != coinsCollected)
			{
				// Challenge mode applies when the current city's challenge is both unlocked and
				// enabled. It uses a single ticket target instead of three stars.
				if (Global.isChallangeUnlocked[Global.cityID] == true && Global.isChallengeEnabled[Global.cityID] == true)
				{
					UpdateChallengeCoins(coinsCollected);
				}
				else
				{
					UpdateCoins(coinsCollected);
				}
			}

			currentEarnLabel.text = coinsCollected.ToString();

			// The level ends when every customer is finished or the timer has gone negative.
			if (countedCustomerCome == CustomerHandler.instance.customerDetails.Count || timeRemaining < 0)
			{
				// Guard so the end sequence runs once; canGoInside is cleared just below.
				if (canGoInside)
				{
					// Reached only when time ran out with customers still present. It walks each
					// enabled MoveCustomer.
					if (countedCustomerCome != CustomerHandler.instance.customerDetails.Count)
					{
						for (int i = 0; i < CustomerHandler.instance.Customers.Length; i++)
						{
							var customerGoing = CustomerHandler.instance.Customers[i].GetComponent<MoveCustomer>();

							if (CustomerHandler.instance.Customers[i].GetComponent<MoveCustomer>().enabled == true)
							{
								// An ordered customer who is spawned, unserved and not yet timed
								// out gets default sorting layers, walks to exit target 1, and has
								// its delivery stats recorded. For example, a total waiting time
								// of 20 with 6 left gives a delay of 14, and 3 items ordered with
								// 1 still pending gives 2 served.
								if (customerGoing.customerDetail[0].IsOrdered == true && customerGoing.customerDetail[0].IsSpawned == true
									&& customerGoing.customerDetail[0].IsServed == false && customerGoing.customerDetail[0].IsWaitingTimeOver == false)
								{
									for (int j = 0; j < customerSpriteHandler[customerGoing.customerNumber].sprites.Length; j++)
									{
										customerSpriteHandler[customerGoing.customerNumber].sprites[j].GetComponent<SpriteRenderer>().sortingLayerName = Global.defaultCharacterLayer[customerGoing.customerNumber];
									}
									customerGoing.isGoing = true;
									customerGoing.target = customerGoing.customerGoingTarget[1];

									int id = customerGoing.customerDetail[0].Id;
									Global.delayInDelivery = CustomerHandler.instance.customerDetailsForTotal[id].WaitingTime - CustomerHandler.instance.customerDetails[id].WaitingTime;
									Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[id].NumberOfItemOrdered;
									Global.totalItemsServed = CustomerHandler.instance.customerDetailsForTotal[id].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[id].NumberOfItemOrdered;

								}
								else if (customerGoing.customerDetail[0].IsOrdered == true && customerGoing.customerDetail[0].IsSpawned == true
									&& customerGoing.customerDetail[0].IsServed == true && customerGoing.customerDetail[0].IsOrderedSpecialItem == true
									&& customerGoing.customerDetail[0].IsServedSpecialItem == false)
								{
									// The main order was served but the special item is still
									// pending, so the special item is removed.
									customerGoing.DestroySpecialItem();
								}
								else if (customerGoing.customerDetail[0].IsSpawned == true && customerGoing.customerDetail[0].IsOrderedSpecialItem == true
									&& customerGoing.customerDetail[0].IsServedSpecialItem == false)
								{
									// Catches any other spawned customer whose special item is
									// still pending, whatever the state of the main order.
									customerGoing.DestroySpecialItem();
								}
							}
						}
					}

					canGoInside = false;

					// Cities 2 and 3 record whether their kitchen still holds dishes, then run the
					// matching mission check.
					if (Global.cityID == 2)
					{
						Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevel = MaxiconKitchenManager.instance.CheckForDishRemainAtLevelEnd();
						MissionSystemManager.instance.CheckMissionSet3(Mission3Ids.dontLeaveAnyDishOrIngredientBehindAtEndOfLevel);
					}
					else if (Global.cityID == 3)
					{
						Global.isDontLeaveAnyDishOrIngredienBehindAtEndOfLevelInCity4 = BakeryKitchenManager.instance.CheckForDishRemainAtLevelEnd();

						MissionSystemManager.instance.CheckMissionSet4(Mission4Ids.DontLeaveaSingleDishOrIngredientBehindAtTheEndOfaLevel);
					}
					// Both coroutines wait one second before totalling, so the last coin
					// animations can settle.
					if (Global.isChallangeUnlocked[Global.cityID] == true && Global.isChallengeEnabled[Global.cityID] == true)
					{
						StartCoroutine(EnableChallangeResultScreen());
					}
					else
					{
						StartCoroutine(EnableResultScreen());
					}
				}
			}
		}


	}


	/// <summary>
	/// After a one-second wait, sweeps leftover coins into the total and works out bonus-level
	/// progress. It then banks coins plus any bonus into TC, fills the result labels and plays
	/// success effects. After three more seconds it switches to LevelResultState.
	/// </summary>
	IEnumerator EnableResultScreen()
	{
		yield return new WaitForSeconds(1f);
		print("EnableResultScreen After wait");
		if (Global.cityID == 4)//  SANDWICH KITCHEN MANAGER
		{
			MissionSystemManager.instance.CheckMissionForEmptyGrill(Mission5Ids.DontLeaveTheGrillForMoreThan5SecondsThroughoutALevel);
		}
		bool playCoinCollectSound = false;
		// Every coin still active is counted: its amount and XP are added, the coin display is
		// refreshed, and the coin is cleared and hidden along with its parent. One pick-up sound
		// covers all of them.
		for (int i = 0; i < coins.Length; i++)
		{
			if (coins[i].activeSelf == true)
			{
				playCoinCollectSound = true;
				coinsCollected += coins[i].GetComponent<CoinValue>().amount;
				PlayerExperience.PX += coins[i].GetComponent<CoinValue>().XP;
				Global.totalXPEarned += coins[i].GetComponent<CoinValue>().XP;

				UpdateCoins(coinsCollected);
				coins[i].GetComponent<CoinValue>().amount = 0;
				coins[i].GetComponent<CoinValue>().XP = 0;
				coins[i].GetComponent<CoinValue>().placeID = -1;
				coins[i].SetActive(false);
				if (coins[i].transform.parent != null)
					coins[i].transform.parent.gameObject.SetActive(false);
			}
		}
		if (playCoinCollectSound == true)
		{
			playCoinCollectSound = false;
			SoundManager.instance.PlaySFX(SoundState.SFX_COIN_PICK);
		}

		if (Global.cityID == 0)
		{
			KitchenManager.instance.DisableAllParticles();
		}
		else if (Global.cityID == 1)
		{
			PizzaKitchenManager.instance.DisableAllParticles();
		}
		else if (Global.cityID == 4)
		{
			SandwichKitchenManager.instance.ResetItemBack();
		}

		currentEarnLabel.text = coinsCollected.ToString();

		// This city's levels occupy indices from cityID × levels-per-city onwards; for example,
		// city 2 with 30 levels uses 60 to 89. levelIndex is 1-based within the city. The bonus
		// index is recounted from zero by comparing each starred level with the bonusLevel entry
		// at the current index.
		int startIndex = Global.cityID * Global.totalLevelsPerCity[Global.cityID];
		int levelIndex = 0;
		Global.bonusLevelIndexPerCity[Global.cityID] = 0;
		for (int p = startIndex; p < startIndex + Global.totalLevelsPerCity[Global.cityID]; p++)
		{
			levelIndex++;
			if (Global.starsAchievedPerLevel[p] > 0)
			{
				for (int q = 0; q < Global.bonusLevel.Length; q++)
				{
					if (Global.bonusLevel[Global.bonusLevelIndexPerCity[Global.cityID]] == levelIndex)
					{
						Global.bonusLevelIndexPerCity[Global.cityID]++;
						break;
					}
				}
			}
		}

		int bonusAmount = 0;
		int index = Global.bonusLevelIndexPerCity[Global.cityID];
		// While a bonus remains, the label names the level number of the next bonus.
		if (index < 9)                              // a total of nine bonus levels
		{
			levelResultState.bonusStatusLabel.text = Localization.Get("completedLvl") + " " + Global.bonusLevel[index];
			levelResultState.bonusInfoPopupLabel.text = Localization.Get("earnRewardEvery5lvls");
		}
		else
		{
			levelResultState.bonusStatusLabel.text = Localization.Get("completed");

			levelResultState.bonusInfoPopupLabel.text = Localization.Get("earnedAllBonus");
		}


		// A bonus is paid only when the first star is lit and this level had no stars before. The
		// amount comes from the [city, bonus] table, and the bonus index is advanced and saved.
		if (goldStar[0].activeSelf == true && Global.starsAchievedPerLevel[levelNumber] == 0)
		{
			int levelIndexNumber = Global.levelNumber;
			for (int i = 0; i < Global.bonusLevel.Length; i++)
			{
				if (levelIndexNumber == Global.bonusLevel[i])
				{
					bonusAmount = Global.bonusLevelCoinAmount[Global.cityID, i];
					Global.bonusLevelIndexPerCity[Global.cityID]++;
					Global.SaveLevelBonusIndex();
					break;
				}
			}
		}

		// Reads the decoded TC, adds this level's coins and bonus, and stores the result shuffled.
		TC += coinsCollected + bonusAmount;
		Global.totalCoinsEarnedThroughoutTheGame += coinsCollected + bonusAmount;

		MainMenuState.instance.menuHudTotalCoins.text = TC.ToString();

		// The bonus label is optional. A nonzero bonus shows the amount; otherwise the lock image
		// is shown.
		if (levelResultState.bonusAmountLabel != null)
		{
			if (bonusAmount != 0)
			{
				levelResultState.bonusAmountLabel.gameObject.SetActive(true);
				levelResultState.bonusLockImage.gameObject.SetActive(false);
			}
			else
			{
				levelResultState.bonusAmountLabel.gameObject.SetActive(false);
				levelResultState.bonusLockImage.gameObject.SetActive(true);
			}
			levelResultState.bonusAmountLabel.text = bonusAmount.ToString();
		}
		levelResultState.totalBalanceLabel.text = (coinsCollected + bonusAmount).ToString();
		isInterruptable = false;
		PlayerExperience.CalculatePlayerExperience();

		// Pause and mission buttons are disabled for the remaining wait before the result screen.
		MenuSystem.instance.GetComponent<InGameState>().pauseBtn.GetComponent<Button>().interactable = false;
		MenuSystem.instance.GetComponent<InGameState>().missionButton.transform.GetChild(0).GetComponent<Button>().interactable = false;

		// The first star being active means at least the lowest target was met. For example, a
		// target of 500 and 720 coins gives a difference of 220, which is at least 200 and sets
		// the flag.
		if (goldStar[0].activeSelf == true)
		{
			MenuSystem.instance.GetComponent<LevelResultState>().levelSuccessParticle.gameObject.SetActive(true);
			MenuSystem.instance.GetComponent<LevelResultState>().levelSuccessParticle.Play();
			SoundManager.instance.PlaySFX(SoundState.SFX_CROWD_CHEER);

			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.completeWithoutMakingAnyOfMainDish);
			Global.isMainDishMadeInKitchen = false;

			int differenceEarnedAndTargetScore = coinsCollected - LevelData.levelTarget[0];
			if (differenceEarnedAndTargetScore >= 200)
			{
				Global.isEarningDifferenceFromTargetIs200 = true;
				CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.earn200MoreCoinsThanTheTargetScore);
			}

			Global.noOfLevelCompletedInADay++;
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.complete20LevelsInADay);
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.Complete200Levels);
		}

		yield return new WaitForSeconds(3f);

		if (goldStar[0].activeSelf == true)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_STARS_FALL);
		}

		// Back navigation is disabled before the state switches to the result screen.
		MenuSystem.isBackDisabled = true;

		if (OnBoarding.instance.onBoardingPlaying == true)
		{
			OnBoarding.instance.onBoardingPlaying = false;
		}

		MenuSystem.instance.changeState(StateID.LevelResultState);
	}

	/// <summary>
	/// Challenge variant of the result sequence. It sweeps leftover coins through
	/// UpdateChallengeCoins, pays no bonus and plays no pick-up sound, and disables particles only
	/// for cities 0 and 1. It also adds the coins to the city's challenge total and saves it, and
	/// it uses the gold ticket instead of the first star.
	/// </summary>
	IEnumerator EnableChallangeResultScreen()
	{
		yield return new WaitForSeconds(1f);

		for (int i = 0; i < coins.Length; i++)
		{
			if (coins[i].activeSelf == true)
			{
				coinsCollected += coins[i].GetComponent<CoinValue>().amount;
				PlayerExperience.PX += coins[i].GetComponent<CoinValue>().XP;
				Global.totalXPEarned += coins[i].GetComponent<CoinValue>().XP;

				UpdateChallengeCoins(coinsCollected);
				
				coins[i].GetComponent<CoinValue>().amount = 0;
				coins[i].GetComponent<CoinValue>().XP = 0;
				coins[i].GetComponent<CoinValue>().placeID = -1;
				coins[i].SetActive(false);
				if (coins[i].transform.parent != null)
					coins[i].transform.parent.gameObject.SetActive(false);
				
			}
		}

		

		if (Global.cityID == 0)
		{
			KitchenManager.instance.DisableAllParticles();
		}
		else if (Global.cityID == 1)
		{
			PizzaKitchenManager.instance.DisableAllParticles();
		}

		currentEarnLabel.text = coinsCollected.ToString();

		TC += coinsCollected;
		Global.totalCoinsEarnedThroughoutTheGame += coinsCollected; 
		MainMenuState.instance.menuHudTotalCoins.text = TC.ToString();

		isInterruptable = false;
		levelResultState.totalBalanceLabel.text = (coinsCollected).ToString();
		Global.totalCoinsEarnedPerChallengeLocation[Global.cityID] += coinsCollected;
		Global.SaveChallTotCoins(Global.cityID);

		PlayerExperience.CalculatePlayerExperience();

		MenuSystem.instance.GetComponent<InGameState>().pauseBtn.GetComponent<Button>().interactable = false;
		MenuSystem.instance.GetComponent<InGameState>().missionButton.transform.GetChild(0).GetComponent<Button>().interactable = false;

		if (goldTicket.activeSelf == true)
		{
			MenuSystem.instance.GetComponent<LevelResultState>().levelSuccessParticle.gameObject.SetActive(true);
			MenuSystem.instance.GetComponent<LevelResultState>().levelSuccessParticle.Play();
			SoundManager.instance.PlaySFX(SoundState.SFX_CROWD_CHEER);

			GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.completeWithoutMakingAnyOfMainDish);
			Global.isMainDishMadeInKitchen = false;

			int differenceEarnedAndTargetScore = coinsCollected - LevelData.levelTarget[0];

			if (differenceEarnedAndTargetScore >= 200)
			{
				Global.isEarningDifferenceFromTargetIs200 = true;
				CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.earn200MoreCoinsThanTheTargetScore);
			}

			Global.noOfLevelCompletedInADay++;
			CustomAchievementsManager.instance.CheckAchievements(CustomAchievementsIDs.complete20LevelsInADay);
		}

		yield return new WaitForSeconds(3f);

		if (goldTicket.activeSelf == true)
		{
			SoundManager.instance.PlaySFX(SoundState.SFX_STARS_FALL);
		}

		MenuSystem.isBackDisabled = true;

		MenuSystem.instance.changeState(StateID.LevelResultState);
	}

	/// <summary>
	/// Blanks the HUD: coin label set to 0, bar emptied, all stars and the ticket hidden, and the
	/// customer and time labels cleared. Start calls it.
	/// </summary>
	public void ResetCoinLabel()
	{
		currentEarnLabel.text = "0";
		progressBar.fillAmount = 0;
		for (int i = 0; i < goldStar.Length; i++)
		{
			goldStar[i].SetActive(false);
		}
		goldTicket.SetActive(false);
		totalCustomerRemainingLabel.text = string.Empty;
		remainingTimeLabel.text = string.Empty;
	}

	/// <summary>
	/// Resets the kitchen manager that matches cityID (0 to 4, 6 and 7; other IDs skip the reset),
	/// clears the customer list and loads the "menu" scene. Start resets the static fields on the
	/// next level.
	/// </summary>
	public void GoToMenu()
	{
		if (Global.cityID == 0)
		{
			KitchenManager.instance.ResetProgress();
		}
		else if (Global.cityID == 1)
		{
			PizzaKitchenManager.instance.ResetProgress();
		}
		else if (Global.cityID == 2)
		{
			MaxiconKitchenManager.instance.ResetProgress();
		}
		else if (Global.cityID == 3)
		{
			BakeryKitchenManager.instance.ResetProgress();
		}
		else if (Global.cityID == 4)
		{
			SandwichKitchenManager.instance.ResetProgress();
		}
		else if(Global.cityID == 6)
		{
			BBQKitchenManager.instance.ResetProgress();
		}
		else if(Global.cityID == 7)
		{
			BreakfastKitchenManager.instance.ResetProgress();
		}

		currentCustomerDetails.Clear();
		SceneManager.LoadScene("menu");
	}

	/// <summary>
	/// The score label excludes tips; for example, 300 coins with 40 in tips shows 260. The bar is
	/// scaled to the top target. For example, with a target of 1000 and 450 coins the goal fill is
	/// 0.45, and a bar at 0.40 moves to 0.405 on this call. If the bar is above the goal, because
	/// coins fell, it snaps down and preCoinsCollected is synced.
	/// </summary>
	void UpdateCoins(int coinsAmount)
	{
		int coin = coinsAmount;
		if (coin <= 0)
		{
			levelResultState.scoreLabel.text = "0";
		}
		else
		{
			levelResultState.scoreLabel.text = (coin - Global.tipEarnedInCurrentLevel).ToString();
		}

		int target = LevelData.levelTarget[2];
		float progressPercentage = 100;
		float percentage = (coin * progressPercentage) / target;
		if (percentage > progressPercentage)
		{
			percentage = progressPercentage;
		}
		if (progressBar.fillAmount < (percentage / 100))
		{
			progressBar.fillAmount += .005f;
		}
		else
		{
			progressBar.fillAmount = percentage / 100;
			preCoinsCollected = coinsCollected;
		}
		// With targets in ascending order, this chain lights every star up to the highest tier
		// met. A star's particles restart only if that star was hidden before.
		if (coin >= LevelData.levelTarget[2])
		{
			bool play = false;
			if (goldStar[2].activeSelf == false)
			{
				play = true;
			}
			goldStar[0].SetActive(true);
			goldStar[1].SetActive(true);
			goldStar[2].SetActive(true);

			if (play == true)
			{
				goldStar[2].transform.GetChild(0).GetComponent<ParticleSystem>().Stop(true);
				goldStar[2].transform.GetChild(0).GetComponent<ParticleSystem>().Play(true);
			}
			noOfGoldAchieved = 3;
		}
		else if (coin >= LevelData.levelTarget[1])
		{
			bool play = false;
			if (goldStar[1].activeSelf == false)
			{
				play = true;
			}
			goldStar[0].SetActive(true);
			goldStar[1].SetActive(true);
			if (play == true)
			{
				goldStar[1].transform.GetChild(0).GetComponent<ParticleSystem>().Stop(true);
				goldStar[1].transform.GetChild(0).GetComponent<ParticleSystem>().Play(true);
			}
			noOfGoldAchieved = 2;
		}
		else if (coin >= LevelData.levelTarget[0])
		{
			bool play = false;
			if (goldStar[0].activeSelf == false)
			{
				play = true;
			}
			goldStar[0].SetActive(true);
			if (play == true)
			{
				goldStar[0].transform.GetChild(0).GetComponent<ParticleSystem>().Stop(true);
				goldStar[0].transform.GetChild(0).GetComponent<ParticleSystem>().Play(true);
			}
			noOfGoldAchieved = 1;
		}
		// Hides stars above the current tier and clears their sound flags, so the sounds play
		// again if coins climb back.
		if (coin < LevelData.levelTarget[0])
		{
			goldStar[0].SetActive(false);
			goldStar[1].SetActive(false);
			goldStar[2].SetActive(false);
			noOfGoldAchieved = 0;

			for (int i = 0; i < isStarSoundPlayed.Length; i++)
			{
				isStarSoundPlayed[i] = false;
			}
		}
		else if (coin < LevelData.levelTarget[1])
		{
			goldStar[1].SetActive(false);
			goldStar[2].SetActive(false);
			noOfGoldAchieved = 1;
			isStarSoundPlayed[1] = false;
			isStarSoundPlayed[2] = false;
		}
		else if (coin < LevelData.levelTarget[2])
		{
			goldStar[2].SetActive(false);
			noOfGoldAchieved = 2;
			isStarSoundPlayed[2] = false;
		}


		// Plays the current tier's sound once, guarded by its flag.
		switch (noOfGoldAchieved)
		{
			case 1:
				if (isStarSoundPlayed[0] == false)
				{
					SoundManager.instance.PlaySFX(SoundState.SFX_STAR_IN_GAME_1);
					isStarSoundPlayed[0] = true;
				}
				break;
			case 2:
				if (isStarSoundPlayed[1] == false)
				{
					SoundManager.instance.PlaySFX(SoundState.SFX_STAR_IN_GAME_2);
					isStarSoundPlayed[1] = true;
				}
				break;
			case 3:
				if (isStarSoundPlayed[2] == false)
				{
					SoundManager.instance.PlaySFX(SoundState.SFX_STAR_IN_GAME_3);
					isStarSoundPlayed[2] = true;
				}
				break;
		}
	}


	/// <summary>
	/// Random.value lies between 0 and 1, so this returns true about half the time.
	/// </summary>
	public bool RandomBoolean()
	{
		if (Random.value >= 0.5)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	/// <summary>
	/// Challenge version of the coin display. The bar is scaled to levelTarget[0], and the single
	/// ticket replaces the stars. It reuses the third star's sound flag and sound.
	/// </summary>
	void UpdateChallengeCoins(int coinsAmount)
	{
		int coin = coinsAmount;
		if (coin <= 0)
		{
			levelResultState.scoreLabel.text = "0";
		}
		else
		{
			levelResultState.scoreLabel.text = (coin - Global.tipEarnedInCurrentLevel).ToString();
		}

		int target = LevelData.levelTarget[0];
		float progressPercentage = 100;
		float percentage = (coin * progressPercentage) / target;
		
		if (percentage > progressPercentage)
		{
			percentage = progressPercentage;
		}
		if (progressBar.fillAmount < (percentage / 100))
		{
			progressBar.fillAmount += .005f;
		}
		else
		{
			progressBar.fillAmount = percentage / 100;
			preCoinsCollected = coinsCollected;
		}
		if (coin >= LevelData.levelTarget[0])
		{
			bool play = false;
			
			if (goldTicket.activeSelf == false)
			{
				play = true;
			}
			

			goldTicket.SetActive(true);

			if (play == true)
			{
				goldTicket.transform.GetChild(0).GetComponent<ParticleSystem>().Stop(true);
				goldTicket.transform.GetChild(0).GetComponent<ParticleSystem>().Play(true);
			}
			noOfGoldAchieved = 1;
		}
		
		if (coin < LevelData.levelTarget[0])
		{
			goldTicket.SetActive(false);
			noOfGoldAchieved = 0;
			isStarSoundPlayed[2] = false;
		}

		switch (noOfGoldAchieved)
		{
			case 1:
				if (isStarSoundPlayed[2] == false)
				{
					SoundManager.instance.PlaySFX(SoundState.SFX_STAR_IN_GAME_3);
					isStarSoundPlayed[2] = true;
				}
				break;
			
		}
	}
}
