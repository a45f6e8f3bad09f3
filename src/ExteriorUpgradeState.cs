/*
 * Runs the exterior upgrade screen for the current city as one state of a menu state machine. When
 * the menu system enters the state, OnEnter rebuilds every item card from
 * UpgradeManager.exteriorUpgradePerCity[Global.cityID], sends analytics, and either starts a
 * first-visit onboarding tour in city 0 or shows a pending level-up. The selected card is held in
 * itemSelected, where -1 means none; OnClickItemSelect sets it, and ShowSelectedItem,
 * UpdateItemInfo, OnClickBuyItem and OnClickInstantInstall read it. Buying deducts GameManager.TC
 * and TG, marks the upgrade started, saves it and hands timing to UpgradeManager.StartTimer, while
 * instant install spends gems and calls UpgradeManager.UpgradeDone. Cards sit in
 * exteriorUpgradeDetails[0].exteriorUpgradeItems, indexed in parallel with the city's
 * interiorUpgrade array.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;

// Manages all the functionality of Exterior Upgrade Screen
public class ExteriorUpgradeState : MenuState {
	
    /// <summary>
    /// Cached singleton. Awake fills it for the first instance, and the instance getter falls back
    /// to a scene search when it is unset.
    /// </summary>
    private static ExteriorUpgradeState _instance;
	
    /// <summary>
    /// Root of the whole screen. OnEnter activates it and OnExit deactivates it, together with
    /// exteriorUpgradePerCity.
    /// </summary>
    public GameObject exteriorUpgradeScreen;
    /// <summary>
    /// Item info popup. OnClickInfoButton opens it, and OnClickItemInfoClose and DeselectAllItems
    /// close it. OnBack and OnClickBuyItem check whether it is active.
    /// </summary>
    public GameObject infoPopUp;
    /// <summary>
    /// Child of the popup that OnClickInfoButton scales in from zero when the popup opens.
    /// </summary>
    public GameObject infoContent;
	/// <summary>
	/// City-specific exterior layout, shown and hidden alongside exteriorUpgradeScreen.
	/// </summary>
	public GameObject exteriorUpgradePerCity;

	/// <summary>
	/// Scrolling grid of item cards. ScreenTour slides it along local x. On later visits to city 0,
	/// OnEnter snaps its x back to 0.
	/// </summary>
	public GameObject gridPos;

	/// <summary>
	/// Store shortcut shown when a purchase fails for lack of coins or gems. OnStoreClick hides it
	/// again.
	/// </summary>
	public GameObject storeOkButton;

	/// <summary>
	/// Only element 0 is read anywhere. Its exteriorUpgradeItems length is the item count for every
	/// loop, so the current city's interiorUpgrade array must have at least that many entries, and
	/// entry j of one must describe entry j of the other.
	/// </summary>
	public ExteriorUpgradeDetails[]	exteriorUpgradeDetails;

	/// <summary>
	/// Shared shadow images for city 6. ToggleHighlightItem changes the alpha of slots 0 to 4, and
	/// SetShadowForExterior also swaps their sprites for updatedShadowSprite entries.
	/// </summary>
	public ExteriorShadowUI exteriorShadowUI;



	/// <summary>
	/// Stand-alone card used during onboarding. SetAndShowTutorialItem fills it from upgrade 0, and
	/// Update copies the real card 0's progress bar and timer text onto it.
	/// </summary>
	public ExteriorUpgradeItemsUI tutorialItem;

	/// <summary>
	/// Widgets of the info popup, filled by UpdateItemInfo and UpdateInfoPopUpTimerBar.
	/// </summary>
	public ExteriorUpgradeItemInfo itemInfo;
	/// <summary>
	/// Alpha levels read by index 0, 1 and 2, so at least three entries are needed. Index 0 is an
	/// unhighlighted item image and a highlighted city-6 shadow, index 1 a highlighted item or
	/// upgraded shadow, and index 2 an unhighlighted city-6 shadow.
	/// </summary>
	public float[] alphaValue;

	/// <summary>
	/// Disabled while the onboarding tour runs so the player cannot scroll against the tween, and
	/// re-enabled at the end of ScreenTour.
	/// </summary>
	public ScrollRect screenScroll;

    /// <summary>
    /// Total length of the onboarding tour in seconds. ScreenTour spends half on the outward move
    /// and half on the return.
    /// </summary>
    public float tourTime;

	//For xp bar animation
	public Transform xpBarPosition;

	/// <summary>
	/// Particle effect deactivated on OnExit and stopped and hidden when the info popup closes.
	/// </summary>
	public ParticleSystem upgradeParticleEffect;

	/// <summary>
	/// Disabled during the onboarding tour and re-enabled when ScreenTour ends.
	/// </summary>
	public Button nextButton;

	/// <summary>
	/// Index last passed to UpdateExteriorItem. SetShadowForExterior reads the upgrade at this
	/// index, but picks its switch case and target card from itemSelected. itemSelected, declared
	/// next, holds the chosen card and survives OnExit, so OnEnter can reselect it.
	/// </summary>
	int currentIndex;

	//Makes sure that the exteriorUpgradeDetails' itemInfoButtonObj is always active
    int itemSelected = -1;
    
    /// <summary>
    /// Returns the cached instance. When that is unset or refers to a destroyed Unity object, which
    /// Unity's bool conversion treats as false, it searches the scene with FindObjectOfType.
    /// </summary>
    public static ExteriorUpgradeState instance {
        get {
            if (!_instance)
                _instance = FindObjectOfType(typeof(ExteriorUpgradeState)) as ExteriorUpgradeState;
            
            return _instance;
        }
    }
	// Use this for initialization
	void Awake () {
        
        // Only the first instance to wake claims the singleton, and later ones leave it unchanged.
        if (_instance == null) {
            _instance = this;
        }

        // Starts disabled so Update, with its Escape handling and tutorial mirroring, runs only
        // between OnEnter and OnExit.
        enabled = false;

        // Registers the state id the menu system switches on. The speaker count is then recomputed
        // once when the object wakes.
        stateID = StateID.ExteriorUpgradeState;

        //Checking if all speakers are unlocked and updating the Global variable 
        //"totalSpeakersOwned" if required
        CheckForSpeakersUnlocked();
    }

    /// <summary>
    /// Entry point from the menu system. Card state is reset before sprites and values are applied,
    /// so every card reflects saved data before any selection or onboarding runs.
    /// </summary>
    public override void OnEnter() {
		SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        // Hides any native loading spinner left over from the previous screen.
        Handheld.StopActivityIndicator();
		
		// Remembers the city just shown as the latest played city.
		Global.LatestPlayedCityID = Global.cityID;
        enabled = true;
		exteriorUpgradeScreen.SetActive(true);
		exteriorUpgradePerCity.SetActive(true);
        // Hides every card's selection widgets and recomputes notify icons from the player's
        // current funds, before values are reapplied below.
        DeselectAllItems();

		// Must run before SetExteriorItemUpgradeValues, because it may replace entries of
		// itemSprite that UpdateExteriorItem then assigns to the card images.
		AssignSprites();

		CustSupport.SavePlayerLostData();
		// Applies level, sprite, costs and timer visibility to every card of the current city.
		SetExteriorItemUpgradeValues();

        // Reselects the card that was selected on the previous visit. OnBack, OnClickNextButton
        // and OnClickBackground reset itemSelected to -1, so after any of them nothing is
        // reselected here.
        if (itemSelected != -1) {
            OnClickItemSelect(itemSelected);
        }

		//Analytics
		if (backID == StateID.CitySelectionState) {

			// Analytics context for arrival from city selection. Param3.nextAction is set before
			// the event is sent so the event carries it.
			Global.invokedFromState = "CitySelectionScreen";
			Param3.nextAction="GoToExteriorUpgrades";
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.location_stat_screen_shown);
		}
		else if (backID == StateID.LevelSelectionState) {
			// Records the previous screen name for analytics, chosen from the state the menu came
			// back from.
			Global.invokedFromState = "LevelSelectionScreen";
		}
		else if (backID == StateID.UpgradeMenuState) {
			Global.invokedFromState = "KitchenUpgradeScreen";
		}
		else if (backID == StateID.CitySelectionState) {
			Global.invokedFromState = "LocationStatScreen";
		}

		// Sent on every entry, after the source-specific context above has been set.
		AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.exterior_upgrade_screen_shown);

		// First-visit onboarding only runs in city 0. In other cities nothing happens here until
		// the onboarding flag is set.
		if (!Global.isExteriorUpgradeOnBoardingDone) {
			if (Global.cityID == 0) {
				// Scrolling is locked so ScreenTour fully controls the grid position.
				screenScroll.enabled = false;

				// Marks onboarding as playing before the delayed prompt, so input handlers that
				// check onBoardingPlaying ignore taps from now on.
				if (OnBoarding.instance.onBoardingPlaying == false) {
					OnBoarding.instance.onBoardingPlaying = true;
				}
				// Shows the buy-exterior prompt after one second. ScreenTour, started below, waits
				// until onboarding stops playing before moving the grid.
				StartCoroutine(OnBoarding.instance.DisplayOnBoardingAfterDelay (InGameBoardingIDs.buyExteriorUpgrades, 1.0f));
				// Blocks back navigation until ScreenTour clears the flag.
				MenuSystem.isBackDisabled = true;
				nextButton.enabled = false;
				// Runs the tour coroutine, which restores scrolling, the Next button and back
				// navigation when done.
				StartCoroutine(ScreenTour());
			}
		}
		else {
			// After onboarding, city 0 starts with the grid at local x 0 instead of wherever the
			// tour left it.
			if (Global.cityID == 0) {
				// Only x changes, and y and z are kept from the current local position.
				gridPos.transform.localPosition = new Vector3 (0.0f, gridPos.transform.localPosition.y, gridPos.transform.localPosition.z);
			}

			//Checking for PlayerLevelUp
			if (Global.isPlayerLevelUp == true && OnBoarding.instance.onBoardingPlaying == false) {
                // Shows a pending level-up screen only when no onboarding step is playing.
                StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
			}
		}

        // Refreshes each card once more through UpdateExteriorItemForAllCities, passing the
        // current city id explicitly. That path does not call SetShadowForExterior.
        for(int j=0; j< exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; j++){
            UpdateExteriorItemForAllCities(Global.cityID,j);
        }
	}

	/// <summary>
	/// Disables Update and hides the screen. itemSelected is left as it is so OnEnter can restore
	/// the selection.
	/// </summary>
	public override void OnExit() {
        enabled = false;
        exteriorUpgradeScreen.SetActive(false);
		exteriorUpgradePerCity.SetActive(false);

		//Check for particle system that displays when item is successfully upgraded
		upgradeParticleEffect.gameObject.SetActive(false);
    }
    /// <summary>
    /// Back handling in priority order: onboarding, disabled back, level-up screens, notification
    /// popup, text popup, info popup, open card selection, and finally leaving for level selection.
    /// </summary>
    public override void OnBack() {
        // While onboarding plays, back counts as a tap to advance the tutorial and does nothing
        // else.
        if (OnBoarding.instance.onBoardingPlaying) {
            Global.isTapped = true;
            return;
        }
		// Set during the onboarding tour so back cannot leave mid-tour.
		if (MenuSystem.isBackDisabled) {
			return;
		}
		// Because && binds tighter than ||, this is (pending level-up and no onboarding) or the
		// player level-up screen is active or the new-city level-up screen is active.
		if (Global.isPlayerLevelUp == true && OnBoarding.instance.onBoardingPlaying == false || MainMenuState.instance.playerLevelUpScreen.activeSelf || MainMenuState.instance.newCityUnlockLevelUpScreen.activeSelf) {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
            // Closes the level-up screen through the MainMenuState component on the menu system
            // object.
            MenuSystem.instance.GetComponent<MainMenuState>().DisableLevelUpScreen();
		}
		else if (MainMenuState.instance.notificationPopUp.activeSelf) {
			// Closes only the notification popup and stays on this screen.
			MainMenuState.instance.DisableNotificationPopUp();
		}
		else if (MainMenuState.instance.textPopUp.activeSelf) {
			// Closes only the text popup and stays on this screen.
			MainMenuState.instance.DisableTextPopUp();
		}
        else if (infoPopUp.activeSelf) {
			// Closes the info popup, which also stops the upgrade particle effect.
			OnClickItemInfoClose ();
		}
		else {
			// Plays the tap sound once for both outcomes below.
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);

            // The selection is cleared first. If any card still shows its info button, this press
            // only deselects, so leaving the screen takes a second back press.
            itemSelected = -1;
            for (int i = 0; i < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; i++) {
                //If itemInfoButton is active for any of the exteriorUpgradeDetails, set it inactive.
                if (exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemInfoButtonObj.activeSelf) {
                    DeselectAllItems();
                    return;
                }
            }


			// No card is selected, so back leaves for the level selection screen.
			MenuSystem.instance.changeState (StateID.LevelSelectionState, false);

		}
	}

    /// <summary>
    /// Runs only while this state is enabled. Escape goes through the same OnBack path as the
    /// on-screen back button.
    /// </summary>
    void Update() {
        if (Input.GetKeyDown (KeyCode.Escape)) {
            OnBack ();
        }
        // Only card 0 is mirrored, because onboarding works with the first exterior upgrade of the
        // current city.
        if (UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [0].isUpgradeStarted) {
            // Mirroring happens only during the two delivery onboarding steps, while onboarding is
            // still playing.
            if (OnBoarding.instance.currentBoardingID==InGameBoardingIDs.waitForExteriorItemDelivery || OnBoarding.instance.currentBoardingID==InGameBoardingIDs.instantExteriorItemDelivery) {
                if (OnBoarding.instance.onBoardingPlaying) {
                    // Copies the fill from the real card, whose progress bar is driven elsewhere.
                    tutorialItem.timeProgressBar.fillAmount = exteriorUpgradeDetails [0].exteriorUpgradeItems [0].timeProgressBar.fillAmount;
                    // Copies the timer text from the same card so the tutorial card counts down in
                    // step.
                    tutorialItem.installTimer.text = exteriorUpgradeDetails [0].exteriorUpgradeItems [0].installTimer.text;
                }
            }
				
		}
    }

	/// <summary>
	/// Guided scroll across the item grid for first-time players. It starts only after the delayed
	/// onboarding prompt has been dismissed.
	/// </summary>
	IEnumerator ScreenTour() {
		// Waits until onboarding stops playing, which dismissing the buy-exterior prompt allows.
		yield return new WaitUntil(() => OnBoarding.instance.onBoardingPlaying == false);

		// Disables every item button so no card can be selected while the grid moves.
		for (int j = 0; j < exteriorUpgradeDetails [0].exteriorUpgradeItems.Length; j++) {
			exteriorUpgradeDetails [0].exteriorUpgradeItems [j].itemImage.GetComponent<Button> ().enabled = false;
		}
		// Set again in case it was cleared while waiting for the prompt.
		MenuSystem.isBackDisabled = true;
        // Slides the grid to local x -400 over half of tourTime, after a one-second tween delay.
        iTween.MoveTo(gridPos, iTween.Hash("x", -400, "time", tourTime / 2.0f, "islocal", true, "delay", 1));
		// The two waits add up to tourTime. For example, with tourTime 4 each wait is 2 seconds.
		yield return new WaitForSeconds (tourTime / 2.0f);
        // Returns the grid to local x -165.2 over the second half of tourTime.
        iTween.MoveTo(gridPos, iTween.Hash("x", -165.2f, "time", tourTime / 2.0f, "islocal", true));
		yield return new WaitForSeconds (tourTime / 2.0f);

		// Re-enables every item button once the tour ends.
		for (int j = 0; j < exteriorUpgradeDetails [0].exteriorUpgradeItems.Length; j++) {
			exteriorUpgradeDetails [0].exteriorUpgradeItems [j].itemImage.GetComponent<Button> ().enabled = true;
		}
		// Restores scrolling, which OnEnter disabled for the tour.
		screenScroll.enabled = true;
				
		// Allows back navigation again and re-enables Next.
		MenuSystem.isBackDisabled = false;		
		nextButton.enabled = true;
		// Hides card 0's notify icon before the next prompt points at that card.
		exteriorUpgradeDetails [0].exteriorUpgradeItems [0].notifyIcon.SetActive (false);

		// Next onboarding step: asks the player to select an exterior item.
		OnBoarding.instance.DisplayInGameOnBoarding (InGameBoardingIDs.selectAnExteriorItem);
	}



    // Function called from OnClickBuyItem() during onboarding to set the values of the upgrade prompting the player.
    public void SetAndShowTutorialItem() {

        //Set values for the First Exterior Upgrade item 
        InteriorUpgrade instance = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[0];
        // Forces the selection to card 0 so OnClickBuyItem and OnClickInstantInstall act on the
        // tutorial item. Costs are read at index 1, the costs of the first upgrade level.
        itemSelected = 0;
		tutorialItem.name = instance.name;

		// Localization.Get turns the upgrade's name key into display text.
		tutorialItem.nameText.text = Localization.Get (instance.name);

        //If the upgrade is not started
        if (instance.isUpgradeStarted == false) {

            // pos2 is chosen by the coin branch and applied to the gold label, and pos1 by the
            // gold branch and applied to the coin label. For example, a nonzero coin cost and zero
            // gold cost puts the coin label at x -17 and the hidden gold label at x 42.
            Vector2 pos1 = new Vector2(0.0f, 0.0f);
            Vector2 pos2 = new Vector2(0.0f, 0.0f);

            // A nonzero coin cost shows the coin label and hides the free text.
            if (instance.upgradeCostCoins[1] != 0)
            {
                tutorialItem.coinForUpgrade.gameObject.SetActive(true);
                tutorialItem.coinForUpgrade.text = instance.upgradeCostCoins[1].ToString();
                tutorialItem.freeTextObj.SetActive(false);
                pos2 = new Vector2(42.0f, 0.0f);
            }
            else
            {
                // A zero coin cost hides the coin label.
                tutorialItem.coinForUpgrade.gameObject.SetActive(false);
                pos2 = new Vector2(-17.0f, 0.0f);

            }
            // A nonzero gold cost shows the gold label and hides the free text.
            if (instance.upgradeCostGolds[1] != 0)
            {
                tutorialItem.goldForUpgrade.gameObject.SetActive(true);
                tutorialItem.goldForUpgrade.text = instance.upgradeCostGolds[1].ToString();
                tutorialItem.freeTextObj.SetActive(false);

                pos1 = new Vector2(-12.7f, 0.0f);
            }
            else
            {
                // A zero gold cost hides the gold label.
                tutorialItem.goldForUpgrade.gameObject.SetActive(false);
                pos1 = new Vector2(-17.0f, 0.0f);
            }
            // When both costs are zero, the free text replaces both labels. This check comes after
            // the two branches so it wins over them.
            if (instance.upgradeCostCoins[1] == 0 && instance.upgradeCostGolds[1] == 0)
            {
                tutorialItem.freeTextObj.SetActive(true);
                tutorialItem.coinForUpgrade.gameObject.SetActive(false);
                tutorialItem.goldForUpgrade.gameObject.SetActive(false);
            }
            // The label positions are applied only after both costs have been checked.
            tutorialItem.coinForUpgrade.transform.localPosition = pos1;
            tutorialItem.goldForUpgrade.transform.localPosition = pos2;



            // The upgrade has not started, so the card offers only the buy button.
            tutorialItem.upgradeButtonObj.SetActive(true);
            tutorialItem.timerObject.SetActive(false);

			tutorialItem.instantInstallButtonObj.SetActive(false);

			// Moves onboarding from the select step to the purchase step.
			OnBoarding.instance.HideInGameOnBoarding (InGameBoardingIDs.selectAnExteriorItem);
			OnBoarding.instance.DisplayInGameOnBoarding (InGameBoardingIDs.purchaseExteriorItem);
        }
        else { //If it in progress 
			// The upgrade is already running, so onboarding moves to the waiting step. The
			// exterior onboarding is marked done here, and OnEnter checks that flag on later
			// visits.
			OnBoarding.instance.DisplayInGameOnBoarding (InGameBoardingIDs.waitForExteriorItemDelivery);
            Global.isExteriorUpgradeOnBoardingDone = true;

            // A running upgrade shows its timer and the instant install button instead of the buy
            // button.
            tutorialItem.upgradeButtonObj.SetActive(false);
            tutorialItem.timerObject.SetActive(true);

            // Instant install price for the first upgrade level, matching the index 1 costs used
            // above.
            tutorialItem.instantInstallCost.text = instance.speedUpCostGems[1].ToString();
            tutorialItem.instantInstallButtonObj.SetActive(true);
        }
    }

    // Called OnEnter(), Sets all the values for the Exterior Upgrade items.
    void SetExteriorItemUpgradeValues() {
        // Item count comes from the card array, so every card index must also exist in the city's
        // upgrade array.
        for (int i = 0; i < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; i++) {
            UpdateExteriorItem(i);
        }
    }

    // Function used to update values of the Exterior Upgrade ites. Since we are using a static
    // list for displaying items in the game and not a dynamic one, we need to set values
    // explicitly for all the items.
   public void UpdateExteriorItem(int i) {
        // Records the index for SetShadowForExterior, which the call below reads.
        currentIndex = i;

        // Fetch instance corresponding to i
        InteriorUpgrade instance = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i];

        //Uupgrade Index for the selected item
        int upgradeIndex = instance.upgradeLevel;
		// The card's GameObject takes the upgrade's name.
		exteriorUpgradeDetails [0].exteriorUpgradeItems [i].name = instance.name;

		// Only cities 6 and 7 have shadow art tied to upgrade level. SetShadowForExterior acts on
		// itemSelected, and an itemSelected of -1 matches no case.
		if (Global.cityID == 6 || Global.cityID == 7) {
			SetShadowForExterior ();
		}

		// Shows the localized name on the card.
		exteriorUpgradeDetails [0].exteriorUpgradeItems [i].nameText.text = Localization.Get (instance.name);

        // If upgrade has be done at least once
        for (int j = 0; j < upgradeIndex; j++) {
				// Turns on one indicator per level gained, so upgradeLevelIndicator needs at least
				// upgradeLevel entries. Indicators are only switched on here, never off.
				exteriorUpgradeDetails [0].exteriorUpgradeItems [i].upgradeLevelIndicator [j].SetActive (true);
        }

        // Setting item image for specific upgrade Index value
        if (upgradeIndex > 0) {
			// Any upgraded item is drawn at full alpha, while a level-0 item keeps the alpha set
			// by ToggleHighlightItem.
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].itemImage.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
        }
        // itemSprite is indexed by current level, and costs by the next level, so the cost arrays
        // need maxUpgradeLevel + 1 entries. For example, level 1 of max 3 shows itemSprite[1] and
        // costs at index 2.
        if (upgradeIndex < instance.maxUpgradeLevel) {
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].itemImage.sprite = 
					exteriorUpgradeDetails [0].exteriorUpgradeItems [i].itemSprite [upgradeIndex];

			// Coin, gold and gem texts come from the same next-level index.
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].coinForUpgrade.text = instance.upgradeCostCoins [upgradeIndex + 1].ToString ();
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].goldForUpgrade.text = instance.upgradeCostGolds [upgradeIndex + 1].ToString ();
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].instantInstallCost.text = instance.speedUpCostGems [upgradeIndex + 1].ToString ();

        } else {
			// A maxed item shows its final sprite, and its cost texts are left unchanged.
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].itemImage.sprite = 
					exteriorUpgradeDetails [0].exteriorUpgradeItems [i].itemSprite [instance.maxUpgradeLevel];
        }



        // A running upgrade swaps the buy button for the timer. The instant install button is left
        // for ShowSelectedItem to show.
        if (instance.isUpgradeStarted) {
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].upgradeButtonObj.SetActive (false);
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].timerObject.SetActive (true);
        } else {
			// When idle, both the timer and the instant install button are hidden.
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].timerObject.SetActive (false);
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].instantInstallButtonObj.SetActive (false);
        }
		// Refreshing a card during the instant-delivery step ends that onboarding step and stops
		// onboarding from playing.
		if (OnBoarding.instance.onBoardingPlaying == true && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.instantExteriorItemDelivery) {
			OnBoarding.instance.HideInGameOnBoarding (InGameBoardingIDs.instantExteriorItemDelivery);
			OnBoarding.instance.onBoardingPlaying = false;
		}
    }

	/// <summary>
	/// Adjusts level-dependent shadows for cities 6 and 7, keyed by the selected card. Data comes
	/// from the upgrade at currentIndex, set by the last UpdateExteriorItem call.
	/// </summary>
	public void SetShadowForExterior(){
		// Writes the selected index to the Unity console.
		Debug.Log ("item selected"+itemSelected);
		// Fetch instance corresponding to currentIndex
		InteriorUpgrade instance = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[currentIndex];
		// In city 6, cards 0 to 3, 8 and 12 change their own shadowImage alpha. Cards 4, 5, 6, 10
		// and 11 swap shared exteriorShadowUI sprites. Cards 0, 7, 9 and 13 also skip upgrades
		// whose id is one of the other three of 0, 7, 9 and 13.
		if (Global.cityID == 6) {
			switch (itemSelected) {
			case 0:
                // Skipped when the read upgrade's id is 13, 9 or 7.
                if(instance.id!=13 && instance.id!=9 && instance.id!=7)
                {
                    // Level 1 uses alphaValue[1], and levels 2 and 3 use a fixed 0.6 alpha. Other
                    // levels leave the shadow untouched.
                    if (instance.upgradeLevel == 1)
                    {
                        exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                    }
                    else if (instance.upgradeLevel == 2 || instance.upgradeLevel == 3)
                    {
                        exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
                    }
                }
				break;
			case 1:
                // Same level rule as card 0, without the id filter.
                if (instance.upgradeLevel == 1)
                {
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
                else if (instance.upgradeLevel == 2 || instance.upgradeLevel == 3)
                {
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
                }
				break;
			case 2:
                if (instance.upgradeLevel == 1)
                {
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
                else if (instance.upgradeLevel == 2 || instance.upgradeLevel == 3)
                {
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
                }
				break;
			case 3:
                if (instance.upgradeLevel == 1)
                {
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
                else if (instance.upgradeLevel == 2 || instance.upgradeLevel == 3)
                {
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
                }
				break;
			case 4:
                // Card 4 drives shared shadow slot 0, which gets updatedShadowSprite[0] at level 2
                // only.
                if (instance.upgradeLevel == 2)
                {
                    exteriorShadowUI.shadowImage[0].sprite = exteriorShadowUI.updatedShadowSprite[0];
                    exteriorShadowUI.shadowImage[0].color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
                    
                
				break;
			case 5:
                // Card 5 drives shared slot 1: updatedShadowSprite[0] at level 2 and [1] at level
                // 3.
                if (instance.upgradeLevel == 2)
                {
                    exteriorShadowUI.shadowImage[1].sprite = exteriorShadowUI.updatedShadowSprite[0];
                    exteriorShadowUI.shadowImage[1].color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
                else if (instance.upgradeLevel == 3)
                {
                    exteriorShadowUI.shadowImage[1].sprite = exteriorShadowUI.updatedShadowSprite[1];
                    exteriorShadowUI.shadowImage[1].color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
				break;
			case 6:
                // Card 6 drives shared slot 2, which gets updatedShadowSprite[0] at level 2 only.
                if (instance.upgradeLevel == 2)
                {
                    exteriorShadowUI.shadowImage[2].sprite = exteriorShadowUI.updatedShadowSprite[0];
                    exteriorShadowUI.shadowImage[2].color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
				break;
			case 7:
                // Skipped when the read upgrade's id is 13, 9 or 0. Otherwise the same level rule
                // as card 0 applies.
                if (instance.id!=13 && instance.id != 9 && instance.id != 0){
                    if (instance.upgradeLevel == 1) {
                        exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                    } else if (instance.upgradeLevel == 2 || instance.upgradeLevel == 3) {
                        exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
                    }
                    
                } 
                
				break;
			case 8:
                if (instance.upgradeLevel == 1)
                {
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
                else if (instance.upgradeLevel == 2 || instance.upgradeLevel == 3)
                {
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
                }
				break;
			case 9:
                    // Skipped when the read upgrade's id is 13, 0 or 7.
                    if (instance.id!=13 && instance.id != 0 && instance.id != 7){
                    if (instance.upgradeLevel == 1) {
                        exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                    } else if (instance.upgradeLevel == 2 || instance.upgradeLevel == 3) {
                        exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
                    }
                        
                } 
				break;
			case 10:
                // Card 10 drives shared slot 3: updatedShadowSprite[2] at levels 1 and 2, and [3]
                // at level 3.
                if (instance.upgradeLevel == 2 || instance.upgradeLevel == 1)
                {
                    exteriorShadowUI.shadowImage[3].sprite = exteriorShadowUI.updatedShadowSprite[2];
                    exteriorShadowUI.shadowImage[3].color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
                else if (instance.upgradeLevel == 3)
                {
                    exteriorShadowUI.shadowImage[3].sprite = exteriorShadowUI.updatedShadowSprite[3];
                    exteriorShadowUI.shadowImage[3].color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
				break;
			case 11:
                // Card 11 drives shared slot 4, which gets updatedShadowSprite[4] at level 2 only.
                if (instance.upgradeLevel == 2)
                {
                    exteriorShadowUI.shadowImage[4].sprite = exteriorShadowUI.updatedShadowSprite[4];
                    exteriorShadowUI.shadowImage[4].color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
				break;
			case 12:
                if (instance.upgradeLevel == 1)
                {
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }
                else if (instance.upgradeLevel == 2 || instance.upgradeLevel == 3)
                {
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
                }
				break;
			case 13:
                // Skipped when the read upgrade's id is 0, 9 or 7.
                if (instance.id!=0 && instance.id != 9 && instance.id != 7) {
                    if (instance.upgradeLevel == 1) {
                        exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                    } else if (instance.upgradeLevel == 2 || instance.upgradeLevel == 3) {
                        exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, 0.6f);
                    }
                } 
				break;
			}

		}
		else if (Global.cityID == 7) {
			// City 7 has a single shadow-bearing card, index 9.
			switch (itemSelected) {
			case 9:
                // Applies only when the read upgrade's id is 9 and its level is non-negative. The
                // card's updatedShadowImage must have an entry for every level it can reach.
                if (instance.id == 9 && instance.upgradeLevel > -1) {
                    // Writes the new shadow level to the Unity console.
                    Debug.Log("Shadow Change" + instance.upgradeLevel);
					exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].shadowImage.sprite = 
                        exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].updatedShadowImage [instance.upgradeLevel];
                    // The swapped shadow is shown at alphaValue[1].
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].shadowImage.color = new Color(1.0f, 1.0f, 1.0f, alphaValue[1]);
                }

				break;
			}

		}

	}


    // This method is called whenever we click on any Exterior Upgrade item.
   public void OnClickItemSelect(int itemIndex) {

        // A pending level-up blocks selection and plays the disabled-tap sound.
        if (Global.isPlayerLevelUp == true) {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
        // While onboarding plays, taps on cards are ignored.
        if (OnBoarding.instance.onBoardingPlaying == true) {
            return;
        }

        // Sets the index first, then clears all cards, then redraws the chosen one. Deselecting
        // after ShowSelectedItem would hide the new selection.
        itemSelected = itemIndex;
        DeselectAllItems(); 
        // Highlights the selected item with it's name, store info and upgrade install buttons.
        ShowSelectedItem();
    }

    //This function highlights the selected item with it's name, store info and upgrade install buttons.
    public void ShowSelectedItem() {
        // Nothing to show when no card is selected.
        if (itemSelected == -1) return;

        // Reads the upgrade that matches the selected card index.
        InteriorUpgrade instance = UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemSelected];
       

        //Uupgrade Index for the selected item
        int upgradeIndex = instance.upgradeLevel;

        /* Make highlighting the selected Exterior Upgrade item easier (for user),
         * by displaying the item's name in text.
         * can be substituted for - Sprite of the item.
         */
		exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].nameText.gameObject.SetActive (true);
        // Selecting a card clears its notify icon. Only level-0 items get the highlight alpha
        // next, because upgraded items are already drawn opaque.
        exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].notifyIcon.SetActive (false);

        //Highlighting the Sprite of the selected Exterior Upgrade item.
        if(upgradeIndex < 1) ToggleHighlightItem(itemSelected, true);
        
        //Initialise Vector2 object for setting (x, y) of the selected Exterior Upgrade's itemInfoButtonObj.
        Vector2 setElementPos = new Vector2(0.0f, 0.0f);
        
        // Below max level, the card shows next-level costs and either a buy button or a running
        // timer.
        if (upgradeIndex < instance.maxUpgradeLevel) {
			//Allow user to upgrade item (hide Max Upgrade available text)
			exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].upgradeMaxedOut.SetActive (false);

			//Start showing the cost for the upgrade to occur
			Vector2 coinPos;
			// Each cost's branch decides the other label's position: coinPos is applied to the
			// gold label and goldPos to the coin label.
			Vector2 goldPos;

			// For example, with both costs nonzero the coin label sits at x -12.7 and the gold
			// label at x 42. If the coin cost is zero, the gold label moves to x 17.
			if (instance.upgradeCostCoins [upgradeIndex + 1] != 0) {
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].freeTextObj.gameObject.SetActive (false);
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].coinForUpgrade.gameObject.SetActive (true);

				coinPos = new Vector2 (42.0f, 0.0f);
			} else {
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].coinForUpgrade.gameObject.SetActive (false);
				coinPos = new Vector2 (17.0f, 0.0f);
			}
			if (instance.upgradeCostGolds [upgradeIndex + 1] != 0) {
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].freeTextObj.gameObject.SetActive (false);
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].goldForUpgrade.gameObject.SetActive (true);

				goldPos = new Vector2 (-12.7f, 0.0f);
			} else {
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].goldForUpgrade.gameObject.SetActive (false);
				goldPos = new Vector2 (17.0f, 0.0f);
			}
			// A zero price in both currencies replaces both labels with the free text.
			if (instance.upgradeCostCoins [upgradeIndex + 1] == 0 && instance.upgradeCostGolds [upgradeIndex + 1] == 0) {
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].coinForUpgrade.gameObject.SetActive (false);
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].goldForUpgrade.gameObject.SetActive (false);
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].freeTextObj.gameObject.SetActive (true);
			}

			// Positions are applied only after all three visibility checks have run.
			exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].coinForUpgrade.transform.localPosition=goldPos;
			exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].goldForUpgrade.transform.localPosition=coinPos;

			// A running upgrade offers its timer and instant install, and an idle one offers the
			// buy button.
			if (instance.isUpgradeStarted) {
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].upgradeButtonObj.SetActive (false);
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].timerObject.SetActive (true);
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].instantInstallButtonObj.SetActive (true);

			} else {
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].upgradeButtonObj.SetActive (true);
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].timerObject.SetActive (false);
				exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].instantInstallButtonObj.SetActive (false);


			}

			// The info button sits at x 88.7 beside the buy controls. A maxed item centres it at x
			// 0, with the same y of -27.
			setElementPos = new Vector2 (88.7f, -27.0f);
        } else {
            // If Exterior Upgrade item is maxed out.
			exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].upgradeMaxedOut.SetActive (true);
			// A maxed item hides the buy button along with the timer and instant install below.
			exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].upgradeButtonObj.SetActive (false);

			exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].timerObject.SetActive (false);
			exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].instantInstallButtonObj.SetActive (false);
            
            // No buy controls are shown, so the info button is centred.
            setElementPos = new Vector2 (0.0f, -27.0f);
        }
		// The info button is shown last, and OnBack treats its visibility as the sign that a card
		// is selected.
		exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].itemInfoButtonObj.SetActive (true);
		exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].itemInfoButtonObj.transform.localPosition = setElementPos;
    }

    // This method is called whenver user clicks outside the image button, showing all the upgrades possible.
   public void DeselectAllItems() {
        
        // Fetch instance corresponding to i
        for (int i = 0; i < exteriorUpgradeDetails[0].exteriorUpgradeItems.Length; i++) {

            // Level-0 items go back to the dimmed look, and city-6 shadows are reset with them.
            // Upgraded items stay opaque with the notify icon hidden.
            if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel < 1) {
                // Hiding all SFX from the Sprite.
                ToggleHighlightItem(i, false);
            } else {
				exteriorUpgradeDetails [0].exteriorUpgradeItems [i].itemImage.color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
				exteriorUpgradeDetails [0].exteriorUpgradeItems [i].notifyIcon.SetActive (false);
            }	
			// Hides every selection-only widget on the card, whatever its state.
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].nameText.gameObject.SetActive (false);
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].itemInfoButtonObj.SetActive (false);
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].upgradeMaxedOut.SetActive (false);
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].upgradeButtonObj.SetActive (false);
			exteriorUpgradeDetails [0].exteriorUpgradeItems [i].instantInstallButtonObj.SetActive (false);

            // Upgrade Index
            int upgradeIndex = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeLevel;
            int maxUpgradeLevel = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].maxUpgradeLevel;

            // Running upgrades never show the notify icon, only their timer.
            if (UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].isUpgradeStarted) {
				exteriorUpgradeDetails [0].exteriorUpgradeItems [i].notifyIcon.SetActive (false);

				exteriorUpgradeDetails [0].exteriorUpgradeItems [i].timerObject.SetActive (true);
            } else {
				exteriorUpgradeDetails [0].exteriorUpgradeItems [i].timerObject.SetActive (false);
                // The notify icon marks idle, non-maxed items the player can afford now. For
                // example, TC 500 and TG 0 against costs of 400 coins and 0 gold turns it on.
                if (upgradeIndex < (maxUpgradeLevel)) {
                    int currentCash = GameManager.TC;
                    int currentGems = GameManager.TG;
                    int upgradeCostCash = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeCostCoins[upgradeIndex + 1];
                    int upgradeCostGems = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[i].upgradeCostGolds[upgradeIndex + 1];
                    if (currentCash >=  upgradeCostCash && currentGems >= upgradeCostGems){
						exteriorUpgradeDetails [0].exteriorUpgradeItems [i].notifyIcon.SetActive (true);
                    } else {
						exteriorUpgradeDetails [0].exteriorUpgradeItems [i].notifyIcon.SetActive (false);
                    }

                }
            }
           

            // Also closes the info popup. This sits inside the per-item loop, so it runs once per
            // card.
            if (infoPopUp.activeSelf) {
                infoPopUp.SetActive(false);
            }

            // Setting all the upgrade hexagon sprites to old state
            for (int j = 0; j < itemInfo.upgradeLevelIndicator.Length; j++) {
                itemInfo.upgradeLevelIndicator[j].SetActive(false);
            }
        } 
    }

    /// <summary>
    /// Sets a card's dim or highlight alpha. In city 6 it also fades the shared shadow tied to the
    /// upgrade id: id 4 to slot 0, 5 to 1, 6 to 2, 10 to 3 and 11 to 4.
    /// </summary>
    private void ToggleHighlightItem(int itemIndex, bool isHighlight) {
        // Highlighting gives the item alphaValue[1] and its city-6 shadow alphaValue[0].
        if (isHighlight) {
			exteriorUpgradeDetails [0].exteriorUpgradeItems [itemIndex].itemImage.color = 
					new Color (1.0f, 1.0f, 1.0f, alphaValue [1]);
			// Only city 6 links items to shared shadows.
			if (Global.cityID == 6) {
				InteriorUpgrade instance = UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemIndex];
				if (instance.id == 6) {
					exteriorShadowUI.shadowImage [2].color = 
							new Color (1.0f, 1.0f, 1.0f, alphaValue [0]);
				} else if (instance.id == 4) {
					exteriorShadowUI.shadowImage [0].color = 
							new Color (1.0f, 1.0f, 1.0f, alphaValue [0]);
				} else if (instance.id == 5) {
					exteriorShadowUI.shadowImage [1].color = 
							new Color (1.0f, 1.0f, 1.0f, alphaValue [0]);
				} else if (instance.id == 10) {
					exteriorShadowUI.shadowImage [3].color = 
							new Color (1.0f, 1.0f, 1.0f, alphaValue [0]);
				} else if (instance.id == 11) {
					exteriorShadowUI.shadowImage [4].color = 
							new Color (1.0f, 1.0f, 1.0f, alphaValue [0]);
				}



			} 
        } else { // Force to hide all.
			// Un-highlighting gives the item alphaValue[0] and its city-6 shadow alphaValue[2].
			exteriorUpgradeDetails [0].exteriorUpgradeItems [itemIndex].itemImage.color = 
					new Color (1.0f, 1.0f, 1.0f, alphaValue [0]);
			if (Global.cityID == 6) {
				InteriorUpgrade instance = UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemIndex];
				if (instance.id == 6) {
					exteriorShadowUI.shadowImage [2].color = 
							new Color (1.0f, 1.0f, 1.0f, alphaValue [2]);
				} else if (instance.id == 4) {
					exteriorShadowUI.shadowImage [0].color = 
							new Color (1.0f, 1.0f, 1.0f, alphaValue [2]);
				} else if (instance.id == 5) {
					exteriorShadowUI.shadowImage [1].color = 
							new Color (1.0f, 1.0f, 1.0f, alphaValue [2]);
				} else if (instance.id == 10) {
					exteriorShadowUI.shadowImage [3].color = 
							new Color (1.0f, 1.0f, 1.0f, alphaValue [2]);
				} else if (instance.id == 11) {
					exteriorShadowUI.shadowImage [4].color = 
							new Color (1.0f, 1.0f, 1.0f, alphaValue [2]);
				}

			}
        }
    }

    // FUnction used to Update the progress time bar - ItemInfo
    public void UpdateInfoPopUpTimerBar() {
        //If the selected Exterior Upgrade has started, update the Info progress bar.
        if (itemSelected != -1 && UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected].isUpgradeStarted) {
            // Copies the fill of the selected card's bar rather than computing its own, so it
            // shows whatever the card bar currently holds.
            itemInfo.timeProgress.fillAmount = exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].timeProgressBar.fillAmount;
            itemInfo.installTimer.text = exteriorUpgradeDetails[0].exteriorUpgradeItems[itemSelected].installTimer.text;
        }
    }

	/// <summary>
	/// Opens the info popup for the selected card. Level-up and onboarding block it the same way
	/// they block selection.
	/// </summary>
	public void OnClickInfoButton(){
		if (Global.isPlayerLevelUp == true) {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
        if (OnBoarding.instance.onBoardingPlaying == true) {
            return;
        }
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

        infoPopUp.SetActive(true);
		// The content grows from zero scale to its set scale over 0.25 seconds with a spring ease.
		iTween.ScaleFrom (infoContent, iTween.Hash ("scale", Vector3.zero, "time", 0.25, "easeType", "spring"));
        UpdateItemInfo();
    }

    //Function called to update the item Info that pops up for each upgrade.
    public void UpdateItemInfo() {
        // Nothing to fill when no card is selected.
        if (itemSelected == -1) return;

        //Calculate the stat Growth for the selected Exterior item
        UpgradeManager.CalculateNextUpgradeValue(itemSelected);

        // Reads the upgrade after CalculateNextUpgradeValue has run. The progress values used
        // below come from UpgradeManager statics filled by that call.
        InteriorUpgrade instance = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[itemSelected];
        int upgradeIndex = instance.upgradeLevel;
		itemInfo.itemName.text = Localization.Get (instance.name);

       	//Current Extra Customer, Current Wait Time, Current Tip Amount, Current Tip Time
        itemInfo.extraCustomerBar[0].fillAmount = UpgradeManager.currentExtraCustomerProgress;
        // Index 0 of each bar pair shows current stats, and index 1 shows stats after the next
        // upgrade.
        itemInfo.extraWaitTimeBar[0].fillAmount = UpgradeManager.currentWaitTimeProgress;
        itemInfo.extraTipAmountBar[0].fillAmount = UpgradeManager.currentTipAmountProgress;
        itemInfo.extraTipTimeBar[0].fillAmount = UpgradeManager.currentTipTimeProgress;

        // The popup previews the next level's sprite, one ahead of the card.
        if (upgradeIndex < instance.maxUpgradeLevel) {
            //Item Sprite.
            itemInfo.itemImageInPopUp.sprite = 
					exteriorUpgradeDetails [0].exteriorUpgradeItems[itemSelected].itemSprite[upgradeIndex + 1];

            // The maxed-out label is hidden while the item can still be upgraded.
            itemInfo.upgradeMaxedOut.SetActive(false);

            // A running upgrade shows the gem price and timer bar, and an idle one shows the buy
            // button.
            if (instance.isUpgradeStarted) {
                itemInfo.instantInstallCostInPopUp.text = instance.speedUpCostGems[upgradeIndex + 1].ToString();
                itemInfo.upgradeButtonObj.SetActive(false);
                itemInfo.timeBarObj.SetActive(true);
            }
            // Setting the timer value according to booleen set from instance. 
            else {
                itemInfo.upgradeButtonObj.SetActive(true);
                itemInfo.timeBarObj.SetActive(false);
            }

            //Setting Upgrade prices.
            itemInfo.xpTextInPopUp.text = instance.xpRewarded[upgradeIndex + 1].ToString();

            // Again crossed: position2 comes from the coin cost and is applied to the gold label,
            // and position1 from the gold cost and is applied to the coin label.
            Vector2 position1;
            Vector2 position2;
            
            // For example, with a nonzero coin cost and zero gold cost, the coin label moves to x
            // 20 and the gold label to x 48.7 while hidden.
            if (instance.upgradeCostCoins[upgradeIndex + 1] != 0) {
                itemInfo.coinCostInPopUp.text = instance.upgradeCostCoins[upgradeIndex + 1].ToString();
                itemInfo.coinCostInPopUp.gameObject.SetActive(true);

				position2 = new Vector2 (48.7f, 0f);
			} else {
				itemInfo.coinCostInPopUp.gameObject.SetActive (false);
				position2 = new Vector2 (20.0f, 0.0f);
			}
			if (instance.upgradeCostGolds [upgradeIndex + 1] != 0) {
				itemInfo.goldCostInPopUp.text = instance.upgradeCostGolds [upgradeIndex + 1].ToString ();
				itemInfo.goldCostInPopUp.gameObject.SetActive (true);

				position1 = new Vector2 (-14.0f, 0.0f);
			}
			else {
				itemInfo.goldCostInPopUp.gameObject.SetActive (false);
				position1 = new Vector2 (20.0f, 0.0f);
			}

			// Positions are applied after both costs have been checked.
			itemInfo.coinCostInPopUp.transform.localPosition = position1;
			itemInfo.goldCostInPopUp.transform.localPosition = position2;

            if (instance.upgradeCostGolds[upgradeIndex + 1] == 0) {
                itemInfo.goldCostInPopUp.gameObject.SetActive(false);
            } else {
				itemInfo.goldCostInPopUp.gameObject.SetActive(true);
            }
            //Extra Customer, Extra Wait Time, Extra Tip amount, Extra Tip Time
            for (int i = 0; i < 2; i++) {
                // Re-shows the next-level bars, which the maxed branch may have hidden on an
                // earlier item.
                if (!itemInfo.extraCustomerBar[i].gameObject.activeSelf) {
                    itemInfo.extraCustomerBar[i].gameObject.SetActive(true);
                }
                if (!itemInfo.extraWaitTimeBar[i].gameObject.activeSelf) {
                    itemInfo.extraWaitTimeBar[i].gameObject.SetActive(true);
                }
                if (!itemInfo.extraTipAmountBar[i].gameObject.activeSelf) {
                    itemInfo.extraTipAmountBar[i].gameObject.SetActive(true);
                }
                if (!itemInfo.extraTipTimeBar[i].gameObject.activeSelf) {
                    itemInfo.extraTipTimeBar[i].gameObject.SetActive(true);
                }
            }
            // Next-level values prepared by CalculateNextUpgradeValue.
            itemInfo.extraCustomerBar[1].fillAmount = UpgradeManager.nextExtraCustomerProgress;
            itemInfo.extraWaitTimeBar[1].fillAmount = UpgradeManager.nextWaitTimeProgress;
            itemInfo.extraTipAmountBar[1].fillAmount = UpgradeManager.nextTipAmountProgress;
            itemInfo.extraTipTimeBar[1].fillAmount = UpgradeManager.nextTipTimeProgress;

        } else {
            //Setting values if Exterior Upgrade item is maxed out.
            itemInfo.itemImageInPopUp.sprite = 
					exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].itemSprite [instance.maxUpgradeLevel];
            // At max level only the current-stat bars remain, and no buy controls are shown.
            itemInfo.upgradeMaxedOut.SetActive(true);

            itemInfo.upgradeButtonObj.SetActive(false);
            itemInfo.timeBarObj.SetActive(false);

            //Extra Customer, Extra Wait Time, Extra Tip amount, Extra Tip Time
            itemInfo.extraCustomerBar[1].gameObject.SetActive(false);
            // Hides the remaining next-level bars, as for the extra customer bar above.
            itemInfo.extraWaitTimeBar[1].gameObject.SetActive(false);
            itemInfo.extraTipAmountBar[1].gameObject.SetActive(false);
            itemInfo.extraTipTimeBar[1].gameObject.SetActive(false);
        }

        // Updating upgrade Index Indicator
        for (int i = 0; i < itemInfo.upgradeLevelIndicator.Length; i++) {
            // One indicator per level gained. For example, level 2 lights indicators 0 and 1 and
            // clears the rest.
            if (i < upgradeIndex) {
                itemInfo.upgradeLevelIndicator[i].SetActive(true);
            } else {
                itemInfo.upgradeLevelIndicator[i].SetActive(false);
            }
        }
    }

    //Closes Item Info  upon extra clicking
    public void OnClickItemInfoClose() {
		// A pending level-up blocks closing as well.
		if (Global.isPlayerLevelUp == true) {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
		// Stops the purchase particle effect together with the popup.
		upgradeParticleEffect.gameObject.SetActive (false);
		upgradeParticleEffect.Stop ();
		SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP);
        infoPopUp.SetActive(false);
    }
    
    // Function used to purchase the item and setup upgrade timer.
    public void OnClickBuyItem() {
		//itemInfoButtonObj, upgrade Button is clicked
        if (itemSelected == -1) {
			// With no selection, buying only plays the disabled-tap sound.
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }
			
        // Purchases run outside onboarding, or during onboarding only at the purchase step.
        if ((OnBoarding.instance.currentBoardingID == InGameBoardingIDs.purchaseExteriorItem && OnBoarding.instance.onBoardingPlaying) || (OnBoarding.instance.onBoardingPlaying == false)) {
			
			
			//Extracting the information.
			InteriorUpgrade instance = UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemSelected];
			// Costs are read at the next level's index, so a maxed item would index past the end
			// of the cost arrays.
			int upgradeIndex = instance.upgradeLevel; //Obtaining current level
			int upgradeCostCoins = instance.upgradeCostCoins [upgradeIndex + 1];
			int upgradeCostGolds = instance.upgradeCostGolds [upgradeIndex + 1];



			//If total cash is less than the total expected cash to upgrade
			if (GameManager.TC < upgradeCostCoins) {
				// Coins are checked before gems, so a player short of both sees only the coin
				// message.
				MainMenuState.instance.DisplayTextPopUp (true, Localization.Get ("notEnoughCoins"), true, 0);
				storeOkButton.SetActive (true);

				// storeID tells OnStoreClick which store page to open: 0 after a coin shortage, 1
				// after a gem shortage.
				CitySelectionState.instance.storeID = 0;
				SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
				Global.upgradeName = instance.name;
				Global.itemCurrentUpgradeLevel = instance.upgradeLevel;
				// Analytics for the failed attempt use the name and the unchanged level.
				Param4.nextAction = "UpgradeAttemptedFailed_NoFunds";
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.exterior_upgrade_item_selected);


				return;
			}
			//Same as above
			else if (GameManager.TG < upgradeCostGolds) {
				// Gem shortage, reported in the same way with store page 1.
				MainMenuState.instance.DisplayTextPopUp (true, Localization.Get ("notEnoughGems"), true, 0);
				storeOkButton.SetActive (true);

				CitySelectionState.instance.storeID = 1;

				SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
				Global.upgradeName = instance.name;
				Global.itemCurrentUpgradeLevel = instance.upgradeLevel;

				Param4.nextAction = "UpgradeAttemptedFailed_NoFunds";
				AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.exterior_upgrade_item_selected);

				return;
			}
			// Funds are deducted only after both checks pass, and the lifetime spend totals grow
			// by the same amounts.
			GameManager.TC -= upgradeCostCoins;
			GameManager.TG -= upgradeCostGolds;
			Global.totalGemsSpent += upgradeCostGolds;
			Global.totalCoinsSpent += upgradeCostCoins;


			// After spending, recomputes every non-maxed card's notify icon against the reduced
			// balances.
			for (int j = 0; j < exteriorUpgradeDetails [0].exteriorUpgradeItems.Length; j++) {

                //Upgrade Index
                int upgradeLevel = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[j].upgradeLevel;
                int maxUpgradeLevel = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[j].maxUpgradeLevel;
                
                if (upgradeLevel < maxUpgradeLevel) {
                    int currentCash = GameManager.TC;
                    int currentGems = GameManager.TG;
                    int upgradeCostCash = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[j].upgradeCostCoins[upgradeLevel + 1];
                    int upgradeCostGems = UpgradeManager.exteriorUpgradePerCity[Global.cityID].interiorUpgrade[j].upgradeCostGolds[upgradeLevel + 1];
                    if (currentCash >=  upgradeCostCash && currentGems >= upgradeCostGems) {
						exteriorUpgradeDetails [0].exteriorUpgradeItems [j].notifyIcon.SetActive (true);
                    } else {
						exteriorUpgradeDetails [0].exteriorUpgradeItems [j].notifyIcon.SetActive (false);
                    }
                }
			}

			// City-specific missions that count upgrade purchases. For city 1, the coin cost is
			// stored first for the mission check to read.
			switch (Global.cityID) {
			case 1:
				Global.upgradeCostForMission = upgradeCostCoins;
				MissionSystemManager.instance.CheckMissionSet2 (Mission2Ids.purchaseAnUpgradeWorthAtLeast4000Coins);
				break;
			case 3:		//city 4
				MissionSystemManager.instance.CheckMissionSet4 (Mission4Ids.UpgradeEveryExteriorItemToLevel1);
				break;
			case 4:		//City 5
				MissionSystemManager.instance.CheckMissionSet5 (Mission5Ids.Buy10ExteriorUpgrades);
				break;
			case 5:	//City 6
				MissionSystemManager.instance.CheckMissionSet6 (Mission6Ids.MakeYourFoodTruckmoreEntertaining);
				MissionSystemManager.instance.CheckMissionSet6 (Mission6Ids.BuyYourFoodTruckAMahjong);
				break;
			case 6:
				break;
			case 7:
				break;
			case 8:
				break;
			case 9:
				break;
			case 10:
				break;
			case 11:
				break;
			default:
				break;
			}
			// Achievements are checked after the spend totals have been updated.
			GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.FullyUpgradeFiveFoodTrucks);

			CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.spend20Gems);
			CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.spend50Gems);
			CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.spend10000CoinsOnUpgrades);
			CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.spent50000CoinsOnUpgrades);
			//Auto achievements - 4
			GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.spend50Gems);
			GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.spend10000CoinsOnUpgrades);
			GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.spend25000CoinsOnUpgrades);
			GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.spent50000CoinsOnUpgrades);

			CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.Spend2000diamonds);
			//auto achievement
			GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.Spend2000diamonds);

			GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.FullyUpgradeFiveFoodTrucks);
			GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.fullyUpgradeThreeFoodTrucks);



			// XP particles fly from whichever buy button was pressed, the popup's or the card's,
			// to the XP bar.
			if (infoPopUp.activeSelf) {

				GenerateCollectableCoins.instance.GenerateXP (10, itemInfo.upgradeButtonObj.transform.position, xpBarPosition.position);
			}
			else {
				GenerateCollectableCoins.instance.GenerateXP (10, exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].upgradeButtonObj.transform.position, xpBarPosition.position);
			}

			// Refreshes the displayed coin and gem totals.
			MainMenuState.instance.UpdateTreasury();

			// XP for the next level is added before the level is recomputed, which can set the
			// level-up flag checked below.
			PlayerExperience.PX += instance.xpRewarded[upgradeIndex + 1];
            PlayerExperience.CalculatePlayerExperience();

			//Play purchase sound.
			SoundManager.instance.PlaySFX(SoundState.SFX_EU_PUR_SUC);


			//Setting up buyable item.
			instance.isUpgradeStarted = true;
			// Start time stored as text in the current culture's format.
			instance.startDate = System.DateTime.Now.ToString();
        
			//Save data of the upgrade item.
			UpgradeManager.SaveSingleObject(Global.cityID, itemSelected);
			// Saves the started state, resets both progress bars, then starts the timer for this
			// city and item.
			exteriorUpgradeDetails [0].exteriorUpgradeItems [itemSelected].timeProgressBar.fillAmount = 0.0f;
			itemInfo.timeProgress.fillAmount = 0.0f;

			//Starting Upgrade Timer.
			UpgradeManager.instance.StartTimer(Global.cityID, itemSelected);

			// Redraws the card so the buy button gives way to the timer.
			UpdateExteriorItem(itemSelected);

			// During onboarding the tutorial card is refreshed and moves to the waiting step.
			// Otherwise the selection and popup are redrawn and any level-up is shown.
			if (OnBoarding.instance.onBoardingPlaying == true) {
				SetAndShowTutorialItem ();
					OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.purchaseExteriorItem);

			}
			else {
				// Redraws the selected card in its new running state.
				ShowSelectedItem();
				UpdateItemInfo();
				if (Global.isPlayerLevelUp == true && OnBoarding.instance.onBoardingPlaying == false) {
					StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
				}
			}
			switch (Global.cityID) {
			case 0:
				Global.upgradeName = "L1_ExteriorUpgrade_" + instance.name;
				break;
			case 1:
				Global.upgradeName = "L2_ExteriorUpgrade_" + instance.name;
				break;
			case 2:
				Global.upgradeName = "L3_ExteriorUpgrade_" + instance.name;
				break;
			case 3:
				Global.upgradeName = "L4_ExteriorUpgrade_" + instance.name;
				break;
			case 4:
				Global.upgradeName = "L5_ExteriorUpgrade_" + instance.name;
				break;
			case 5:
				Global.upgradeName = "L6_ExteriorUpgrade_" + instance.name;
				break;
			case 6:
				Global.upgradeName = "L7_ExteriorUpgrade_" + instance.name;
				break;
			case 7:
				Global.upgradeName = "L8_ExteriorUpgrade_" + instance.name;
				break;
			case 8:
				Global.upgradeName = "L9_ExteriorUpgrade_" + instance.name;
				break;
			case 9:
				Global.upgradeName = "L10_ExteriorUpgrade_" + instance.name;
				break;
			case 10:
				Global.upgradeName = "L11_ExteriorUpgrade_" + instance.name;
				break;
			case 11:
				Global.upgradeName = "L12_ExteriorUpgrade_" + instance.name;
				break;
			}
			// Analytics for the successful purchase report the item's name and level.
			Global.itemCurrentUpgradeLevel = instance.upgradeLevel;
			Global.upgradeName = instance.name;
			Param4.nextAction = "UpgradePerformedSuccessfully";
			AnalyticsManager.instance.SendAnalyticsEvent (AnalyticsManager.AnalyticsEventName.exterior_upgrade_item_selected);


        }

    }
    //Function called when Instant Install is clicked
    public void OnClickInstantInstall() {
        // With no selection, instant install only plays the disabled-tap sound.
        if (itemSelected == -1) {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
            return;
        }

        // Allowed outside onboarding, or during either delivery onboarding step.
        if ((OnBoarding.instance.onBoardingPlaying == true && (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.instantExteriorItemDelivery || OnBoarding.instance.currentBoardingID == InGameBoardingIDs.waitForExteriorItemDelivery)) || OnBoarding.instance.onBoardingPlaying == false) {

			// At the waiting step the tap only advances the tutorial, and no gems are spent.
			if (OnBoarding.instance.currentBoardingID == InGameBoardingIDs.waitForExteriorItemDelivery) {
				MainMenuState.instance.OnTapOnBoarding ();
				return;
			} else if (OnBoarding.instance.onBoardingPlaying == true) {
				OnBoarding.instance.HideInGameOnBoarding (InGameBoardingIDs.instantExteriorItemDelivery);
				OnBoarding.instance.onBoardingPlaying = false;
				ShowSelectedItem ();
			}

			//Determine improvement's upgrade index - selected item.
			int upgradeGemCost = UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemSelected].speedUpCostGems [UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemSelected].upgradeLevel + 1];

            //No Gems?
            if (GameManager.TG < upgradeGemCost) {
				// Not enough gems opens the gem shortage message with store page 1 and stops.
				MainMenuState.instance.DisplayTextPopUp (true, Localization.Get ("notEnoughGems"), true, 0);
				CitySelectionState.instance.storeID = 1;

				SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
				return;
			}
				
			//Update total gem Count.
			GameManager.TG -= upgradeGemCost;
			// The gem price is added to the lifetime gem spend before the spend achievements are
			// checked.
			Global.totalGemsSpent += upgradeGemCost;

			CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.spend20Gems);
			CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.spend50Gems);
			GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.spend50Gems);
			CustomAchievementsManager.instance.CheckAchievements (CustomAchievementsIDs.Spend2000diamonds);
			//auto achievement
			GPAchievementManager.instance.CheckGPAchievement (GPAchievementID.Spend2000diamonds);



			// Updates the displayed balances before the upgrade completes.
			MainMenuState.instance.UpdateTreasury();

			//Complete Exterior Upgrade
			UpgradeManager.instance.UpgradeDone(Global.cityID, itemSelected);

			//Price updated, update Selected Item.
			ShowSelectedItem();

			//Play Sound.
			SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

			// Read after UpgradeDone, so the level reported is the one that call leaves behind.
			Global.upgradeName = "ExteriorUpgrade_" + UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemSelected].name;
			Global.itemCurrentUpgradeLevel = UpgradeManager.exteriorUpgradePerCity [Global.cityID].interiorUpgrade [itemSelected].upgradeLevel;
        }
    }

    /// <summary>
    /// Opens the store page chosen by the last funds shortage, recorded in
    /// CitySelectionState.instance.storeID.
    /// </summary>
    public void OnStoreClick()
    {

		if (Global.isPlayerLevelUp == true) {
			SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
			return;
		}
        // Switches to the store state, then picks the in-app page by storeID.
        MenuSystem.instance.GetComponent<StoreMenuState>().OnClickStoreState();
        MenuSystem.instance.GetComponent<StoreMenuState>().OnClickChooseInApp(CitySelectionState.instance.storeID);
        storeOkButton.SetActive(false);
    }
    /// <summary>
    /// Leaves for level selection. During onboarding the button does nothing.
    /// </summary>
    public void OnClickNextButton() {
        if (OnBoarding.instance.onBoardingPlaying == false) {



            
            if (Global.isPlayerLevelUp == true) {
				SoundManager.instance.PlaySFX (SoundState.SFX_BUTTON_TAP_DISABLE);
				return;
			}


			// Closes and clears any open notification popup before leaving.
			if (MainMenuState.instance.notificationPopUp.activeInHierarchy) {
				MainMenuState.instance.notificationPopUp.SetActive (false);
				MainMenuState.instance.notificationText.text = string.Empty;
				MainMenuState.instance.notificationTitleText.text = string.Empty;
			}
			// Closes and clears any open text popup before leaving.
			if (MainMenuState.instance.textPopUp.activeInHierarchy) {
				MainMenuState.instance.textPopUp.SetActive (false);
				MainMenuState.instance.popupText.text = string.Empty;
			}
            
            // Clears the selection so the next OnEnter does not reselect a card.
            itemSelected = -1;
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            MenuSystem.instance.changeState(StateID.LevelSelectionState, false);
        }
    }

    /// <summary>
    /// Tapping empty space clears every card and the selection.
    /// </summary>
    public void OnClickBackground() {
        DeselectAllItems();
        itemSelected = -1;
    }

    /// <summary>
    /// Same card refresh as UpdateExteriorItem, but with the city passed in and without setting
    /// currentIndex or running the shadow step.
    /// </summary>
    public void UpdateExteriorItemForAllCities(int cityID, int i) {

        // Fetch instance corresponding to i
        InteriorUpgrade instance = UpgradeManager.exteriorUpgradePerCity[cityID].interiorUpgrade[i];

        //Uupgrade Index for the selected item
        int upgradeIndex = instance.upgradeLevel;
        // Names the card after the upgrade, as UpdateExteriorItem does.
        exteriorUpgradeDetails[0].exteriorUpgradeItems[i].name = instance.name;

        exteriorUpgradeDetails[0].exteriorUpgradeItems[i].nameText.text = Localization.Get(instance.name);

        // If upgrade has be done at least once
        for (int j = 0; j < upgradeIndex; j++) {
            exteriorUpgradeDetails[0].exteriorUpgradeItems[i].upgradeLevelIndicator[j].SetActive(true);
        }

        // Setting item image for specific upgrade Index value
        if (upgradeIndex > 0) {
            exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemImage.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
        }
        // Same indexing as UpdateExteriorItem: the sprite at the current level and the costs at
        // level + 1.
        if (upgradeIndex < instance.maxUpgradeLevel) {
            exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemImage.sprite =
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemSprite[upgradeIndex];

            exteriorUpgradeDetails[0].exteriorUpgradeItems[i].coinForUpgrade.text = instance.upgradeCostCoins[upgradeIndex + 1].ToString();
            exteriorUpgradeDetails[0].exteriorUpgradeItems[i].goldForUpgrade.text = instance.upgradeCostGolds[upgradeIndex + 1].ToString();
            exteriorUpgradeDetails[0].exteriorUpgradeItems[i].instantInstallCost.text = instance.speedUpCostGems[upgradeIndex + 1].ToString();

        } else {
            exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemImage.sprite =
                    exteriorUpgradeDetails[0].exteriorUpgradeItems[i].itemSprite[instance.maxUpgradeLevel];
        }



        if (instance.isUpgradeStarted) {
            exteriorUpgradeDetails[0].exteriorUpgradeItems[i].upgradeButtonObj.SetActive(false);
            exteriorUpgradeDetails[0].exteriorUpgradeItems[i].timerObject.SetActive(true);
        } else {
            exteriorUpgradeDetails[0].exteriorUpgradeItems[i].timerObject.SetActive(false);
            exteriorUpgradeDetails[0].exteriorUpgradeItems[i].instantInstallButtonObj.SetActive(false);
        }
        // Ends the instant-delivery onboarding step in the same way as UpdateExteriorItem.
        if (OnBoarding.instance.onBoardingPlaying == true && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.instantExteriorItemDelivery) {
            OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.instantExteriorItemDelivery);
            OnBoarding.instance.onBoardingPlaying = false;
        }
    }

    /// <summary>
    /// Counts owned speakers across cities. The count is reset to zero first, so repeated calls do
    /// not accumulate.
    /// </summary>
    public void CheckForSpeakersUnlocked() {
        Global.totalNooFSpeakersOwned = 0;
        
        for (int i = 0; i < Global.totalNumberOfCities; i++) {
            // Cities 0 through totalCitiesImplemented are scanned inclusive, capped by
            // totalNumberOfCities. For example, totalCitiesImplemented 3 scans cities 0 to 3.
            if (i > Global.totalCitiesImplemented) break;

            for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++) {
                InteriorUpgrade instance = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j];
                // Exact, case-sensitive match on three upgrade names. Each matching upgrade above
                // level 0 adds one.
                if (instance.name.Equals("speakers") || instance.name.Equals("beatBox") || instance.name.Equals("boomBox")) {
                    if (instance.upgradeLevel > 0) {
                        Global.totalNooFSpeakersOwned++;
                    }
                }
            }
        }
    }
	/// <summary>
	/// For cities 2 to 5, replaces card sprites with entries from Game.spriteDict for that city
	/// whenever a sprite name matches a key. Names with no match keep their current sprite.
	/// </summary>
	private void AssignSprites(){
        if (Global.cityID == 2 || Global.cityID == 3 || Global.cityID == 4 || Global.cityID == 5) {
			// Nothing changes when the city's dictionary is empty.
			if (Game.spriteDict [Global.cityID].Count > 0) {
				// Flags the sprite change and starts Game's ChangeSprite coroutine for this city
				// before swapping the card sprites.
				Game.instance.changeSprite = true;
				StartCoroutine (Game.instance.ChangeSprite (Global.cityID));

				for (int j = 0; j < exteriorUpgradeDetails [0].exteriorUpgradeItems.Length; j++) {

					for (int i = 0; i < exteriorUpgradeDetails [0].exteriorUpgradeItems [j].itemSpriteName.Length; i++) {
						// itemSpriteName and itemSprite are parallel arrays, so name i selects
						// sprite slot i.
						string temp = exteriorUpgradeDetails [0].exteriorUpgradeItems [j].itemSpriteName [i];
						if (Game.spriteDict [Global.cityID].ContainsKey (temp)) {
							exteriorUpgradeDetails [0].exteriorUpgradeItems [j].itemSprite [i] = 
									Game.spriteDict [Global.cityID] [temp];
						}
					}
				}
			}
		}
	}
}
