/*
 * Runs the career screen. On entry it shows the career UI and fills each city card with stars
 * earned, the XP needed to unlock it and its lock state. It then scrolls the card strip toward the
 * last played city and puts a truck marker on a level progress bar, placed by how many of that
 * city's levels have at least one star. When logged into Facebook and online, friends from the
 * matching per-city list are grouped by level reached into the static levelPlayerList, and one
 * profile picture per occupied level is downloaded onto that level's bar anchor. friendPicRequest
 * lets downloads started for an earlier city drop their result. Tapping an unlocked card rebuilds
 * the bar for that city.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using Facebook.Unity;

/// <summary>
/// Widgets for one city card. SetCareerCityUI uses element i together with index i of the Global
/// arrays and of cityNames, so Inspector order must match city IDs.
/// </summary>
[System.Serializable]
public class CareerCityUI
{
    public Text cityName;
	/// <summary>
	/// SetCityName fills this for IDs 1 to 7 only; card 0 never has it set.
	/// </summary>
	public Text cityLockName;
    public Text numberOfStarsEarned;
    public GameObject lockImage;
    public Text lockImageCityName;
    public Text xpRequiredToUnlock;
    public Transform cityCardParent;
}

public class CareerState : MenuState
{
    public GameObject careerUI;
    public GameObject fbLoginPopUp;
    public Text fbLoginCoins;
    public Text fbLoginGems;

    public CareerCityUI[] careerCityUI;

    /// <summary>
    /// Localization keys indexed by city ID, used to build the level bar title "&lt;city&gt;
    /// &lt;street&gt;"; entries 7 to 11 share one key.
    /// </summary>
    string[] cityNames = new string[] {
        "pasta","pizza","texMex","bakers",
        "sandwich","oriental","bbq","comingSoon",
		"comingSoon","comingSoon","comingSoon","comingSoon"
		
    };


    /// <summary>
    /// Values already returned by GetRandomNo; SetFriendPictures clears it before every pick.
    /// </summary>
    List<int> textID = new List<int>();
    /// <summary>
    /// Bumped on every online SetLevelProgress; each ConverUrlToTexture coroutine keeps the value
    /// it started with and drops its result once they differ.
    /// </summary>
    int friendPicRequest;
    public Text inviteFriendCoinReward;
    public Text inviteFriendGemReward;
    public FbFriendUI fbFriendUI;
    public Text levelProgressBarTitle;
	public Transform cardGlow;
    public GameObject invitePopUp;
    /// <summary>
    /// Starting local positions of both grids, captured in Awake and restored before any
    /// city-specific offset is applied.
    /// </summary>
    Vector2 streetCardGridPos, levelProgressGridPos;
    /// <summary>
    /// Anchor transforms along the level bar: the truck goes under index starCount - 1 and a friend
    /// picture under index levelReached.
    /// </summary>
    public Transform[] levelProgressBarPositions;
    public RectTransform streetCardGrid;
    public RectTransform levelProgressGrid;
    public GameObject[] scrollBarDots;
    /// <summary>
    /// Static, so every instance shares these 40 buckets; bucket n holds the friends whose
    /// levelReached is n.
    /// </summary>
    public static List<PlayerFbData>[] levelPlayerList = new List<PlayerFbData>[40];
    public Transform truck;
    public Image foodTruckImage;
    public Sprite[] foodTrucks;
    public GameObject fBLoginPopUpGift;
    public RectTransform fBLoginPopUpLoginButtonPos;
    public float careerFbPicOffset;

    /// <summary>
    /// Set true after the first online SetLevelProgress and never cleared in this class.
    /// </summary>
    public static bool isPlayerSortedAccordingToLevels;
    /// <summary>
    /// Starts disabled so Update, and with it the Escape handling, runs only between OnEnter and
    /// OnExit. Each Awake replaces the shared static buckets with new empty lists.
    /// </summary>
    void Awake()
    {
        enabled = false;
        stateID = StateID.CareerState;
        streetCardGridPos = levelProgressGridPos = Vector2.zero;
        streetCardGridPos = streetCardGrid.localPosition;
        levelProgressGridPos = levelProgressGrid.localPosition;
        for (int i = 0; i < levelPlayerList.Length; i++)
        {
            levelPlayerList[i] = new List<PlayerFbData>();
        }
    }

    /// <summary>
    /// Called when the menu system switches to this state; the login popup is built only while
    /// Facebook reports no logged-in user.
    /// </summary>
    public override void OnEnter()
    {

        enabled = true;
        CitySelectionState.instance.citySelectionObj.SetActive(true);
        careerUI.SetActive(true);
        SetCareerCityUI();
		if (!FB.IsLoggedIn) {
			
			//Turning off the gift button if user has already rejected the feature once
			//Moving the Login button to center of the popup if gift button is not there

			if (!FacebookManager.launchedOnce) {
				fBLoginPopUpLoginButtonPos.anchoredPosition = new Vector2 (-45f, fBLoginPopUpLoginButtonPos.anchoredPosition.y);
				fBLoginPopUpGift.SetActive (true);
			} else {
				fBLoginPopUpLoginButtonPos.anchoredPosition = new Vector2 (0f, fBLoginPopUpLoginButtonPos.anchoredPosition.y);
				fBLoginPopUpGift.SetActive (false);
			}
				
		
			// Login rewards come from entry 0 of StoreMenuState's free pack values on the same
			// GameObject; the invite rewards in SetCareerCityUI use entry 1.
			fbLoginCoins.text = GetComponent<StoreMenuState> ().freePackCoinValues [0].ToString ();
			fbLoginGems.text = GetComponent<StoreMenuState> ().freePackGemValues [0].ToString ();
			fbLoginPopUp.SetActive (true);
		} else {
			fbLoginPopUp.SetActive (false);
		}
    }

    public override void OnExit()
    {
        careerUI.SetActive(false);
        this.enabled = false;
    }

    /// <summary>
    /// Closes the topmost overlay first, in this order: notification popup, then invite popup. Only
    /// when neither is open does it leave for city selection. The Facebook login popup is not
    /// checked here.
    /// </summary>
    public override void OnBack()
    {
		if (MainMenuState.instance.notificationPopUp.activeSelf) {
			MainMenuState.instance.DisableNotificationPopUp ();
		} else if (invitePopUp.activeSelf) {
			OnClickCloseInvitePopUp ();
		} else {
			
			careerUI.SetActive (false);
			MenuSystem.instance.changeState (StateID.CitySelectionState, true);
		}
    }

    /// <summary>
    /// Escape is also the Android back button in Unity, so both route through OnBack.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            OnBack();
        }

    }

    /// <summary>
    /// With a connection the background music is stopped before login, and without one the main
    /// music is restarted. The popup is hidden whatever the login outcome.
    /// </summary>
    public void OnClickFBLogin()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        if (MenuSystem.CheckInternetConnection())
        {
            SoundManager.instance.StopBGSound();
        }
        else
        {
            SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);
        }
        FacebookManager.instance.CallFBLogin(0);
        fbLoginPopUp.SetActive(false);
    }



    /// <summary>
    /// Every grid position is first reset to the Awake values, so the offsets below never pile up
    /// across repeated entries.
    /// </summary>
    public void SetCareerCityUI()
    {


        levelProgressGrid.localPosition = new Vector3(levelProgressGridPos.x, levelProgressGridPos.y, levelProgressGrid.localPosition.z);
        streetCardGrid.localPosition = new Vector3(streetCardGridPos.x, streetCardGridPos.y, streetCardGrid.localPosition.z);

        inviteFriendCoinReward.text = GetComponent<StoreMenuState>().freePackCoinValues[1].ToString();
        inviteFriendGemReward.text = GetComponent<StoreMenuState>().freePackGemValues[1].ToString();

        for (int i = 0; i < careerCityUI.Length; i++)
        {
            SetCityName(i);

            // Each level can earn 3 stars, so with 15 levels and 20 stars earned this shows
            // "20/45".
            careerCityUI[i].numberOfStarsEarned.text
                = CitySelectionState.instance.CalculateStarsAchieved(i) + "/" + (Global.totalLevelsPerCity[i] * 3);
            careerCityUI[i].xpRequiredToUnlock.text
                = Global.unlockCityExperienceLevel[i].ToString();

            if (Global.citiesUnlocked[i] && i > 0)
            {
                careerCityUI[i].lockImage.SetActive(false);
            }
            else
            {
                careerCityUI[i].lockImage.SetActive(true);
            }
        }


        //This switch case Moves the carrer screen to the correct offset

		switch (Global.LatestPlayedCityID) {
		// City 2 goes to x -60, cities 3 and 4 to -232, and 6 and 7 to 129. City 5 and IDs 8 and
		// above keep the restored start x.
		case 2:
			streetCardGrid.localPosition = new Vector3 (-60f, streetCardGridPos.y, streetCardGrid.localPosition.z);
			break;
		case 3:
			streetCardGrid.localPosition = new Vector3 (-232f, streetCardGridPos.y, streetCardGrid.localPosition.z);
			break;
		case 4:
			streetCardGrid.localPosition = new Vector3 (-232f, streetCardGridPos.y, streetCardGrid.localPosition.z);
			break;
		case 6:
			streetCardGrid.localPosition = new Vector3 (129f, streetCardGridPos.y, streetCardGrid.localPosition.z);
			break;
		case 7:
			streetCardGrid.localPosition = new Vector3 (129f, streetCardGridPos.y, streetCardGrid.localPosition.z);
			break;
		}

		//Setting the Grid to the start position for the first two cities
		if (Global.LatestPlayedCityID < 2) {
			// Cities 0 and 1 (and any negative ID) go to x 387, the left end of the strip.
			streetCardGrid.localPosition = new Vector3 (387f, streetCardGridPos.y, streetCardGrid.localPosition.z);
			Debug.Log (streetCardGrid.localPosition);

		}
	






		// The truck is placed whether or not the player is logged in; friend pictures need a
		// login.
		SetFoodTruckPosition (Global.LatestPlayedCityID);

        if (FB.IsLoggedIn)
        {
            SetLevelProgress(Global.LatestPlayedCityID);
        }

		// Needs LatestPlayedCityID below careerCityUI.Length, as does the cityNames lookup on the
		// next line.
		cardGlow.localPosition = careerCityUI [Global.LatestPlayedCityID].cityCardParent.localPosition;
        // OnClickCityCard compares against this exact string to tell whether the tapped city is
        // already shown.
        levelProgressBarTitle.text = Localization.Get(cityNames[Global.LatestPlayedCityID]) + " " + Localization.Get("street");
    }

    /// <summary>
    /// IDs 8 and above match no case and keep whatever text their cards already hold.
    /// </summary>
    void SetCityName(int id)
    {
        switch (id)
        {
            case 0:
                careerCityUI[id].cityName.text = Localization.Get("pastaStreet1");
			careerCityUI [id].lockImageCityName.text = Localization.Get ("pastaStreet1");
                break;
            case 1:
                careerCityUI[id].cityName.text = Localization.Get("pizzaStreet1");
			careerCityUI [id].lockImageCityName.text = Localization.Get ("pizzaStreet1");
			careerCityUI [id].cityLockName.text = Localization.Get ("pizzaStreet1");
                break;
			case 2:
				careerCityUI[id].cityName.text = Localization.Get("texMexStreet1");
			careerCityUI [id].lockImageCityName.text = Localization.Get ("texMexStreet1");
			careerCityUI [id].cityLockName.text = Localization.Get ("texMexStreet1");
				break;
			case 3:
				careerCityUI[id].cityName.text = Localization.Get("bakerStreet1");
			careerCityUI [id].lockImageCityName.text = Localization.Get ("bakerStreet1");
			careerCityUI [id].cityLockName.text = Localization.Get ("bakerStreet1");
				break;
			case 4:
				careerCityUI[id].cityName.text = Localization.Get("sandwichStreet1");
			careerCityUI [id].lockImageCityName.text = Localization.Get ("sandwichStreet1");
			careerCityUI [id].cityLockName.text = Localization.Get ("sandwichStreet1");
				break;
			case 5:
				careerCityUI[id].cityName.text = Localization.Get("orientalStreet1");
			careerCityUI [id].lockImageCityName.text = Localization.Get ("orientalStreet1");
			careerCityUI [id].cityLockName.text = Localization.Get ("orientalStreet1");
			break;
			case 6:
				careerCityUI[id].cityName.text = Localization.Get("bbqStreet1");
			careerCityUI [id].lockImageCityName.text = Localization.Get ("bbqStreet1");
			careerCityUI [id].cityLockName.text = Localization.Get ("bbqStreet1");
			break;
			case 7:
				careerCityUI[id].cityName.text = Localization.Get("breakfastStreet1");
			careerCityUI [id].lockImageCityName.text = Localization.Get ("breakfastStreet1");
			careerCityUI [id].cityLockName.text = Localization.Get ("breakfastStreet1");
			break;
        }
    }


    /// <summary>
    /// levelCount is the city's first slot in starsAchievedPerLevel: city 2 with 15 levels per city
    /// reads slots 30 to 44.
    /// </summary>
    void SetFoodTruckPosition(int cityID)
    {
        int starCount = 0;
        int levelCount = cityID * Global.totalLevelsPerCity[cityID];


		// Exactly one dot ends up lit. City 6 lights dot 2, cities 0, 1 and 7 light their own
		// index, and every other city lights cityID + 1, so city 3 lights dot 4.
		for (int i = 0; i < scrollBarDots.Length; i++) {
			scrollBarDots [i].SetActive (false);
		}
			if(cityID == 6){
			scrollBarDots [2].SetActive (true);
			} else if (cityID > 1 && cityID!=7) {
				scrollBarDots [cityID + 1].SetActive (true);
			} else if (cityID <=1 || cityID==7) {
				scrollBarDots [cityID].SetActive (true);
			}

		

        // Only levels holding 1, 2 or 3 stars count; any other value is skipped.
        for (int i = levelCount; i < levelCount + Global.totalLevelsPerCity[cityID]; i++)
        {
            switch (Global.starsAchievedPerLevel[i])
            {
                case 1:
                case 2:
                case 3:
                    starCount++;
                    break;
            }
        }
        foodTruckImage.sprite = foodTrucks[cityID];
        if (starCount > 0)
        {
            // Five starred levels put the truck under anchor 4, then case 5 moves it to x -25.
            // Counts without a case stay at the anchor's origin.
            truck.SetParent(levelProgressBarPositions[starCount - 1].transform);
            truck.localPosition = Vector3.zero;
            switch (starCount)
            {
                case 1:
                    truck.localPosition = new Vector3(-30, truck.localPosition.y, truck.localPosition.z);
                    break;
                case 5:
                    truck.localPosition = new Vector3(-25, truck.localPosition.y, truck.localPosition.z);
                    break;
                case 7:
                    truck.localPosition = new Vector3(-12, truck.localPosition.y - 8, truck.localPosition.z);
                    break;
                case 10:
                    truck.localPosition = new Vector3(-25, truck.localPosition.y, truck.localPosition.z);
                    break;
                case 15:
                    truck.localPosition = new Vector3(-22, -22, truck.localPosition.z);
                    break;
                case 20:
                    truck.localPosition = new Vector3(-23.5f, -22.1f, truck.localPosition.z);
                    break;
                case 25:
                    truck.localPosition = new Vector3(-29, truck.localPosition.y, truck.localPosition.z);
                    break;
                case 30:
                    truck.localPosition = new Vector3(-30, truck.localPosition.y, truck.localPosition.z);
                    break;
				case 35:
					truck.localPosition = new Vector3 (-25, -19, truck.localPosition.z);
					break;
				case 40:
					truck.localPosition = new Vector3 (-30, truck.localPosition.y, truck.localPosition.z);
					break;
            }
        }
        else
        {
            // With no starred level the truck sits on anchor 0 at x -30, the same spot as a count
            // of 1.
            truck.SetParent(levelProgressBarPositions[0].transform);
            truck.localPosition = Vector3.zero;
            truck.localPosition = new Vector3(-30, truck.localPosition.y, truck.localPosition.z);
        }
    }

    /// <summary>
    /// Locked cities only play the disabled tap sound. Tapping the city already shown does nothing,
    /// not even a sound, since its title already matches.
    /// </summary>
    public void OnClickCityCard(int cityID)
    {
        if (!Global.citiesUnlocked[cityID])
        {
                SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);

            return;
        }
        if (levelProgressBarTitle.text != Localization.Get(cityNames[cityID]) + " " + Localization.Get("street"))
        {
            levelProgressGrid.localPosition = new Vector3(levelProgressGridPos.x, levelProgressGridPos.y, levelProgressGrid.localPosition.z);
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            levelProgressBarTitle.text = Localization.Get(cityNames[cityID]) + " " + Localization.Get("street");
			cardGlow.localPosition = careerCityUI [cityID].cityCardParent.localPosition;
            // SetLevelProgress clears the buckets again, but only when online; offline, this clear
            // leaves them empty.
            for (int i = 0; i < levelPlayerList.Length; i++)
            {
                levelPlayerList[i].Clear();
            }

            // Depends only on the connection check, not on the Facebook login state that
            // SetCareerCityUI checks.
            SetLevelProgress(cityID);
            SetFoodTruckPosition(cityID);
        }
    }

    /// <summary>
    /// Offline it returns at once, leaving the current pictures as they are. Online it clears the
    /// buckets, bumps friendPicRequest so pending downloads discard their result, and hides every
    /// picture slot before rebuilding.
    /// </summary>
    void SetLevelProgress(int cityID)
    {
        if (MenuSystem.CheckInternetConnection())
        {
            for (int i = 0; i < levelPlayerList.Length; i++)
            {
                if (levelPlayerList[i] != null)
                {
                    levelPlayerList[i].Clear();
                }
            }

            friendPicRequest++;
            for (int i = 0; i < fbFriendUI.profilePics.Length; i++)
            {
                fbFriendUI.profilePics[i].gameObject.SetActive(false);
            }
            // City ID n reads FacebookManager's list numbered n + 1. SetFriendPictures runs after
            // each friend is added, so a level can start several downloads for one slot, and the
            // last to finish sets the texture.
            switch (cityID)
            {
                case 0:
                    for (int i = 0; i < FacebookManager.city1Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city1Friends[i].levelReached, FacebookManager.city1Friends[i]);
                        SetFriendPictures();
                    }
                    break;

                case 1:
                    for (int i = 0; i < FacebookManager.city2Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city2Friends[i].levelReached, FacebookManager.city2Friends[i]);
                        SetFriendPictures();
                    }
                    break;

                case 2:
                    for (int i = 0; i < FacebookManager.city3Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city3Friends[i].levelReached, FacebookManager.city3Friends[i]);
                        SetFriendPictures();
                    }
                    break;

                case 3:
                    for (int i = 0; i < FacebookManager.city4Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city4Friends[i].levelReached, FacebookManager.city4Friends[i]);
                        SetFriendPictures();
                    }
                    break;

                case 4:
                    for (int i = 0; i < FacebookManager.city5Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city5Friends[i].levelReached, FacebookManager.city5Friends[i]);
                        SetFriendPictures();
                    }
                    break;

                case 5:
                    for (int i = 0; i < FacebookManager.city6Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city6Friends[i].levelReached, FacebookManager.city6Friends[i]);
                        SetFriendPictures();
                    }
                    break;

                case 6:
                    for (int i = 0; i < FacebookManager.city7Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city7Friends[i].levelReached, FacebookManager.city7Friends[i]);
                        SetFriendPictures();
                    }
                    break;

                case 7:
                    for (int i = 0; i < FacebookManager.city8Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city8Friends[i].levelReached, FacebookManager.city8Friends[i]);
                        SetFriendPictures();
                    }
                    break;

                case 8:
                    for (int i = 0; i < FacebookManager.city9Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city9Friends[i].levelReached, FacebookManager.city9Friends[i]);
                        SetFriendPictures();
                    }
                    break;

                case 9:
                    for (int i = 0; i < FacebookManager.city10Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city10Friends[i].levelReached, FacebookManager.city10Friends[i]);
                        SetFriendPictures();
                    }
                    break;

                case 10:
                    for (int i = 0; i < FacebookManager.city11Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city11Friends[i].levelReached, FacebookManager.city11Friends[i]);
                        SetFriendPictures();
                    }
                    break;

                case 11:
                    for (int i = 0; i < FacebookManager.city12Friends.Count; i++)
                    {
                        SortPlayerListAccordingToLevelReached(FacebookManager.city12Friends[i].levelReached, FacebookManager.city12Friends[i]);
                        SetFriendPictures();
                    }
                    break;

            };
            if (!isPlayerSortedAccordingToLevels)
            {
                isPlayerSortedAccordingToLevels = true;
            }
        }
    }

    /// <summary>
    /// Picture slot i stands for level i, so profilePics needs an entry for every level that can
    /// hold a friend. A level with one friend shows that friend; a busier level shows a random one.
    /// </summary>
    void SetFriendPictures()
    {
        for (int i = 0; i < levelPlayerList.Length; i++)
        {
            List<PlayerFbData> tempPlayerDataList = levelPlayerList[i];
            if (tempPlayerDataList.Count > 0)
            {
                if (tempPlayerDataList.Count < 2)
                {
					StartCoroutine (ConverUrlToTexture (tempPlayerDataList [0].profilePicUrl, i, tempPlayerDataList [0].levelReached));
                }
                else
                {
                    // Because the history is emptied first, the draw is a plain uniform pick over
                    // the level's friends.
                    textID.Clear();
                    int randomTextIDNo = GetRandomNo(0, tempPlayerDataList.Count);
					StartCoroutine(ConverUrlToTexture (tempPlayerDataList[randomTextIDNo].profilePicUrl, i, tempPlayerDataList[randomTextIDNo].levelReached));
                }
            }
        }
    }

    public void OnClickInviteFriends()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        invitePopUp.SetActive(true);
    }
    public void OnClickCloseInvitePopUp()
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        invitePopUp.SetActive(false);
    }
    /// <summary>
    /// Keeps the request number from its start and waits for the download. If SetLevelProgress ran
    /// in the meantime the result is thrown away; otherwise the slot is shown under anchor
    /// levelReached with the texture.
    /// </summary>
    public IEnumerator ConverUrlToTexture(string url, int index , int levelReached)
    {
        int request = friendPicRequest;
        WWW www = new WWW(url);

        yield return www;

        if (request != friendPicRequest)
        {
            yield break;
        }

		fbFriendUI.profilePics [index].transform.parent.gameObject.SetActive (true);
		fbFriendUI.profilePics[index].gameObject.SetActive(true);
        fbFriendUI.profilePics[index].transform.parent = null;
        fbFriendUI.profilePics[index].transform.SetParent(levelProgressBarPositions[levelReached].transform);
        fbFriendUI.profilePics[index].transform.localPosition = Vector3.zero;
        // Raises the picture by careerFbPicOffset above the anchor; with an offset of 40 it sits
        // 40 units higher.
        fbFriendUI.profilePics[index].transform.localPosition = new Vector3(fbFriendUI.profilePics[index].transform.localPosition.x, fbFriendUI.profilePics[index].transform.localPosition.y + careerFbPicOffset, fbFriendUI.profilePics[index].transform.localPosition.z);
        fbFriendUI.profilePics[index].texture = www.texture;
    }
    /// <summary>
    /// Levels outside 0 to 39 are dropped to fit the 40 buckets. A friend already in its bucket, by
    /// List.Contains equality, is not added twice.
    /// </summary>
    private void SortPlayerListAccordingToLevelReached(int levelReached, PlayerFbData playerFBData)
    {
        if ((levelReached >= 0 && levelReached < 40))
        {
            if (!levelPlayerList[levelReached].Contains(playerFBData))
            {
                levelPlayerList[levelReached].Add(playerFBData);
            }
        }
    }
    /// <summary>
    /// The int overload of UnityEngine.Random.Range excludes max, so the value lies in [min, max).
    /// New values are recorded in textID.
    /// </summary>
    int GetRandomNo(int min, int max)
    {
        int randomTextID = UnityEngine.Random.Range(min, max);
        if (!textID.Contains(randomTextID))
        {
            textID.Add(randomTextID);
        }
        else
        {
            // Once every value from 0 to max - 1 has been recorded, the history is cleared so
            // picks can start over.
            if (textID.Count == max)
            {
                textID.Clear();
            }
            GetRandomNo(0, max);
        }
        return randomTextID;
    }
}
