/*
 * Runs the missions-and-achievements menu as one state of a menu state machine. OnEnter pauses
 * play when entered from the game, refreshes the lists and badges, and shows the achievements tab.
 * OnBack, the Escape key and the close button return to the stored back state and undo that pause.
 * UpdateUI is the central refresh: it asks the mission and achievement managers to re-check
 * progress, then SetMissionsUI and SetAchievementUI fill the row widgets and count claimable rows,
 * and those counts drive the number badges in claimIndicators. The grids' starting positions are
 * captured in Awake and reused to reset scrolling and to size each grid to its visible rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class AchievementsState : MenuState
{
	/// <summary>
	/// Row widgets matched by index to CustomAchievementsManager.customAchievements;
	/// SetAchievementUI walks this array, so the achievement data must have at least as many
	/// entries.
	/// </summary>
	public AchievementUI[] achievementUI;
	/// <summary>
	/// SetMissionsUI and UpdateUI read the rows held in element 0 of this array.
	/// </summary>
	public MissionsUI[] missionUI;
	public GameObject gameplay;
	public GameObject achievementScreen;
	public GameObject levelSelectionScreen;
	public GameObject challangelevelSelectionScreen;
	/// <summary>
	/// categories, enableButtons and disableButtons are indexed together by SelectCategory, so both
	/// button arrays need at least as many entries as categories.
	/// </summary>
	public GameObject[] categories;
	public GameObject[] enableButtons;
	public GameObject[] disableButtons;
	/// <summary>
	/// Badge objects whose last child holds a Text count: index 0 for achievements, 1 and 2 for
	/// missions, and 3 onward for the combined total, which UpdateUI writes only while another
	/// state is current.
	/// </summary>
	public GameObject[] claimIndicators;
	public RectTransform achievementGrid;
	public RectTransform missionGrid;

	/// <summary>
	/// Running counts of rows with an active claim button, zeroed at the start of UpdateUI and
	/// raised by SetAchievementUI and SetMissionsUI.
	/// </summary>
	private int achievementClaimIndicator;
	private int missionClaimIndicator;
	/// <summary>
	/// Sum of both counts, shown on the badges from index 3 on.
	/// </summary>
	private int buttonIndicator;

	/// <summary>
	/// Copy of the base backID taken in OnEnter; it decides whether leaving restores Time.timeScale
	/// and which state changeState goes to.
	/// </summary>
	private StateID backStateID;
	/// <summary>
	/// Grid local positions as laid out in the scene; ResetScrollPosition restores them and the
	/// resize step offsets from their y.
	/// </summary>
	private Vector2 achievementGridPos;
	private Vector2 missionGridPos;

	/// <summary>
	/// Starts disabled so Update does not poll Escape until OnEnter turns the component on, and
	/// captures the grid positions before any scrolling can move them.
	/// </summary>
	void Awake ()
	{
		enabled = false;
		stateID = StateID.AchievementState;

		achievementGridPos = missionGridPos = Vector2.zero;
		achievementGridPos = achievementGrid.localPosition;
		missionGridPos = missionGrid.localPosition;
	}

	/// <summary>
	/// Entering from InGameState freezes time and mutes effects; both are restored only when OnBack
	/// or OnClickCloseButton leave to that state. The invokedFromState string records which of
	/// three screens opened this menu.
	/// </summary>
	public override void OnEnter ()
	{
		backStateID = this.backID;

		if (backStateID == StateID.InGameState)
		{
			Time.timeScale = 0.0f;
			SoundManager.instance.MuteAllSFXFromList (true);
			Global.invokedFromState = "GamePlayScreen";
		}
		else if (backStateID == StateID.LevelResultState)
		{
			Global.invokedFromState = "GameOverScreen";
		}
		else
		{
			Global.invokedFromState = "LevelSelectScreen";
		}

		// Enabling here lets Update start reacting to Escape.
		this.enabled = true;
		CitySelectionState.instance.menuHUD.SetActive (true);
		MenuSystem.instance.GetComponent<InGameState> ().inGameHUD.SetActive (false);

		ResetScrollPosition ();

		// UpdateUI runs before newScreenTab is set to the achievements tab on the next line, so
		// its grid-resize checks use whatever tab value was current beforehand.
		UpdateUI ();
		Global.newScreenTab = "AchievementsTab";
		// Shows the achievements category, which resets scrolling a second time.
		SelectCategory (0);
		achievementScreen.SetActive (true);

		// Restores the screen behind the menu: a level-select return shows the challenge or the
		// normal selection screen depending on the current city's two challenge flags, while a
		// return to the game or results hides both and shows gameplay. Other back states leave
		// these objects as they are.
		if (backStateID == StateID.LevelSelectionState)
		{
			if (Global.isChallangeUnlocked [Global.cityID] && Global.isChallengeEnabled [Global.cityID])
			{
				challangelevelSelectionScreen.SetActive (true);
			}
			else
			{
				levelSelectionScreen.SetActive (true);
			}

			gameplay.SetActive (false);
		}
		else if (backStateID == StateID.InGameState || backStateID == StateID.LevelResultState)
		{
			levelSelectionScreen.SetActive (false);

			if (challangelevelSelectionScreen.activeSelf)
			{
				challangelevelSelectionScreen.SetActive (false);
			}

			gameplay.SetActive (true);
		}

		// Starts the level-up presentation over the menu when a level-up is pending.
		if (Global.isPlayerLevelUp)
		{
			StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
		}
	}

	/// <summary>
	/// Rebinding the Animator resets it to its default state, so the screen's animation starts from
	/// the beginning on the next entry.
	/// </summary>
	public override void OnExit ()
	{
		this.enabled = false;
		achievementScreen.SetActive (false);
		achievementScreen.GetComponent<Animator> ().Rebind ();
	}

	/// <summary>
	/// Handles one layer per press, in priority order: nothing while onboarding plays, then the
	/// level-up screen, then the notification popup, then the text popup; only when none is open
	/// does it leave to backStateID. The tap sound plays on the level-up and leave branches only.
	/// </summary>
	public override void OnBack ()
	{
		if (OnBoarding.instance.onBoardingPlaying)
		{
			return;
		}

		if (Global.isPlayerLevelUp && (MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf))
		{
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
			MenuSystem.instance.GetComponent<MainMenuState> ().DisableLevelUpScreen ();
		}
		else if (MainMenuState.instance.notificationPopUp.activeSelf)
		{
			MainMenuState.instance.DisableNotificationPopUp ();
		}
		else if (MainMenuState.instance.textPopUp.activeSelf)
		{
			MainMenuState.instance.DisableTextPopUp ();
		}
		else
		{
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);

			if (Global.isPlayerLevelUp)
			{
				StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
			}

			// Undoes the pause set in OnEnter; effects are unmuted only if the sound setting is
			// on, so a player with effects off stays muted.
			if (backStateID == StateID.InGameState)
			{
				Time.timeScale = 1.0f;

				if (Global.isSfxOn)
				{
					SoundManager.instance.MuteAllSFXFromList (false);
				}
			}

			MenuSystem.instance.changeState (backStateID);
		}
	}

	public void OnEnable ()
	{
		
	}

	/// <summary>
	/// Unity calls Update only while the component is enabled, which OnEnter and OnExit control, so
	/// Escape is handled only while this state is active.
	/// </summary>
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			OnBack ();
		}
	}

	/// <summary>
	/// Fills each achievement row from the shared achievement data and counts claimable rows into
	/// achievementClaimIndicator, which UpdateUI zeroes first; calling this alone keeps adding to
	/// the previous count.
	/// </summary>
	public void SetAchievementUI ()
	{
		for (int i = 0; i < achievementUI.Length; i++)
		{
			// Localization keys are one-based: row 0 reads "ach1" and "achDesc1".
			achievementUI [i].titleText.text = Localization.Get ("ach" + (i + 1));
			achievementUI [i].descriptionText.text = Localization.Get ("achDesc" + (i + 1));
			achievementUI [i].xpText.text = CustomAchievementsManager.customAchievements [i].xp.ToString ();
			achievementUI [i].rewardText.text = CustomAchievementsManager.customAchievements [i].coins.ToString ();

			// Indices 55 and 56 get their progress text and bar from AssignAchivementCity7 instead
			// of the stored progress.
			if (i >= 55 && i < 57)
			{
				AssignAchivementCity7 (i);
			}
			else
			{
				achievementUI [i].currentProgressText.text = CustomAchievementsManager.customAchievements [i].currentProgress + "/" + CustomAchievementsManager.customAchievements [i].targetProgress;
			}

			// Sibling order builds the list order: claimed rows go to the end and unlocked,
			// unclaimed rows to the front, while locked rows stay put. Because rows are handled in
			// index order, a later unlocked row lands ahead of an earlier one; with rows 2 and 5
			// both claimable, 5 ends up first.
			if (CustomAchievementsManager.customAchievements [i].isClaimed)
			{
				achievementUI [i].statusText.text = Localization.Get ("completed");
				achievementUI [i].tickObject.SetActive (true);
				achievementUI [i].claimInfoObject.SetActive (false);
				achievementUI [i].claimButtonObject.SetActive (false);
				achievementUI [i].achievementUIObject.transform.SetAsLastSibling ();
			}
			else
			{
				achievementUI [i].statusText.text = Localization.Get ("reward");
				achievementUI [i].tickObject.SetActive (false);
				achievementUI [i].claimInfoObject.SetActive (true);
				// The claim button shows only for an unlocked, unclaimed achievement.
				achievementUI [i].claimButtonObject.SetActive (CustomAchievementsManager.customAchievements [i].isUnlocked);

				if (CustomAchievementsManager.customAchievements [i].isUnlocked)
				{
					achievementUI [i].achievementUIObject.transform.SetAsFirstSibling ();
				}
			}

			if (i >= 55 && i < 57)
			{
				AssignAchivementCity7 (i);
			}
			else
			{
				// Both values are cast to float, so a targetProgress of 0 produces infinity or NaN
				// rather than throwing.
				achievementUI [i].achievementProgressBar.fillAmount = (float)CustomAchievementsManager.customAchievements [i].currentProgress / (float)CustomAchievementsManager.customAchievements [i].targetProgress;
			}

			// activeSelf reflects the SetActive call above, so this counts exactly the claimable
			// rows; the badge text sits in the badge's last child.
			if (achievementUI [i].claimButtonObject.activeSelf)
			{
				achievementClaimIndicator++;

				if (!claimIndicators [0].activeSelf)
				{
					claimIndicators [0].SetActive (true);
				}

				claimIndicators [0].transform.GetChild (claimIndicators [0].transform.childCount - 1).GetComponent<Text> ().text = achievementClaimIndicator.ToString ();
			}
		}

		// Resizes the grid to its active rows only on the achievements tab and not while
		// claimAchievementClicked is set.
		if (Global.newScreenTab == "AchievementsTab" && !CustomAchievementsManager.instance.claimAchievementClicked)
		{
			int enableCount = 0;
			int gridCellSize = 102;;
			int achievementCount = achievementGrid.transform.childCount;

			for (int i = 0; i < achievementCount; i++)
			{
				if (achievementGrid.transform.GetChild (i).gameObject.activeSelf)
				{
					enableCount += 1;
				}
			}

			// Each hidden row adds half a cell (102 / 2 = 51 in integer division) to the scene y,
			// and the height covers only active rows. With 10 children and 7 active, the height is
			// 714 and y is the scene y plus 153.
			int disableCount = achievementCount - enableCount;

			// The ScrollRect two parents above the grid is switched off while size and position
			// are written and switched back on afterwards.
			achievementGrid.transform.parent.parent.GetComponent<ScrollRect> ().enabled = false;
			float yVal = achievementGridPos.y + disableCount * (gridCellSize / 2);
			float newHeight = enableCount * gridCellSize;

			achievementGrid.sizeDelta = new Vector2 (100, newHeight);
			achievementGrid.localPosition = new Vector3 (achievementGrid.localPosition.x, yVal, achievementGrid.localPosition.z);

			achievementGrid.transform.parent.parent.GetComponent<ScrollRect> ().enabled = true;
		}
	}

	/// <summary>
	/// Computes progress for achievements 55 and 56 from stars reported by
	/// CustomAchievementsManager.CalculateStarsPerCity; once an achievement is unlocked its count
	/// is taken as the target. Any other id does nothing.
	/// </summary>
	private void AssignAchivementCity7 (int id)
	{
		int currentStarCount = 0;
		switch (id)
		{
		case 55:
			if (!CustomAchievementsManager.customAchievements [id].isUnlocked)
			{
				currentStarCount = CustomAchievementsManager.instance.CalculateStarsPerCity (5);
			}
			else
			{
				currentStarCount = CustomAchievementsManager.customAchievements [id].targetProgress;
			}

			// The stored currentProgress is capped at targetProgress, so with a target of 30 and
			// 34 stars the text reads 30/30, while the bar divides the raw star count.
			if (currentStarCount >= CustomAchievementsManager.customAchievements [id].targetProgress)
			{
				CustomAchievementsManager.customAchievements [id].currentProgress = CustomAchievementsManager.customAchievements [id].targetProgress;
			}
			else
			{
				CustomAchievementsManager.customAchievements [id].currentProgress = currentStarCount;
			}

			achievementUI [id].currentProgressText.text = CustomAchievementsManager.customAchievements [id].currentProgress + "/" + CustomAchievementsManager.customAchievements [id].targetProgress;
			achievementUI [id].achievementProgressBar.fillAmount = (float)currentStarCount / (float)CustomAchievementsManager.customAchievements [id].targetProgress;
			break;

		case 56:
			if (!CustomAchievementsManager.customAchievements [id].isUnlocked)
			{
				currentStarCount = CustomAchievementsManager.instance.CalculateStarsPerCity (-1);
			}
			else
			{
				currentStarCount = CustomAchievementsManager.customAchievements [id].targetProgress;
			}

			// Unlike case 55, this case writes no currentProgress back and shows the raw count in
			// the text.
			achievementUI [id].currentProgressText.text = currentStarCount + "/" + CustomAchievementsManager.customAchievements [id].targetProgress;
			achievementUI [id].achievementProgressBar.fillAmount = (float)currentStarCount / (float)CustomAchievementsManager.customAchievements [id].targetProgress;
			break;
		}
	}

	/// <summary>
	/// Hides every row in missionUI[0], then shows and fills each row of the given list from
	/// missionSet1 through missionSet8 as picked by missionUISetIndex 0 to 7, with localization
	/// keys prefixed city1 to city8. An index outside 0 to 7 leaves all rows hidden. The given list
	/// must not be longer than the chosen mission set, and each case follows the same claimed,
	/// unlocked, sibling and counting rules as SetAchievementUI.
	/// </summary>
	public void SetMissionsUI (MissionsUIItems[] missionUIItems, int missionUISetIndex)
	{
		for (int i = 0; i < missionUI [0].missionUIItems.Length; i++)
		{
			missionUI [0].missionUIItems [i].missionUIObject.SetActive (false);
		}

		switch (missionUISetIndex)
		{
		case 0:
			for (int i = 0; i < missionUIItems.Length; i++)
			{
				missionUIItems [i].missionUIObject.SetActive (true);
				missionUIItems [i].titleText.text = Localization.Get ("city1mission" + (i + 1));
				missionUIItems [i].descriptionText.text = Localization.Get ("city1missionDesc" + (i + 1));
				missionUIItems [i].xpText.text = MissionSystemManager.missionSet1 [i].xp.ToString ();
				missionUIItems [i].rewardText.text = MissionSystemManager.missionSet1 [i].coins.ToString ();
				missionUIItems [i].currentProgressText.text = MissionSystemManager.missionSet1 [i].currentProgress + "/" + MissionSystemManager.missionSet1 [i].targetProgress;

				if (MissionSystemManager.missionSet1 [i].isClaimed)
				{
					missionUIItems [i].statusText.text = Localization.Get ("completed");
					missionUIItems [i].tickObject.SetActive (true);
					missionUIItems [i].claimInfoObject.SetActive (false);
					missionUIItems [i].claimButtonObject.SetActive (false);
					missionUIItems [i].missionUIObject.transform.SetAsLastSibling ();
				}
				else
				{
					missionUIItems [i].statusText.text = Localization.Get ("reward");
					missionUIItems [i].tickObject.SetActive (false);
					missionUIItems [i].claimInfoObject.SetActive (true);
					missionUIItems [i].claimButtonObject.SetActive (MissionSystemManager.missionSet1 [i].isUnlocked);

					if (MissionSystemManager.missionSet1 [i].isUnlocked)
					{
						missionUIItems [i].missionUIObject.transform.SetAsFirstSibling ();
					}
				}

				missionUIItems [i].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet1 [i].currentProgress / (float)MissionSystemManager.missionSet1 [i].targetProgress;

				if (missionUIItems [i].claimButtonObject.activeSelf)
				{
					missionClaimIndicator++;

					if (!claimIndicators [1].activeSelf)
					{
						claimIndicators [1].SetActive (true);
					}

					claimIndicators [1].transform.GetChild (claimIndicators [1].transform.childCount - 1).GetComponent<Text> ().text = missionClaimIndicator.ToString ();
					// Only this case also writes the mission count onto badge 2.
					claimIndicators [2].transform.GetChild (claimIndicators [2].transform.childCount - 1).GetComponent<Text> ().text = missionClaimIndicator.ToString ();
				}
			}
			break;

		case 1:
			for (int i = 0; i < missionUIItems.Length; i++)
			{
				missionUIItems [i].missionUIObject.SetActive (true);
				missionUIItems [i].titleText.text = Localization.Get ("city2mission" + (i + 1));
				missionUIItems [i].descriptionText.text = Localization.Get ("city2missionDesc" + (i + 1));
				missionUIItems [i].xpText.text = MissionSystemManager.missionSet2 [i].xp.ToString ();
				missionUIItems [i].rewardText.text = MissionSystemManager.missionSet2 [i].coins.ToString ();
				missionUIItems [i].currentProgressText.text = MissionSystemManager.missionSet2 [i].currentProgress + "/" + MissionSystemManager.missionSet2 [i].targetProgress;

				if (MissionSystemManager.missionSet2 [i].isClaimed)
				{
					missionUIItems [i].statusText.text = Localization.Get ("completed");
					missionUIItems [i].tickObject.SetActive (true);
					missionUIItems [i].claimInfoObject.SetActive (false);
					missionUIItems [i].claimButtonObject.SetActive (false);
					missionUIItems [i].missionUIObject.transform.SetAsLastSibling ();
				}
				else
				{
					missionUIItems [i].statusText.text = Localization.Get ("reward");
					missionUIItems [i].tickObject.SetActive (false);
					missionUIItems [i].claimInfoObject.SetActive (true);
					missionUIItems [i].claimButtonObject.SetActive (MissionSystemManager.missionSet2 [i].isUnlocked);

					if (MissionSystemManager.missionSet2 [i].isUnlocked)
					{
						missionUIItems [i].missionUIObject.transform.SetAsFirstSibling ();
					}
				}

				missionUIItems [i].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet2 [i].currentProgress / (float)MissionSystemManager.missionSet2 [i].targetProgress;

				if (missionUIItems [i].claimButtonObject.activeSelf)
				{
					missionClaimIndicator++;

					if (!claimIndicators [1].activeSelf)
					{
						claimIndicators [1].SetActive (true);
					}

					claimIndicators [1].transform.GetChild (claimIndicators [1].transform.childCount - 1).GetComponent<Text> ().text = missionClaimIndicator.ToString ();
				}
			}
			break;

		case 2:
			for (int i = 0; i < missionUIItems.Length; i++)
			{
				missionUIItems [i].missionUIObject.SetActive (true);
				missionUIItems [i].titleText.text = Localization.Get ("city3mission" + (i + 1));
				missionUIItems [i].descriptionText.text = Localization.Get ("city3missionDesc" + (i + 1));
				missionUIItems [i].xpText.text = MissionSystemManager.missionSet3 [i].xp.ToString ();
				missionUIItems [i].rewardText.text = MissionSystemManager.missionSet3 [i].coins.ToString ();
				missionUIItems [i].currentProgressText.text = MissionSystemManager.missionSet3 [i].currentProgress + "/" + MissionSystemManager.missionSet3 [i].targetProgress;

				if (MissionSystemManager.missionSet3 [i].isClaimed)
				{
					missionUIItems [i].statusText.text = Localization.Get ("completed");
					missionUIItems [i].tickObject.SetActive (true);
					missionUIItems [i].claimInfoObject.SetActive (false);
					missionUIItems [i].claimButtonObject.SetActive (false);
					missionUIItems [i].missionUIObject.transform.SetAsLastSibling ();
				}
				else
				{
					missionUIItems [i].statusText.text = Localization.Get ("reward");
					missionUIItems [i].tickObject.SetActive (false);
					missionUIItems [i].claimInfoObject.SetActive (true);
					missionUIItems [i].claimButtonObject.SetActive (MissionSystemManager.missionSet3 [i].isUnlocked);

					if (MissionSystemManager.missionSet3 [i].isUnlocked)
					{
						missionUIItems [i].missionUIObject.transform.SetAsFirstSibling ();
					}
				}

				missionUIItems [i].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet3 [i].currentProgress / (float)MissionSystemManager.missionSet3 [i].targetProgress;

				if (missionUIItems [i].claimButtonObject.activeSelf)
				{
					missionClaimIndicator++;

					if (!claimIndicators [1].activeSelf)
					{
						claimIndicators [1].SetActive (true);
					}

					claimIndicators [1].transform.GetChild (claimIndicators [1].transform.childCount - 1).GetComponent<Text> ().text = missionClaimIndicator.ToString ();
				}
			}
			break;

		case 3:
			for (int i = 0; i < missionUIItems.Length; i++)
			{
				missionUIItems [i].missionUIObject.SetActive (true);
				missionUIItems [i].titleText.text = Localization.Get ("city4mission" + (i + 1));
				missionUIItems [i].descriptionText.text = Localization.Get ("city4missionDesc" + (i + 1));
				missionUIItems [i].xpText.text = MissionSystemManager.missionSet4 [i].xp.ToString ();
				missionUIItems [i].rewardText.text = MissionSystemManager.missionSet4 [i].coins.ToString ();
				missionUIItems [i].currentProgressText.text = MissionSystemManager.missionSet4 [i].currentProgress + "/" + MissionSystemManager.missionSet4 [i].targetProgress;

				if (MissionSystemManager.missionSet4 [i].isClaimed)
				{
					missionUIItems [i].statusText.text = Localization.Get ("completed");
					missionUIItems [i].tickObject.SetActive (true);
					missionUIItems [i].claimInfoObject.SetActive (false);
					missionUIItems [i].claimButtonObject.SetActive (false);
					missionUIItems [i].missionUIObject.transform.SetAsLastSibling ();
				}
				else
				{
					missionUIItems [i].statusText.text = Localization.Get ("reward");
					missionUIItems [i].tickObject.SetActive (false);
					missionUIItems [i].claimInfoObject.SetActive (true);
					missionUIItems [i].claimButtonObject.SetActive (MissionSystemManager.missionSet4 [i].isUnlocked);

					if (MissionSystemManager.missionSet4 [i].isUnlocked)
					{
						missionUIItems [i].missionUIObject.transform.SetAsFirstSibling ();
					}
				}

				missionUIItems [i].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet4 [i].currentProgress / (float)MissionSystemManager.missionSet4 [i].targetProgress;

				if (missionUIItems [i].claimButtonObject.activeSelf)
				{
					missionClaimIndicator++;

					if (!claimIndicators [1].activeSelf)
					{
						claimIndicators [1].SetActive (true);
					}

					claimIndicators [1].transform.GetChild (claimIndicators [1].transform.childCount - 1).GetComponent<Text> ().text = missionClaimIndicator.ToString ();
				}
			}
			break;

		case 4:
			for (int i = 0; i < missionUIItems.Length; i++)
			{
				missionUIItems [i].missionUIObject.SetActive (true);
				missionUIItems [i].titleText.text = Localization.Get ("city5mission" + (i + 1));
				missionUIItems [i].descriptionText.text = Localization.Get ("city5missionDesc" + (i + 1));
				missionUIItems [i].xpText.text = MissionSystemManager.missionSet5 [i].xp.ToString ();
				missionUIItems [i].rewardText.text = MissionSystemManager.missionSet5 [i].coins.ToString ();
				missionUIItems [i].currentProgressText.text = MissionSystemManager.missionSet5 [i].currentProgress + "/" + MissionSystemManager.missionSet5 [i].targetProgress;

				if (MissionSystemManager.missionSet5 [i].isClaimed)
				{
					missionUIItems [i].statusText.text = Localization.Get ("completed");
					missionUIItems [i].tickObject.SetActive (true);
					missionUIItems [i].claimInfoObject.SetActive (false);
					missionUIItems [i].claimButtonObject.SetActive (false);
					missionUIItems [i].missionUIObject.transform.SetAsLastSibling ();
				}
				else
				{
					missionUIItems [i].statusText.text = Localization.Get ("reward");
					missionUIItems [i].tickObject.SetActive (false);
					missionUIItems [i].claimInfoObject.SetActive (true);
					missionUIItems [i].claimButtonObject.SetActive (MissionSystemManager.missionSet5 [i].isUnlocked);

					if (MissionSystemManager.missionSet5 [i].isUnlocked)
					{
						missionUIItems [i].missionUIObject.transform.SetAsFirstSibling ();
					}
				}

				missionUIItems [i].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet5 [i].currentProgress / (float)MissionSystemManager.missionSet5 [i].targetProgress;

				if (missionUIItems [i].claimButtonObject.activeSelf)
				{
					missionClaimIndicator++;

					if (!claimIndicators [1].activeSelf)
					{
						claimIndicators [1].SetActive (true);
					}

					claimIndicators [1].transform.GetChild (claimIndicators [1].transform.childCount - 1).GetComponent<Text> ().text = missionClaimIndicator.ToString ();
				}
			}
			break;

		case 5:
			for (int i = 0; i < missionUIItems.Length; i++)
			{
				missionUIItems [i].missionUIObject.SetActive (true);
				missionUIItems [i].titleText.text = Localization.Get ("city6mission" + (i + 1));
				missionUIItems [i].descriptionText.text = Localization.Get ("city6missionDesc" + (i + 1));
				missionUIItems [i].xpText.text = MissionSystemManager.missionSet6 [i].xp.ToString ();
				missionUIItems [i].rewardText.text = MissionSystemManager.missionSet6 [i].coins.ToString ();
				missionUIItems [i].currentProgressText.text = MissionSystemManager.missionSet6 [i].currentProgress + "/" + MissionSystemManager.missionSet6 [i].targetProgress;

				if (MissionSystemManager.missionSet6 [i].isClaimed)
				{
					missionUIItems [i].statusText.text = Localization.Get ("completed");
					missionUIItems [i].tickObject.SetActive (true);
					missionUIItems [i].claimInfoObject.SetActive (false);
					missionUIItems [i].claimButtonObject.SetActive (false);
					missionUIItems [i].missionUIObject.transform.SetAsLastSibling ();
				}
				else
				{
					missionUIItems [i].statusText.text = Localization.Get ("reward");
					missionUIItems [i].tickObject.SetActive (false);
					missionUIItems [i].claimInfoObject.SetActive (true);
					missionUIItems [i].claimButtonObject.SetActive (MissionSystemManager.missionSet6 [i].isUnlocked);

					if (MissionSystemManager.missionSet6 [i].isUnlocked)
					{
						missionUIItems [i].missionUIObject.transform.SetAsFirstSibling ();
					}
				}

				missionUIItems [i].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet6 [i].currentProgress / (float)MissionSystemManager.missionSet6 [i].targetProgress;

				if (missionUIItems [i].claimButtonObject.activeSelf)
				{
					missionClaimIndicator++;

					if (!claimIndicators [1].activeSelf)
					{
						claimIndicators [1].SetActive (true);
					}

					claimIndicators [1].transform.GetChild (claimIndicators [1].transform.childCount - 1).GetComponent<Text> ().text = missionClaimIndicator.ToString ();
				}
			}
			break;

		case 6:
			for (int i = 0; i < missionUIItems.Length; i++)
			{
				missionUIItems [i].missionUIObject.SetActive (true);
				missionUIItems [i].titleText.text = Localization.Get ("city7mission" + (i + 1));
				missionUIItems [i].descriptionText.text = Localization.Get ("city7missionDesc" + (i + 1));
				missionUIItems [i].xpText.text = MissionSystemManager.missionSet7 [i].xp.ToString ();
				missionUIItems [i].rewardText.text = MissionSystemManager.missionSet7 [i].coins.ToString ();
				missionUIItems [i].currentProgressText.text = MissionSystemManager.missionSet7 [i].currentProgress + "/" + MissionSystemManager.missionSet7 [i].targetProgress;

				if (MissionSystemManager.missionSet7 [i].isClaimed)
				{
					missionUIItems [i].statusText.text = Localization.Get ("completed");
					missionUIItems [i].tickObject.SetActive (true);
					missionUIItems [i].claimInfoObject.SetActive (false);
					missionUIItems [i].claimButtonObject.SetActive (false);
					missionUIItems [i].missionUIObject.transform.SetAsLastSibling ();
				}
				else
				{
					missionUIItems [i].statusText.text = Localization.Get ("reward");
					missionUIItems [i].tickObject.SetActive (false);
					missionUIItems [i].claimInfoObject.SetActive (true);
					missionUIItems [i].claimButtonObject.SetActive (MissionSystemManager.missionSet7 [i].isUnlocked);

					if (MissionSystemManager.missionSet7 [i].isUnlocked)
					{
						missionUIItems [i].missionUIObject.transform.SetAsFirstSibling ();
					}
				}

				missionUIItems [i].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet7 [i].currentProgress / (float)MissionSystemManager.missionSet7 [i].targetProgress;

				if (missionUIItems [i].claimButtonObject.activeSelf)
				{
					missionClaimIndicator++;

					if (!claimIndicators [1].activeSelf)
					{
						claimIndicators [1].SetActive (true);
					}

					claimIndicators [1].transform.GetChild (claimIndicators [1].transform.childCount - 1).GetComponent<Text> ().text = missionClaimIndicator.ToString ();
				}
			}
			break;

		case 7:
			for (int i = 0; i < missionUIItems.Length; i++)
			{
				missionUIItems [i].missionUIObject.SetActive (true);
				missionUIItems [i].titleText.text = Localization.Get ("city8mission" + (i + 1));
				missionUIItems [i].descriptionText.text = Localization.Get ("city8missionDesc" + (i + 1));
				missionUIItems [i].xpText.text = MissionSystemManager.missionSet8 [i].xp.ToString ();
				missionUIItems [i].rewardText.text = MissionSystemManager.missionSet8 [i].coins.ToString ();
				missionUIItems [i].currentProgressText.text = MissionSystemManager.missionSet8 [i].currentProgress + "/" + MissionSystemManager.missionSet8 [i].targetProgress;

				if (MissionSystemManager.missionSet8 [i].isClaimed)
				{
					missionUIItems [i].statusText.text = Localization.Get ("completed");
					missionUIItems [i].tickObject.SetActive (true);
					missionUIItems [i].claimInfoObject.SetActive (false);
					missionUIItems [i].claimButtonObject.SetActive (false);
					missionUIItems [i].missionUIObject.transform.SetAsLastSibling ();
				}
				else
				{
					missionUIItems [i].statusText.text = Localization.Get ("reward");
					missionUIItems [i].tickObject.SetActive (false);
					missionUIItems [i].claimInfoObject.SetActive (true);
					missionUIItems [i].claimButtonObject.SetActive (MissionSystemManager.missionSet8 [i].isUnlocked);

					if (MissionSystemManager.missionSet8 [i].isUnlocked)
					{
						missionUIItems [i].missionUIObject.transform.SetAsFirstSibling ();
					}
				}

				missionUIItems [i].achievementProgressBar.fillAmount = (float)MissionSystemManager.missionSet8 [i].currentProgress / (float)MissionSystemManager.missionSet8 [i].targetProgress;

				if (missionUIItems [i].claimButtonObject.activeSelf)
				{
					missionClaimIndicator++;

					if (!claimIndicators [1].activeSelf)
					{
						claimIndicators [1].SetActive (true);
					}

					claimIndicators [1].transform.GetChild (claimIndicators [1].transform.childCount - 1).GetComponent<Text> ().text = missionClaimIndicator.ToString ();
				}
			}
			break;
		}

		// Resizes the mission grid with the same cell arithmetic as the achievement grid, only on
		// the missions tab and not while claimMissionRewardClicked is set.
		if (Global.newScreenTab == "MissionsTab" && !MissionSystemManager.instance.claimMissionRewardClicked)
		{
			int enableCount = 0;
			int gridCellSize = 102;;
			int missionCount = missionGrid.transform.childCount;

			for (int i = 0; i < missionCount; i++)
			{
				if (missionGrid.transform.GetChild (i).gameObject.activeSelf)
				{
					enableCount += 1;
				}
			}

			int disableCount = missionCount - enableCount;
		
			missionGrid.transform.parent.parent.GetComponent<ScrollRect> ().enabled = false;
			float yVal = missionGridPos.y + disableCount * (gridCellSize / 2);
			float newHeight = enableCount * gridCellSize;

			missionGrid.sizeDelta = new Vector2 (100, newHeight);
			missionGrid.localPosition = new Vector3 (missionGrid.localPosition.x, yVal, missionGrid.localPosition.z);

			missionGrid.transform.parent.parent.GetComponent<ScrollRect> ().enabled = true;
		}
	}

	/// <summary>
	/// Zeroes both counts, re-checks missions and every achievement id, saves and then reloads
	/// achievements, and rebuilds both lists; the two Set calls depend on the zeroed counts, and
	/// SetAchievementUI runs after the save and load.
	/// </summary>
	public void UpdateUI ()
	{
		achievementClaimIndicator = missionClaimIndicator = 0;

		MissionSystemManager.instance.CheckMissions ();
		SetMissionsUI (missionUI [0].missionUIItems , Global.cityID);

		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			// Each id from 0 to noOfAchievements - 1 is cast to CustomAchievementsIDs.
			CustomAchievementsManager.instance.CheckAchievements ((CustomAchievementsIDs)i);
		}

		CustomAchievementsManager.instance.SaveCustomAchievements ();
		CustomAchievementsManager.instance.LoadCustomAchievements ();

		SetAchievementUI ();

		// Combined badges from index 3 on are refreshed only while this menu is not the current
		// state; with 2 achievement and 3 mission claims they read 5, and with none they are
		// hidden.
		if (MenuSystem.instance.CurrentStateID != StateID.AchievementState)
		{
			if (claimIndicators.Length > 3)
			{
				buttonIndicator = achievementClaimIndicator + missionClaimIndicator;

				for (int i = 3; i < claimIndicators.Length; i++)
				{
					if (buttonIndicator == 0)
					{
						claimIndicators [i].SetActive (false);
					}
					else
					{
						claimIndicators [i].SetActive (true);
						claimIndicators [i].transform.GetChild (claimIndicators [i].transform.childCount - 1).GetComponent<Text> ().text = buttonIndicator.ToString ();
					}
				}
			}
		}

		// Final badge visibility follows the counts, so a badge switched on earlier is switched
		// off again when its count ends at zero; badges 1 and 2 end up sharing one state.
		if (achievementClaimIndicator == 0)
		{
			claimIndicators [0].SetActive (false);
		}
		else
		{
			claimIndicators [0].SetActive (true);
		}

		if (missionClaimIndicator == 0)
		{
			claimIndicators [1].SetActive (false);
			claimIndicators [2].SetActive (false);
		}
		else
		{
			claimIndicators [1].SetActive (true);
			claimIndicators [2].SetActive (true);
		}
	}

	/// <summary>
	/// Shows the category at index with its active button, and shows the inactive button for every
	/// other category.
	/// </summary>
	public void SelectCategory (int index)
	{
		// Hides the first mission onboarding prompt when that step is current and the earlier
		// cooking onboarding is done.
		if (OnBoarding.instance.onBoardingPlaying && !Global.isMissionOnBoardingDone && OnBoarding.instance.currentBoardingID == 
			InGameBoardingIDs.missionTapHereMsg1 && Global.isLetsStartCookingOnBoardingDone)
		{
			OnBoarding.instance.HideInGameOnBoarding (InGameBoardingIDs.missionTapHereMsg1);
		}

		// Only the achievements category resets both grids to their scene positions.
		if (index == 0)
		{
			ResetScrollPosition ();
		}

		for (int i = 0; i < categories.Length; i++)
		{
			if (i == index)
			{
				categories [i].SetActive (true);
				enableButtons [i].SetActive (true);
				disableButtons [i].SetActive (false);
			}
			else
			{
				categories [i].SetActive (false);
				enableButtons [i].SetActive (false);
				disableButtons [i].SetActive (true);
			}
		}

		// Sends the analytics event on every call, including the one from OnEnter.
		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.missions_and_achievements_shown);
	}

	/// <summary>
	/// Switches tabs from a button: newScreenTab is set before UpdateUI so the grid resize targets
	/// the chosen tab, and the category is selected afterwards.
	/// </summary>
	public void OnClickAchievementCategoryType (int buttonIndex)
	{
		// While a level-up screen is showing outside onboarding, taps are refused with the
		// disabled sound.
		if (Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying && MainMenuState.instance.playerLevelUpScreen.activeSelf)
		{
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}

		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);

		switch (buttonIndex)
		{
		case 0:
			Global.newScreenTab = "AchievementsTab";
			// Each case clears the claim flag of the other tab, which gates that tab's grid
			// resize.
			MissionSystemManager.instance.claimMissionRewardClicked = false;
			break;

		case 1:
			CustomAchievementsManager.instance.claimAchievementClicked = false;

			// During mission onboarding, tapping the missions tab on the second prompt ends
			// onboarding and marks it done; otherwise, if that prompt's object at index 68 is
			// still showing, it is hidden without marking completion.
			if (OnBoarding.instance.onBoardingPlaying && !Global.isMissionOnBoardingDone && OnBoarding.instance.currentBoardingID ==
				InGameBoardingIDs.missionTapHereMsg2)
			{
				OnBoarding.instance.HideInGameOnBoarding (InGameBoardingIDs.missionTapHereMsg2);
				OnBoarding.instance.onBoardingPlaying = false;
				Global.isMissionOnBoardingDone = true;
			}
			else if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.missionTapHereMsg2 && OnBoarding.instance.inGameOnBoardingObjs [68].activeSelf)
			{
				OnBoarding.instance.HideInGameOnBoarding (InGameBoardingIDs.missionTapHereMsg2);
				OnBoarding.instance.onBoardingPlaying = false;
			}

			Global.newScreenTab = "MissionsTab";
			break;
		}

		UpdateUI ();
		SelectCategory (buttonIndex);
	}

	/// <summary>
	/// Unlike OnBack, closes any open popups and leaves in the same tap, clearing popup texts
	/// directly; it plays the disabled sound and stays when the level-up screen is showing. Here
	/// the level-up coroutine starts after the state change rather than before it.
	/// </summary>
	public void OnClickCloseButton ()
	{
		if (OnBoarding.instance.onBoardingPlaying)
		{
			return;
		}

		if (Global.isPlayerLevelUp && MainMenuState.instance.playerLevelUpScreen.activeSelf)
		{
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
		}
		else
		{
			if (MainMenuState.instance.notificationPopUp.activeInHierarchy)
			{
				MainMenuState.instance.notificationPopUp.SetActive (false);
				MainMenuState.instance.notificationText.text = string.Empty;
				MainMenuState.instance.notificationTitleText.text = string.Empty;
			}

			if (MainMenuState.instance.textPopUp.activeInHierarchy)
			{
				MainMenuState.instance.textPopUp.SetActive (false);
				MainMenuState.instance.popupText.text = string.Empty;
			}

			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);

			if (backStateID == StateID.InGameState)
			{
				Time.timeScale = 1.0f;
				
				if (Global.isSfxOn)
				{
					SoundManager.instance.MuteAllSFXFromList (false);
				}
			}
			
			MenuSystem.instance.changeState (backStateID);

			if (Global.isPlayerLevelUp)
			{
				StartCoroutine (MainMenuState.instance.ShowPlayerLevelUp ());
			}
		}
	}

	/// <summary>
	/// Restores both grids to the positions captured in Awake.
	/// </summary>
	private void ResetScrollPosition ()
	{
		achievementGrid.localPosition = achievementGridPos;
		missionGrid.localPosition = missionGridPos;
	}
}
