using UnityEngine;
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using GooglePlayGames.BasicApi.SavedGame;
using UnityEngine.SocialPlatforms;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;
/// <summary>
/// A single MonoBehaviour that other scripts reach through the static instance field. It is kept
/// alive across scene loads so that saved-game callbacks arriving after a scene change still find
/// it.
/// </summary>
public class GoogleCloudSave : MonoBehaviour
{
	/// <summary>
	/// Filename of the cloud slot that OnClickSaveDataButton saves to.
	/// LoadGameStateFromCloudCallback overwrites it with the filename of the slot it actually
	/// opened, so a later save, and the delete done by OnClickApply for option 2, both target that
	/// slot.
	/// </summary>
	[HideInInspector] public string gameKey = "FoodTruckgame56";
	/// <summary>
	/// Working copy shared by both directions. Saving fills allGameData and serializes it, loading
	/// decodes into it, and SetResetSyncPopUp, IsCityDataSame and WriteCloudDataToLocal read it.
	/// OnClickSaveDataButton swaps its allGameData for the one held by the GameData component on
	/// this object.
	/// </summary>
	GameData gameData = new GameData();
	string GUIStatus = string.Empty;
	/// <summary>
	/// Assigned in Awake, so it refers to whichever instance woke last. OnClickApply goes through
	/// it rather than through this.
	/// </summary>
	public static GoogleCloudSave instance;
	/// <summary>
	/// Metadata from the last successful fetch that returned at least one slot.
	/// LoadLatestGameFromCloud opens element 0, and DeleteAllCloudGames deletes every entry and
	/// then empties the list. Being static, it outlives the instance.
	/// </summary>
	[HideInInspector] public static List<ISavedGameMetadata> saveGameList = new List<ISavedGameMetadata>();

	/// <summary>
	/// Indexed 0 to 3 as background, XP icon, coins icon and gems icon, matching the four image
	/// slots on each ResetData panel, so it needs at least four entries. It is used for the
	/// unselected look.
	/// </summary>
	public Sprite[] cloudPopUpGreyImages;
	/// <summary>
	/// Same four-slot layout as the grey set, applied to whichever side OnClickSelectSyncOption
	/// marks as chosen.
	/// </summary>
	public Sprite[] cloudPopUpBlueImages;

	/// <summary>
	/// Bar tint for the chosen side once an option is picked.
	/// </summary>
	public Color greenProgressBar;
	/// <summary>
	/// Bar tint for both sides when SetResetSyncPopUp first fills the popup, and for the side not
	/// chosen afterwards.
	/// </summary>
	public Color greyProgressBar;
	/// <summary>
	/// Set by CaptureScreenshot. While it is null, saves are committed without a cover image. Once
	/// set, the same texture is reused by every later save until the next capture.
	/// </summary>
	Texture2D screenshotImage;
	DateTime gameLoadTime;

	/// <summary>
	/// True after a non-empty slot list was fetched and non-empty bytes were read. SyncData,
	/// CheckOldData and ShowSuccess each pick their branch on it, so it must be set by the load
	/// chain before those run.
	/// </summary>
	bool isOldDataFound;

	static int saveDataCounter;
    public static bool SaveCalledNoInternet = false ;
	/// <summary>
	/// Popup closed by OnClickNoSync when the player declines syncing.
	/// </summary>
	public GameObject syncSuccesPopUp;
	/// <summary>
	/// Side-by-side comparison popup, shown by LoadGameCallback when device and cloud values
	/// differ. It is closed by OnClickApply.
	/// </summary>
	public GameObject resetSyncPopUp;
	/// <summary>
	/// Opened by SyncData when old data was found. Closing it through DisableResetSyncSuccessPopUp
	/// is the step that copies cloud data onto the device.
	/// </summary>
	public GameObject resetSyncSuccessPopUp;
	/// <summary>
	/// Second prompt raised by OnClickConfirm when the chosen option discards the side with more
	/// XP. OnClickCancel and the back key in Update close it.
	/// </summary>
	public GameObject cloudConfirmationPopUp;
	/// <summary>
	/// Index 0 is the radio mark for restoring cloud data (option 1), and index 1 is the mark for
	/// keeping mobile data (option 2).
	/// </summary>
	public GameObject[] resetSyncRadioButton;
	/// <summary>
	/// Index 0 is hidden and index 1 shown as soon as any option is selected, swapping the confirm
	/// button to its active form.
	/// </summary>
	public GameObject[] resetSyncConfirmButton;

	/// <summary>
	/// Panel for the device values that SetResetSyncPopUp fills from GameManager and
	/// PlayerExperience.
	/// </summary>
	public ResetData mobileData;
	/// <summary>
	/// Panel for the decoded cloud values that SetResetSyncPopUp fills from gameData.allGameData.
	/// </summary>
	public ResetData cloudData;
	
	/// <summary>
	/// 1 restores cloud data and 2 keeps mobile data. Any other value makes OnClickApply only close
	/// the comparison popup, and OnClickConfirm then treats it as needing no extra prompt.
	/// </summary>
	public int syncOptionChosen;

	float startTime;
	float timeA;
	public int fps;
	public int lastFPS;

	/// <summary>
	/// Retry count used by SaveGameStateToCloudCallback after a failed open. It is only ever
	/// incremented, so at most two retries happen during the lifetime of this object, not two per
	/// save.
	/// </summary>
	int saveCounter;
	static bool isLocalSaveAllGameDataInit;
	/// <summary>
	/// Static guard that makes the second DefineSize call in OnClickSaveDataButton run once per app
	/// session.
	/// </summary>
	static bool isSaveDataCalled;

    void Awake()
    {
        // Registers the singleton before any other script's Start can look it up.
        instance = this;
		// Keeps the object, and the in-flight saved-game callbacks that point at it, alive across
		// scene changes.
		DontDestroyOnLoad(gameObject);
    }
    void Update()
    {
        // In Unity the Android back button arrives as KeyCode.Escape.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Back handling applies only on the Splash scene, where these sync popups are shown.
            if (SceneManager.GetActiveScene().name == "Splash")
            {
                // The two checks are independent, so one press can both apply the cloud data and
                // close the confirmation prompt if both popups are open.
                if (resetSyncSuccessPopUp.activeSelf)
                {
                    // Closing the success popup with back has the same effect as confirming it:
                    // the cloud data is written locally and the next scene loads.
                    DisableResetSyncSuccessPopUp();

				}
                if (cloudConfirmationPopUp.activeSelf)
                {
                    OnClickCancel();
                }
            }
        }
    }

	public void InitGameState()
	{

		// Saved-game access has to be enabled in the client configuration, or the SavedGame calls
		// below cannot be used.
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
			.EnableSavedGames()
			.Build();

		// Only installs the configuration. Activation and sign-in happen elsewhere, and the
		// authenticated check in SaveGameStateToCloud depends on them.
		PlayGamesPlatform.InitializeInstance(config);
	}
	
	//Method to save game states to Google Cloud with existing Google Game key
	public void SaveGameStateToCloud(string loGameKey)
	{
		// isSaveCalled is set before the open and cleared only in GameSaveCallback or in the final
		// failure branch of the open callback. A call made while a save is still in flight is
		// therefore dropped, not queued.
		if (!isSaveCalled)
		{
			// With no signed-in user, or with the iCloud failure flag set, nothing happens and
			// isSaveCalled stays false. The cast to PlayGamesPlatform that follows throws if
			// Social.Active is a different platform.
			if (Social.Active.localUser.authenticated && !GooglePlayServices.isiCloudLoadingFail)
			{
				isSaveCalled = true;
				// cloudStatus is a shared status string that this class overwrites at each step of
				// the save and load chains.
				GooglePlayServices.cloudStatus = "Saving progress to the cloud = ";

				((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
					loGameKey,
				   DataSource.ReadCacheOrNetwork,
				   ConflictResolutionStrategy.UseLongestPlaytime,
				   SaveGameStateToCloudCallback);
			}
		}
	}
	/// <summary>
	/// Second step of the save chain. On a successful open it serializes the current
	/// gameData.allGameData, so the snapshot sent is whatever that object holds when the callback
	/// runs, not when the save was requested.
	/// </summary>
	private void SaveGameStateToCloudCallback(SavedGameRequestStatus status, ISavedGameMetadata gameMetadata)
	{
		// A failed status and a raised iCloud failure flag both fall through to the retry branch.
		if (status == SavedGameRequestStatus.Success && !GooglePlayServices.isiCloudLoadingFail)
		{
			GooglePlayServices.cloudStatus = "SavedGameRequestStatus.Success";

			// BinaryFormatter needs AllGameData and every type nested in it to be serializable.
			// DecodeCloudData reverses this with the same formatter, so both sides must keep
			// matching type shapes.
			BinaryFormatter bf = new BinaryFormatter();
			MemoryStream mem = new MemoryStream();

			bf.Serialize(mem, gameData.allGameData);

			// ToArray copies the written bytes regardless of the stream's position, so no rewind
			// is needed here, unlike the read side.
			byte[] savedGame = mem.ToArray();

			//Capture Screenshot image
			byte[] pngCoverImg = screenshotImage != null ? screenshotImage.EncodeToPNG() : null;


			//Time
			TimeSpan currentTime = TimeSpan.FromSeconds(Time.realtimeSinceStartup);

			// The played time is seconds since this app launch, not a running total; after ten
			// minutes in the session it reports 600 seconds. UseLongestPlaytime compares this
			// value when copies conflict.
			SavedGameMetadataUpdate.Builder builder = new SavedGameMetadataUpdate.Builder()
				.WithUpdatedPlayedTime(currentTime)
				.WithUpdatedDescription("Saved Game at " + DateTime.Now);

			// The cover image is optional, so the builder is only extended when a screenshot
			// exists.
			if (pngCoverImg != null)
			{
				builder = builder.WithUpdatedPngCoverImage(pngCoverImg);
			}

			// The description embeds DateTime.Now in the device's local format and culture.
			SavedGameMetadataUpdate updatedMetadata = builder.Build();

			((PlayGamesPlatform)Social.Active).SavedGame.CommitUpdate(gameMetadata, updatedMetadata, savedGame, GameSaveCallback);
		}
		else
		{
			// Retries use the filenames "SavedGame1" and then "SavedGame2", not loGameKey. Trace:
			// the first failure moves saveCounter from 0 to 1 and opens "SavedGame1"; the second
			// moves it to 2 and opens "SavedGame2"; the third lands in the else branch below.
			if (!GooglePlayServices.isiCloudLoadingFail && saveCounter < 2)
			{
				saveCounter = saveCounter + 1;
				// The guard stays raised across the retry, so no fresh save can start until this
				// chain ends.
				isSaveCalled = true;
				GooglePlayServices.cloudStatus = "Error Saving Game: " + status;

				((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
					"SavedGame" + saveCounter,
					DataSource.ReadCacheOrNetwork,
					ConflictResolutionStrategy.UseLongestPlaytime,
					SaveGameStateToCloudCallback);
			}
			else
			{
				// End of the chain with no commit. Lowering the guard lets the next
				// SaveGameStateToCloud call try again.
				isSaveCalled = false;
			}
		}
	}

	/// <summary>
	/// True while an open or commit is in flight. It is read only by SaveGameStateToCloud.
	/// </summary>
	bool isSaveCalled;
	/// <summary>
	/// Final step of the save chain. Success and failure both just lower the guard; the status is
	/// not reported anywhere else.
	/// </summary>
	void GameSaveCallback(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		if (status == SavedGameRequestStatus.Success)
		{
			isSaveCalled = false;
		}
		else
		{
			isSaveCalled = false;
		}
	}

	public void DeleteAllCloudGames()
	{
		//Delete All Cloud Games
		for (int i = 0; i < saveGameList.Count; i++)
		{
			// Each delete is itself an asynchronous open followed by a delete in
			// OnDeleteSavedGame, so these calls only start the work.
			DeleteSavedGame(saveGameList[i].Filename);
		}
		// The list is emptied right away, before any of the deletes finish.
		saveGameList.Clear();
	}



	public void OnClickLoadDataButton()
	{

		// Start of the load chain: fetch the list of slots, then LoadAllGames picks one.
		GooglePlayServices.cloudStatus = "OnClickLoadDataButton Start";
        ((PlayGamesPlatform)Social.Active).SavedGame.FetchAllSavedGames(GooglePlayGames.BasicApi.DataSource.ReadCacheOrNetwork, LoadAllGames);
	}

	public void LoadAllGames(SavedGameRequestStatus status, List<ISavedGameMetadata> gameList)
	{
		// Only a successful fetch with at least one slot continues to open a slot. Every other
		// outcome moves to the next scene.
		if (status == SavedGameRequestStatus.Success)
		{
			if (gameList.Count > 0 && !GooglePlayServices.isiCloudLoadingFail)
			{
				isOldDataFound = true;
				// Stores the list for LoadLatestGameFromCloud, which opens whatever sits at index
				// 0 in the order the library returned.
				saveGameList = gameList;
				// isLoadCalled is a shared flag in GooglePlayServices; this class sets it whenever
				// a load has run or its result has been applied.
				GooglePlayServices.isLoadCalled = true;
				GooglePlayServices.cloudStatus = "LoadAllGames Success";

				LoadLatestGameFromCloud();
			}
			else
			{
				// With no slots, or with the iCloud failure flag set, the device has nothing to
				// restore. The cloud timer is cancelled before leaving so it does not fire
				// afterwards.
				isOldDataFound = false;
				GooglePlayServices.instance.CancelGoogleCloudTimer();
				ServerDataHandler.instance.LoadNextScene();
			}
		}
		else
		{
			// A failed fetch leaves isOldDataFound unchanged and simply continues.
			ServerDataHandler.instance.LoadNextScene();
		}
	}

	public void LoadLatestGameFromCloud()
	{
		// Indexes saveGameList[0], so it throws on an empty list. Only LoadAllGames calls it, and
		// only after filling the list with at least one slot.
		GooglePlayServices.cloudStatus = "LoadLatestGameFromCloud Start";
		((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(saveGameList[0].Filename, DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime, LoadGameStateFromCloudCallback);
	}


	//Method to Load game states to Google Cloud with specific Google Game key
	public void LoadGameStateFromCloud(string loGameKey)
	{

		// Fails fast before opening a slot. MainMenuState.instance must exist in the active scene
		// for the popup call.
		if (!MenuSystem.CheckInternetConnection () || GooglePlayServices.isiCloudLoadingFail) 
		{
			MainMenuState.instance.ShowNoInternetPopup ();
			return;
		}
		((PlayGamesPlatform)Social.Active).SavedGame.OpenWithAutomaticConflictResolution(
			loGameKey,
			DataSource.ReadCacheOrNetwork,
			ConflictResolutionStrategy.UseLongestPlaytime,
			LoadGameStateFromCloudCallback);
	}
	/// <summary>
	/// Second step of the load chain. The status is not checked; whether the open worked is decided
	/// by whether metadata came back.
	/// </summary>
	private void LoadGameStateFromCloudCallback(SavedGameRequestStatus status, ISavedGameMetadata gameMetadata)
	{
		GooglePlayServices.cloudStatus = "LoadGameStateFromCloudCallback called";
		// Connectivity is checked again because it may have dropped while the asynchronous open
		// was pending.
		if (!MenuSystem.CheckInternetConnection () || GooglePlayServices.isiCloudLoadingFail) 
		{
			GooglePlayServices.cloudStatus = "LoadGameStateFromCloudCallback Load Game Error";
			MainMenuState.instance.ShowNoInternetPopup ();
			return;
		}
		if (gameMetadata != null && !GooglePlayServices.isiCloudLoadingFail)
		{
			// Remembering the opened filename makes later saves, and the mobile-choice delete,
			// target this same slot.
			gameKey = gameMetadata.Filename;
			GooglePlayServices.cloudStatus = "LoadGameStateFromCloudCallback OK";
			((PlayGamesPlatform)Social.Active).SavedGame.ReadBinaryData(gameMetadata, LoadGameCallback);
		}
		else
		{
			GooglePlayServices.cloudStatus = "LoadGameStateFromCloudCallback Fail";
			// No metadata means nothing could be opened, so loading moves on without cloud data.
			ServerDataHandler.instance.LoadNextScene();
		}

	}
	/// <summary>
	/// Last step of the load chain. The GooglePlayServices flag and timer are settled first so that
	/// every branch below, including early returns, leaves the timer cancelled.
	/// </summary>
	public void LoadGameCallback(SavedGameRequestStatus status, byte[] data)
	{
		Debug.Log ("LoadGameCallback");
		GooglePlayServices.isLastCloudCalloutCompleted = true;
        GooglePlayServices.instance.CancelGoogleCloudTimer();
		if (status == SavedGameRequestStatus.Success)
		{
			Debug.Log ("SavedGameRequestStatus.Success");
            GooglePlayServices.cloudStatus = "LoadGameCallback Enter";
			if (!MenuSystem.CheckInternetConnection() || GooglePlayServices.isiCloudLoadingFail)
			{
				GooglePlayServices.cloudStatus = "LoadGameCallback No Internet";
				MainMenuState.instance.ShowNoInternetPopup();
				return;
			}
			// Empty bytes only clear isOldDataFound. This method then shows no popup and loads no
			// scene on that path.
			if (data.Length == 0)
			{
				isOldDataFound = false;
			}
			else
			{
				isOldDataFound = true;
				// DecodeCloudData writes gameData.allGameData. When deserializing throws, it sets
				// the field to null and already loads the next scene, which is why the null check
				// returns without doing more.
				DecodeCloudData(data);
				if (gameData.allGameData == null)
					return;

				bool isCompareSuccess = false;
				Global.LoadStarsAchievedPerLevel();  //To compare with cloud


				// Any difference in TC, TG, city progress, PL, or (at equal PL) PX marks a
				// conflict. Example: device PL 5 and PX 120 against cloud level 5 and experience
				// 80 differs only in PX and still counts.
				if ((GameManager.TC - gameData.allGameData.coins != 0) || GameManager.TG - gameData.allGameData.gems != 0 || (!IsCityDataSame()) ||
					(PlayerExperience.PL - gameData.allGameData.playerLevel != 0) || ((PlayerExperience.PL - gameData.allGameData.playerLevel == 0) && ((PlayerExperience.PX - gameData.allGameData.playerExperience) != 0)))
				{
					isCompareSuccess = true;
				}
				// This device state overrides the comparison. It then skips the choice popup and
				// goes through SyncData, which with isOldDataFound true opens the success popup
				// and so restores the cloud copy.
				if (GameManager.TC == 0 && GameManager.TG == 0 && PlayerExperience.PL == 1 && PlayerExperience.PX == 0)
				{
					isCompareSuccess = false;
				}
				// The outcome depends only on isCompareSuccess, because the first clause already
				// requires it.
				if ((GooglePlayServices.isResetDone && isCompareSuccess) || isCompareSuccess)
				{
					// Fills both panels and sets isCloudXPGreater and isCloudXPSame, which
					// OnClickConfirm reads later.
					SetResetSyncPopUp(gameData);   //Set Display Values
					resetSyncPopUp.SetActive(true);
				}
				else
				{
					// With no conflict the cloud copy is applied through SyncData, unless the
					// player earlier chose not to sync, in which case loading simply continues.
					if (!GooglePlayServices.isNoSyncClicked)
					{
						SyncData();
					}
					else
					{
						ServerDataHandler.instance.LoadNextScene();
					}
				}
			}
		}
		else
		{
			// A failed binary read continues without cloud data.
			ServerDataHandler.instance.LoadNextScene();
		}
	}

	bool IsCityDataSame()
    {
		// Refreshes Global's city arrays before they are compared with the decoded copy.
		Global.LoadCityDetails();
		bool isSame = true;
		int cloudUnlockedCity = 0;
		int mobUnlockedCity = 0;
        // First compares only how many cities are unlocked on each side. Device {0,1} and cloud
        // {0,2} both count two, so this check alone treats them as equal.
        for(int i= 0; i < Global.citiesUnlocked.Length; i++)
        {
            if (Global.citiesUnlocked[i])
            {
				mobUnlockedCity++;
            }
        }
        for (int i = 0; i < gameData.allGameData.city.Length; i++)
        {
			if (gameData.allGameData.city[i].isUnlocked)
			{
				cloudUnlockedCity++;
			}
		}
        // Levels are compared only when the counts match. A count mismatch already means the data
        // is different.
        if (cloudUnlockedCity - mobUnlockedCity == 0)
        {
			for (int i = 0; i < gameData.allGameData.city.Length; i++)
			{
				// The break comes after index totalCitiesImplemented, so indices 0 through that
				// value are checked; with a value of 6, that is seven cities.
				// Global.latestLevelUnlocked must have an entry for each of them.
				if (i > Global.totalCitiesImplemented)
					break;
				// Example: cloud unlockedLevels 12 against a device value of 10 for the same city
				// makes the result false.
				if (gameData.allGameData.city[i].unlockedLevels - Global.latestLevelUnlocked[i] != 0)
				{
					isSame = false;
				}
			}
		}
        else
        {
			isSame = false;
		}
		

		return isSame;
	}
	/// <summary>
	/// Confirming or dismissing the success popup is where the cloud copy is applied.
	/// WriteCloudDataToLocal loads the next scene itself, and the popup is hidden after that call
	/// returns.
	/// </summary>
	public void DisableResetSyncSuccessPopUp()
	{
		GooglePlayServices.isLoadCalled = true;
		GooglePlayServices.instance.CancelGoogleCloudTimer();
		GooglePlayServices.cloudStatus = "CancelGoogleCloudTimer1";
		WriteCloudDataToLocal(gameData);
		resetSyncSuccessPopUp.SetActive(false);
	}
	/// <summary>
	/// Asks again only when the choice throws away the side with more XP: keep mobile (2) while
	/// cloud is ahead, or restore cloud (1) while mobile is ahead and the two are not equal. Equal
	/// XP sets isCloudXPGreater, so option 2 is prompted and option 1 applies at once.
	/// </summary>
	public void OnClickConfirm()
    {
        if (isCloudXPGreater && syncOptionChosen == 2)
        {
            cloudConfirmationPopUp.SetActive(true);
        }
        else if (!isCloudXPGreater && syncOptionChosen == 1 && !isCloudXPSame)
        {
            cloudConfirmationPopUp.SetActive(true);
        }
        else
        {
            OnClickApply();
        }
    }

	public void OnClickCancel()
    {
		// Leaves the comparison popup open so the player can pick again.
		cloudConfirmationPopUp.SetActive(false);
	}
	public void OnClickApply()
	{
		// Clears the reset marker before acting on the choice.
		GooglePlayServices.isResetDone = false;
		instance.resetSyncPopUp.SetActive(false);
		switch (syncOptionChosen)
		{
			case 1:
				// Option 1 goes through SyncData. With isOldDataFound true it shows the success
				// popup, and closing that popup writes the cloud data.
				instance.SyncData();
				break;
			case 2:
				// Option 2 deletes the slot that was just loaded (its filename is in gameKey). The
				// device state is left as it is, and the game moves on.
				instance.DeleteSavedGame(gameKey);
				GooglePlayServices.isLoadCalled = true;
                GooglePlayServices.instance.CancelGoogleCloudTimer();
				GooglePlayServices.cloudStatus = "CancelGoogleCloudTimer2";
				ServerDataHandler.instance.LoadNextScene();
				break;

		}
	}
    /// <summary>
    /// Set by SetResetSyncPopUp. True when cloud XP is higher or equal, since ties fall into the
    /// cloud branch.
    /// </summary>
    bool isCloudXPGreater;
    /// <summary>
    /// Only assigned in the branch where the mobile side is not ahead. OnClickConfirm uses it to
    /// skip the prompt when XP is equal.
    /// </summary>
    bool isCloudXPSame;
    public void SetResetSyncPopUp(GameData cloudGameData)
	{
        //Deciding which side should have Gray/Blue
        Debug.Log ("in SetResetSyncPopUp");
		// Both panels start grey with grey bars. OnClickSelectSyncOption recolours the chosen
		// side.
		cloudData.parentBg.sprite = cloudPopUpGreyImages[0];
		cloudData.xpImage.sprite = cloudPopUpGreyImages[1];
		cloudData.coinsImage.sprite = cloudPopUpGreyImages[2];
		cloudData.gemsImage.sprite = cloudPopUpGreyImages[3];

		cloudData.xpProgressBar.color = greyProgressBar;
		cloudData.coinsProgressBar.color = greyProgressBar;
		cloudData.gemsProgressBar.color = greyProgressBar;

		mobileData.parentBg.sprite = cloudPopUpGreyImages[0];
		mobileData.xpImage.sprite = cloudPopUpGreyImages[1];
		mobileData.coinsImage.sprite = cloudPopUpGreyImages[2];
		mobileData.gemsImage.sprite = cloudPopUpGreyImages[3];

		mobileData.xpProgressBar.color = greyProgressBar;
		mobileData.coinsProgressBar.color = greyProgressBar;
		mobileData.gemsProgressBar.color = greyProgressBar;
		//Loading Level, XP, Coins, Gems, Time on Both side
		PlayerExperience.Target = UpgradeManager.playerXP.target[PlayerExperience.PL - 1];
		// Also rewrites PlayerExperience.Target from the XP table at index PL - 1, so PL must be
		// at least 1 and within that table's length.
		mobileData.xp.text = PlayerExperience.PL + " (" + PlayerExperience.PX + "/" + UpgradeManager.playerXP.target[PlayerExperience.PL - 1] + ")";
		mobileData.coins.text = GameManager.TC.ToString();
        mobileData.gems.text = GameManager.TG.ToString();

		// Both time labels show the current device time when the popup opens, not the time of
		// either save.
		mobileData.time.text = DateTime.Now.ToString();
		Debug.Log ("in setting cloud data");
		// The cloud line shows the target stored in the save rather than a value looked up from
		// the device's XP table.
		cloudData.xp.text = gameData.allGameData.playerLevel + " (" + gameData.allGameData.playerExperience + "/" + gameData.allGameData.playerExperienceTarget + ")";
		cloudData.coins.text = gameData.allGameData.coins.ToString();
		cloudData.gems.text = gameData.allGameData.gems.ToString();

		cloudData.time.text = DateTime.Now.ToString();
        //Comparing CloudGameData with Mobile Data;
        Debug.Log ("in compare isCloudXPGreater");
        // The only caller in this class passes gameData, so the text above (which reads the field)
        // and these comparisons (which read the parameter) use the same object. Mobile wins XP
        // with a higher PL, or with equal PL and more PX.
        if (PlayerExperience.PL > cloudGameData.allGameData.playerLevel || (PlayerExperience.PL == cloudGameData.allGameData.playerLevel && PlayerExperience.PX > cloudGameData.allGameData.playerExperience))
        {
            mobileData.xpProgressBar.fillAmount = 1f;  							//Blue
            cloudData.xpProgressBar.fillAmount = 0.5f;							//Grey
			isCloudXPGreater = false;
			Debug.Log ("in isCloudXPGreater false");
		}
        else
        {
			// Example: mobile at PL 4 with PX 50 and cloud at level 4 with experience 50 counts as
			// equal, so the cloud bar is full and isCloudXPSame is true.
			if ((PlayerExperience.PL == cloudGameData.allGameData.playerLevel && PlayerExperience.PX == cloudGameData.allGameData.playerExperience))
			{
				isCloudXPSame = true;
				Debug.Log ("in isCloudXPSame true");
			}
			else
			{
				isCloudXPSame = false;
				Debug.Log ("in isCloudXPSame false");
			}
			isCloudXPGreater = true;
            mobileData.xpProgressBar.fillAmount = 0.5f;
            cloudData.xpProgressBar.fillAmount = 1f;
        }
		Debug.Log ("in set xp progress bar");
		//Comparing Coins
		if (GameManager.TC > cloudGameData.allGameData.coins)
        {
            // Mobile gets the full coin bar only when strictly ahead, so equal coins give the
            // cloud side the full bar.
            mobileData.coinsProgressBar.fillAmount = 1f;
            cloudData.coinsProgressBar.fillAmount = 0.5f;
        }
        else
        {
            mobileData.coinsProgressBar.fillAmount = 0.5f;
            cloudData.coinsProgressBar.fillAmount = 1f;
        }
		Debug.Log ("in set coins progress bar");
		//Comparing Gems
		if (GameManager.TG > cloudGameData.allGameData.gems)
        {
            // Gems follow the same rule as coins: equal amounts give the cloud side the full bar.
            mobileData.gemsProgressBar.fillAmount = 1f;
            cloudData.gemsProgressBar.fillAmount = 0.5f;
        }
        else
        {
            mobileData.gemsProgressBar.fillAmount = 0.5f;
            cloudData.gemsProgressBar.fillAmount = 1f;
        }
		Debug.Log ("in set gems progress bar");
		// Empty values override the bars set above. For example, a cloud save with 0 gems shows an
		// empty cloud gem bar even though ties set it to full.
		if (GameManager.TG == 0)
			mobileData.gemsProgressBar.fillAmount = 0;
		if (GameManager.TC == 0)
			mobileData.coinsProgressBar.fillAmount = 0;
		// The mobile XP bar counts as empty at PL 1 with PX 0, while the cloud XP bar counts as
		// empty only at stored level 0.
		if (PlayerExperience.PX == 0 && PlayerExperience.PL == 1)
			mobileData.xpProgressBar.fillAmount = 0;
		if (cloudGameData.allGameData.gems == 0)
			cloudData.gemsProgressBar.fillAmount = 0;
		if (cloudGameData.allGameData.coins == 0)
			cloudData.coinsProgressBar.fillAmount = 0;
		if (cloudGameData.allGameData.playerLevel == 0)
			cloudData.xpProgressBar.fillAmount = 0;
		Debug.Log ("compare data");
	}

    //Button Function
    public void OnClickSelectSyncOption(int option)
	{
		// Records the choice for OnClickConfirm and OnClickApply, and enables the confirm button
		// whatever the value.
		syncOptionChosen = option;
		resetSyncConfirmButton[0].SetActive(false);
		resetSyncConfirmButton[1].SetActive(true);
		switch (option)
		{
			case 1: //Restore Cloud Data

				// Option 1 highlights the cloud panel in blue with green bars and greys out the
				// mobile panel.
				cloudData.parentBg.sprite = cloudPopUpBlueImages[0];
				cloudData.xpImage.sprite = cloudPopUpBlueImages[1];
				cloudData.coinsImage.sprite = cloudPopUpBlueImages[2];
				cloudData.gemsImage.sprite = cloudPopUpBlueImages[3];

				cloudData.xpProgressBar.color = greenProgressBar;
				cloudData.coinsProgressBar.color = greenProgressBar;
				cloudData.gemsProgressBar.color = greenProgressBar;

				mobileData.parentBg.sprite = cloudPopUpGreyImages[0];
				mobileData.xpImage.sprite = cloudPopUpGreyImages[1];
				mobileData.coinsImage.sprite = cloudPopUpGreyImages[2];
				mobileData.gemsImage.sprite = cloudPopUpGreyImages[3];

				mobileData.xpProgressBar.color = greyProgressBar;
				mobileData.coinsProgressBar.color = greyProgressBar;
				mobileData.gemsProgressBar.color = greyProgressBar;

				resetSyncRadioButton[0].SetActive(true);
				resetSyncRadioButton[1].SetActive(false);
				break;

			case 2: //Keep Mobile Data

				// Option 2 reverses the highlight so the mobile panel is the chosen one.
				cloudData.parentBg.sprite = cloudPopUpGreyImages[0];
				cloudData.xpImage.sprite = cloudPopUpGreyImages[1];
				cloudData.coinsImage.sprite = cloudPopUpGreyImages[2];
				cloudData.gemsImage.sprite = cloudPopUpGreyImages[3];

				cloudData.xpProgressBar.color = greyProgressBar;
				cloudData.coinsProgressBar.color = greyProgressBar;
				cloudData.gemsProgressBar.color = greyProgressBar;

				mobileData.parentBg.sprite = cloudPopUpBlueImages[0];
				mobileData.xpImage.sprite = cloudPopUpBlueImages[1];
				mobileData.coinsImage.sprite = cloudPopUpBlueImages[2];
				mobileData.gemsImage.sprite = cloudPopUpBlueImages[3];

				mobileData.xpProgressBar.color = greenProgressBar;
				mobileData.coinsProgressBar.color = greenProgressBar;
				mobileData.gemsProgressBar.color = greenProgressBar;

				resetSyncRadioButton[0].SetActive(false);
				resetSyncRadioButton[1].SetActive(true);
				break;
		}
	}

	//Method to Decode CloudData
	public void DecodeCloudData(byte[] cloudData)
	{
        // Three outcomes: empty input moves to the next scene; no connection shows a popup and
        // leaves gameData.allGameData unchanged; otherwise the bytes are deserialized into it.
        if (cloudData.Length == 0)
        {
			ServerDataHandler.instance.LoadNextScene();
			return;
        }
		if (!MenuSystem.CheckInternetConnection())
		{
			MainMenuState.instance.ShowNoInternetPopup();
			return;
		}
		MemoryStream mem = new MemoryStream();

		BinaryFormatter bf = new BinaryFormatter();

		// Write leaves the stream position at the end. Without the reset to 0, Deserialize would
		// start reading at the end and throw.
		mem.Write(cloudData, 0, cloudData.Length);
		mem.Position = 0;

		try
		{
			// The cast fails if the stored object is not an AllGameData, and that failure is
			// handled by the catch below.
			gameData.allGameData = (AllGameData)bf.Deserialize(mem);
			string allGameDataJSON = JsonUtility.ToJson(gameData.allGameData);
		}
		catch (Exception e)
		{
			Debug.Log("Decode CLoud Data Exception = " + e.Message);
			// Null signals the failure to LoadGameCallback, which returns at once because the next
			// scene is already being loaded here.
			gameData.allGameData = null;
			ServerDataHandler.instance.LoadNextScene();
		}
	}

	public void CheckOldData()
	{
		// Which prompt appears depends on whether the load chain found usable cloud bytes.
		// CitySelectionState.instance must be live when this runs.
		if (isOldDataFound)
		{
			CitySelectionState.instance.syncSuccessText.text = ("It seems like your game's progress is out of date.\nWould you like us to update it from the server?\n\n" +
					 "CAUTION: Choosing 'NO' will overwrite the cloud \ndata with your current progress.");
        }
        else
        {
			CitySelectionState.instance.syncSuccessText.text = ("Would you like us to save your progress with your Google account? This will ensure that you can reinstall or play on multiple devices without losing your progress.");
		}
		// The same popup object is shown in both cases; only its text differs.
		CitySelectionState.instance.syncSuccess.SetActive(true);

	}
	public void SyncData()
	{
        // With old data found this only opens the success popup, and the actual write happens when
        // that popup is closed. Without old data there is nothing to restore.
        if (isOldDataFound)
        {
			resetSyncSuccessPopUp.SetActive(true);
		}
		else
        {
			ServerDataHandler.instance.LoadNextScene();
		}
	}



	public void OnClickNoSync()
	{
		// Records the refusal for GooglePlayServices. WriteCloudDataToLocal sets it back to false.
		GooglePlayServices.userClickNoSave = true;
		syncSuccesPopUp.SetActive(false);
		ServerDataHandler.instance.LoadNextScene();
	}

	public void ShowSelectUI(string loGameKey)
	{
		// Shows the library's own saved-game picker with up to five entries, no option to create a
		// slot, and deletion allowed. The result goes to OnSavedGameSelected.
		uint maxNumToDisplay = 5;
		bool allowCreateNew = false;
		bool allowDelete = true;

		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		savedGameClient.ShowSelectSavedGameUI(loGameKey,
			maxNumToDisplay,
			allowCreateNew,
			allowDelete,
			OnSavedGameSelected);
	}

	public void OnSavedGameSelected(SelectUIStatus status, ISavedGameMetadata game)
	{
		if (status == SelectUIStatus.SavedGameSelected)
		{
		}
	}

	/// <summary>
	/// Capture Screenshot.
	/// </summary>

	public void CaptureScreenshot()
	{
		//Capture Screenshot Image
		screenshotImage = new Texture2D(Screen.width, Screen.height);
		// The texture is the full screen size, and ReadPixels copies the currently active render
		// target into it.
		screenshotImage.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
		// Apply finalizes the pixels. The texture then stays in screenshotImage as the cover for
		// every save until the next capture.
		screenshotImage.Apply();
	}
	public void OnClickSaveDataButton()
	{		
		// Returns only when offline and the iCloud failure flag is clear. When offline with the
		// flag set it continues, but SaveGameStateToCloud then does nothing because it checks that
		// flag.
		if (!MenuSystem.CheckInternetConnection() && !GooglePlayServices.isiCloudLoadingFail)
		{
			GooglePlayServices.cloudStatus = "Cloud Data Not Saved";
			return;
		}

		// When there is no snapshot yet, an object is created and GameData.instance is asked to
		// size its arrays.
		if (gameData.allGameData == null)
		{
			gameData.allGameData = new AllGameData();

			GameData.instance.DefineSize();
		}
		// Runs DefineSize once per session through the static isSaveDataCalled, even if a snapshot
		// already exists.
		if (!isSaveDataCalled)
		{
			GameData.instance.DefineSize();
			isSaveDataCalled = true;
		}
        // From here on the snapshot is the object held by the GameData component on this
        // GameObject, so that component must exist. Its city, level, mission, achievement and
        // challenge arrays must already be allocated, because the code below indexes into them.
        gameData.allGameData = GetComponent<GameData>().allGameData;
		gameData.allGameData.isGoogleplayLoggedinOnce = Global.isGoogleplayLoggedinOnce;
		gameData.allGameData.isTwitterFollowed = StoreMenuState.isTwitterFollowed;
		gameData.allGameData.twitterFollowedPopShown = StoreMenuState.twitterFollowedPopShown;


		// Scalar progress is copied as is. Only the XP target is read from
		// PlayerExperience.Target, which SetResetSyncPopUp may have rewritten.
		gameData.allGameData.coins = GameManager.TC;

		gameData.allGameData.isAutoCookerEnabledForAsian = Global.isAutoCookerEnabledForAsian;
		gameData.allGameData.isAutoCookerUnlockedForAsian = Global.isAutoCookerUnlockedForAsian;
		gameData.allGameData.isAutoCookerPurchasedForAsian = Global.isAutoCookerPurchasedForAsian;
		gameData.allGameData.IsCityUnlockOnboardingDone = Global.IsCityUnlockOnBoardingDone;
		
		gameData.allGameData.gems = GameManager.TG;
		gameData.allGameData.playerExperience = PlayerExperience.PX;
		gameData.allGameData.playerExperienceTarget = PlayerExperience.Target;
		gameData.allGameData.playerLevel = PlayerExperience.PL;

		gameData.allGameData.isAutoCookerUnlockedForPasta = Global.isAutoCookerUnlockedForPasta;
		gameData.allGameData.isAutoCookerEnabledForPasta = Global.isAutoCookerEnabledForPasta;
		gameData.allGameData.isAutoCookerPurchased = Global.isAutoCookerPurchased;

		gameData.allGameData.isAutoCookerEnabledForMaxicon = Global.isAutoCookerEnabledForMaxicon;
		gameData.allGameData.isAutoCookerUnlockedForMaxicon = Global.isAutoCookerUnlockedForMaxicon;
		gameData.allGameData.isAutoCookerPurchasedForMaxicon = Global.isAutoCookerPurchasedForMaxicon;

		gameData.allGameData.canShowPitchingSystem = Global.canShowPitchingSystem;
		gameData.allGameData.isPitchingSystemVariableSet = Global.isPitchingSystemVariableSet;

		// Starter-pack and purchase state from PitchSystem travels with the save, and
		// WriteCloudDataToLocal restores it.
		gameData.allGameData.IsStarterPackTimerEnded = PitchSystem.IsStarterPackTimerEnded;
		gameData.allGameData.IsStarterPackTimerStarted = PitchSystem.IsStarterPackTimerStarted;
		gameData.allGameData.IsStarterPackShown = PitchSystem.IsStarterPackShown;
		gameData.allGameData.IsPurchasedHigherThanStarterPack = PitchSystem.IsPurchasedHigherThanStarterPack;
		gameData.allGameData.PurchasedIAP_ID = PitchSystem.PurchasedIAP_ID;
		gameData.allGameData.CityIDStr = PitchSystem.CityIDStr;
		gameData.allGameData.IsPurchasedStarterPack = PitchSystem.IsPurchasedStarterPack;

		for (int i = 0; i < Global.citiesUnlocked.Length; i++)
		{
			// Cities are copied for indices 0 through totalCitiesImplemented, and never past the
			// end of Global.citiesUnlocked.
			if (i > Global.totalCitiesImplemented)
				break;
			gameData.allGameData.city[i].isUnlocked = Global.citiesUnlocked[i];
			gameData.allGameData.city[i].allStarLevelsCountPerCity = Global.allStarLevelsCountPerCity[i];
			gameData.allGameData.city[i].lastLevelPopUpShowedPerCity = Global.lastLevelPopUpShowedPerCity[i];
		}
		for (int i = 0; i < Global.starsAchievedPerLevel.Length; i++)
		{
			// starsInEachLevel must be at least as long as Global.starsAchievedPerLevel.
			gameData.allGameData.starsInEachLevel[i] = Global.starsAchievedPerLevel[i];
		}

		for (int i = 0; i < Global.latestLevelUnlocked.Length; i++)
		{
			if (i > Global.totalCitiesImplemented)
				break;
			// Stored per city and compared later by IsCityDataSame against
			// Global.latestLevelUnlocked.
			gameData.allGameData.city[i].unlockedLevels = Global.latestLevelUnlocked[i];
		}

		//Upgrade Data;
		for (int i = 0; i < Global.citiesUnlocked.Length; i++)
		{
			// Upgrade snapshots per city. City 0 reads the flat level arrays, and cities 1 to 6
			// read row i - 1 of the two-dimensional newCities arrays.
			if (i > Global.totalCitiesImplemented)
				break;
			switch (i)
			{

				case 0:

					// City 0's products array needs at least as many slots as productUpgradeLevel.
					// Each entry is rebuilt, so no values remain from a previous snapshot.
					for (int j = 0; j < UpgradeManager.productUpgradeLevel.Length; j++)
					{
						gameData.allGameData.city[i].products[j] = new SaveKitchenProducts();
						gameData.allGameData.city[i].products[j].level = UpgradeManager.productUpgradeLevel[j];
						gameData.allGameData.city[i].products[j].name = UpgradeManager.productUpgradePerCity[i].productUpgrade[j].productName;
						// An item counts as unlocked once Global.levelNumber reaches its unlock
						// level. With unlockLevel 8, a levelNumber of 8 marks it unlocked and 7
						// leaves it locked.
						if (Global.levelNumber >= UpgradeManager.productUpgradePerCity[i].productUpgrade[j].unlockLevel)
						{
							gameData.allGameData.city[i].products[j].isUnlocked = true;
						}
						else
						{
							gameData.allGameData.city[i].products[j].isUnlocked = false;
						}

					}
					for (int j = 0; j < UpgradeManager.applianceUpgradeLevel.Length; j++)
					{
						gameData.allGameData.city[i].appliances[j] = new SaveKitchenAppliances();
						gameData.allGameData.city[i].appliances[j].level = UpgradeManager.applianceUpgradeLevel[j];
						gameData.allGameData.city[i].appliances[j].name = UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].applianceName;

						if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].unlockLevel)
						{
							gameData.allGameData.city[i].appliances[j].isUnlocked = true;
						}
						else
						{
							gameData.allGameData.city[i].appliances[j].isUnlocked = false;
						}
					}
					for (int j = 0; j < UpgradeManager.ingredientUpgradeLevel.Length; j++)
					{
						gameData.allGameData.city[i].ingredients[j] = new SaveKitchenIngredients();
						gameData.allGameData.city[i].ingredients[j].level = UpgradeManager.ingredientUpgradeLevel[j];
						gameData.allGameData.city[i].ingredients[j].name = UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].ingredientName;

						if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].unlockLevel)
						{
							gameData.allGameData.city[i].ingredients[j].isUnlocked = true;
						}
						else
						{
							gameData.allGameData.city[i].ingredients[j].isUnlocked = false;
						}
					}

					// The exterior snapshot reads the per-city interiorUpgrade entries. An entry
					// counts as unlocked when its upgradeLevel is above 0.
					for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
					{
						gameData.allGameData.city[i].exteriorUpgrades[j] = new SaveExteriorUpgrades();
						gameData.allGameData.city[i].exteriorUpgrades[j].level = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel;
						gameData.allGameData.city[i].exteriorUpgrades[j].name = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].name;
						if (UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel > 0)
						{
							gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = true;
						}
						else
						{
							gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = false;
						}
					}
					break;
				case 1:
                    // The missing product, appliance and ingredient arrays are sized from the
                    // second dimension of the newCities level arrays.
                    if (gameData.allGameData.city[i].products == null)
                        gameData.allGameData.city[i].products = new SaveKitchenProducts[UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].appliances == null)
                        gameData.allGameData.city[i].appliances = new SaveKitchenAppliances[UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].ingredients == null)
                        gameData.allGameData.city[i].ingredients = new SaveKitchenIngredients[UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1)];
                    // The else belongs only to this null check. When exteriorUpgrades was null it
                    // is allocated and none of this city's entries are filled on this call; they
                    // are filled on a later call, once all four arrays exist.
                    if (gameData.allGameData.city[i].exteriorUpgrades == null)
                        gameData.allGameData.city[i].exteriorUpgrades = new SaveExteriorUpgrades[UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length];
                    else
                    {
						// The loop covers the full row length, but only the first entries that
						// have definitions get values. With a row length of 8 and six defined
						// products, entries 6 and 7 stay as fresh objects with default fields.
						for (int j = 0; j < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].products[j] = new SaveKitchenProducts();
							if (j < UpgradeManager.productUpgradePerCity[i].productUpgrade.Length)
							{
								// City i is stored in row i - 1 because city 0 uses the flat
								// arrays; city 1 reads row 0.
								gameData.allGameData.city[i].products[j].level = UpgradeManager.newCitiesProductUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].products[j].name = UpgradeManager.productUpgradePerCity[i].productUpgrade[j].productName;
								if (Global.levelNumber >= UpgradeManager.productUpgradePerCity[i].productUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].products[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].products[j].isUnlocked = false;
								}
							}

						}
						for (int j = 0; j < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].appliances[j] = new SaveKitchenAppliances();
							if (j < UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade.Length)
							{
								gameData.allGameData.city[i].appliances[j].level = UpgradeManager.newCitiesApplianceUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].appliances[j].name = UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].applianceName;
								if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = false;
								}
							}

						}
						for (int j = 0; j < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].ingredients[j] = new SaveKitchenIngredients();
							if (j < UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade.Length)
							{
								gameData.allGameData.city[i].ingredients[j].level = UpgradeManager.newCitiesIngredientUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].ingredients[j].name = UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].ingredientName;
								if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = false;
								}
							}

						}

						// Exterior entries follow the same rule as for city 0: unlocked when
						// upgradeLevel is above 0.
						for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
						{
							gameData.allGameData.city[i].exteriorUpgrades[j] = new SaveExteriorUpgrades();
							gameData.allGameData.city[i].exteriorUpgrades[j].level = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel;
							gameData.allGameData.city[i].exteriorUpgrades[j].name = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].name;
							if (UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel > 0)
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = true;
							}
							else
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = false;
							}
						}
					}
					break;

				// Same handling as city 1, reading row 1 of the newCities arrays.
				case 2:
                    if (gameData.allGameData.city[i].products == null)
                        gameData.allGameData.city[i].products = new SaveKitchenProducts[UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].appliances == null)
                        gameData.allGameData.city[i].appliances = new SaveKitchenAppliances[UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].ingredients == null)
                        gameData.allGameData.city[i].ingredients = new SaveKitchenIngredients[UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].exteriorUpgrades == null)
                        gameData.allGameData.city[i].exteriorUpgrades = new SaveExteriorUpgrades[UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length];
                    else
                    {
						for (int j = 0; j < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].products[j] = new SaveKitchenProducts();
							if (j < UpgradeManager.productUpgradePerCity[i].productUpgrade.Length)
							{
								gameData.allGameData.city[i].products[j].level = UpgradeManager.newCitiesProductUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].products[j].name = UpgradeManager.productUpgradePerCity[i].productUpgrade[j].productName;
								if (Global.levelNumber >= UpgradeManager.productUpgradePerCity[i].productUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].products[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].products[j].isUnlocked = false;
								}
							}
						}
						for (int j = 0; j < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].appliances[j] = new SaveKitchenAppliances();
							if (j < UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade.Length)
							{
								gameData.allGameData.city[i].appliances[j].level = UpgradeManager.newCitiesApplianceUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].appliances[j].name = UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].applianceName;
								if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = false;
								}
							}
						}
						for (int j = 0; j < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].ingredients[j] = new SaveKitchenIngredients();
							if (j < UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade.Length)
							{
								gameData.allGameData.city[i].ingredients[j].level = UpgradeManager.newCitiesIngredientUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].ingredients[j].name = UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].ingredientName;
								if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = false;
								}
							}
						}

						for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
						{
							gameData.allGameData.city[i].exteriorUpgrades[j] = new SaveExteriorUpgrades();
							gameData.allGameData.city[i].exteriorUpgrades[j].level = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel;
							gameData.allGameData.city[i].exteriorUpgrades[j].name = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].name;
							if (UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel > 0)
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = true;
							}
							else
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = false;
							}
						}
					}
					break;

				// Same handling as city 1, reading row 2 of the newCities arrays.
				case 3:
                    if (gameData.allGameData.city[i].products == null)
                        gameData.allGameData.city[i].products = new SaveKitchenProducts[UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].appliances == null)
                        gameData.allGameData.city[i].appliances = new SaveKitchenAppliances[UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].ingredients == null)
                        gameData.allGameData.city[i].ingredients = new SaveKitchenIngredients[UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].exteriorUpgrades == null)
                        gameData.allGameData.city[i].exteriorUpgrades = new SaveExteriorUpgrades[UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length];
                    else
                    {
						for (int j = 0; j < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].products[j] = new SaveKitchenProducts();
							if (j < UpgradeManager.productUpgradePerCity[i].productUpgrade.Length)
							{
								gameData.allGameData.city[i].products[j].level = UpgradeManager.newCitiesProductUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].products[j].name = UpgradeManager.productUpgradePerCity[i].productUpgrade[j].productName;
								if (Global.levelNumber >= UpgradeManager.productUpgradePerCity[i].productUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].products[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].products[j].isUnlocked = false;
								}
							}
						}
						for (int j = 0; j < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].appliances[j] = new SaveKitchenAppliances();
							if (j < UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade.Length)
							{
								gameData.allGameData.city[i].appliances[j].level = UpgradeManager.newCitiesApplianceUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].appliances[j].name = UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].applianceName;
								if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = false;
								}
							}
						}

						for (int j = 0; j < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].ingredients[j] = new SaveKitchenIngredients();
							if (j < UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade.Length)
							{
								gameData.allGameData.city[i].ingredients[j].level = UpgradeManager.newCitiesIngredientUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].ingredients[j].name = UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].ingredientName;
								if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = false;
								}
							}
						}

						for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
						{
							gameData.allGameData.city[i].exteriorUpgrades[j] = new SaveExteriorUpgrades();
							gameData.allGameData.city[i].exteriorUpgrades[j].level = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel;
							gameData.allGameData.city[i].exteriorUpgrades[j].name = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].name;
							if (UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel > 0)
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = true;
							}
							else
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = false;
							}
						}
					}
					break;

				// Same handling as city 1, reading row 3 of the newCities arrays.
				case 4:
                    if (gameData.allGameData.city[i].products == null)
                        gameData.allGameData.city[i].products = new SaveKitchenProducts[UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].appliances == null)
                        gameData.allGameData.city[i].appliances = new SaveKitchenAppliances[UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].ingredients == null)
                        gameData.allGameData.city[i].ingredients = new SaveKitchenIngredients[UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].exteriorUpgrades == null)
                        gameData.allGameData.city[i].exteriorUpgrades = new SaveExteriorUpgrades[UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length];
                    else
                    {
						for (int j = 0; j < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].products[j] = new SaveKitchenProducts();
							if (j < UpgradeManager.productUpgradePerCity[i].productUpgrade.Length)
							{
								gameData.allGameData.city[i].products[j].level = UpgradeManager.newCitiesProductUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].products[j].name = UpgradeManager.productUpgradePerCity[i].productUpgrade[j].productName;

								if (Global.levelNumber >= UpgradeManager.productUpgradePerCity[i].productUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].products[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].products[j].isUnlocked = false;
								}
							}
						}
						for (int j = 0; j < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].appliances[j] = new SaveKitchenAppliances();
							if (j < UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade.Length)
							{
								gameData.allGameData.city[i].appliances[j].level = UpgradeManager.newCitiesApplianceUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].appliances[j].name = UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].applianceName;
								if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = false;
								}
							}

						}
						for (int j = 0; j < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].ingredients[j] = new SaveKitchenIngredients();
							if (j < UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade.Length)
							{
								gameData.allGameData.city[i].ingredients[j].level = UpgradeManager.newCitiesIngredientUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].ingredients[j].name = UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].ingredientName;
								if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = false;
								}
							}

						}

						for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
						{
							gameData.allGameData.city[i].exteriorUpgrades[j] = new SaveExteriorUpgrades();
							gameData.allGameData.city[i].exteriorUpgrades[j].level = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel;
							gameData.allGameData.city[i].exteriorUpgrades[j].name = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].name;
							if (UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel > 0)
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = true;
							}
							else
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = false;
							}
						}
					}
					break;

				// Same handling as city 1, reading row 4 of the newCities arrays.
				case 5:
                    if (gameData.allGameData.city[i].products == null)
                        gameData.allGameData.city[i].products = new SaveKitchenProducts[UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].appliances == null)
                        gameData.allGameData.city[i].appliances = new SaveKitchenAppliances[UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].ingredients == null)
                        gameData.allGameData.city[i].ingredients = new SaveKitchenIngredients[UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].exteriorUpgrades == null)
                        gameData.allGameData.city[i].exteriorUpgrades = new SaveExteriorUpgrades[UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length];
                    else
                    {
						for (int j = 0; j < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].products[j] = new SaveKitchenProducts();
							if (j < UpgradeManager.productUpgradePerCity[i].productUpgrade.Length)
							{
								gameData.allGameData.city[i].products[j].level = UpgradeManager.newCitiesProductUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].products[j].name = UpgradeManager.productUpgradePerCity[i].productUpgrade[j].productName;

								if (Global.levelNumber >= UpgradeManager.productUpgradePerCity[i].productUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].products[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].products[j].isUnlocked = false;
								}
							}
						}
						for (int j = 0; j < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].appliances[j] = new SaveKitchenAppliances();
							if (j < UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade.Length)
							{
								gameData.allGameData.city[i].appliances[j].level = UpgradeManager.newCitiesApplianceUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].appliances[j].name = UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].applianceName;
								if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = false;
								}
							}

						}
						for (int j = 0; j < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].ingredients[j] = new SaveKitchenIngredients();
							if (j < UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade.Length)
							{
								gameData.allGameData.city[i].ingredients[j].level = UpgradeManager.newCitiesIngredientUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].ingredients[j].name = UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].ingredientName;
								if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = false;
								}
							}

						}

						for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
						{
							gameData.allGameData.city[i].exteriorUpgrades[j] = new SaveExteriorUpgrades();
							gameData.allGameData.city[i].exteriorUpgrades[j].level = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel;
							gameData.allGameData.city[i].exteriorUpgrades[j].name = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].name;
							if (UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel > 0)
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = true;
							}
							else
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = false;
							}
						}
					}
					break;

				// Same handling as city 1, reading row 5. With seven cases, any city index above 6
				// gets no upgrade snapshot.
				case 6:
                    if (gameData.allGameData.city[i].products == null)
                        gameData.allGameData.city[i].products = new SaveKitchenProducts[UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].appliances == null)
                        gameData.allGameData.city[i].appliances = new SaveKitchenAppliances[UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].ingredients == null)
                        gameData.allGameData.city[i].ingredients = new SaveKitchenIngredients[UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1)];
                    if (gameData.allGameData.city[i].exteriorUpgrades == null)
                        gameData.allGameData.city[i].exteriorUpgrades = new SaveExteriorUpgrades[UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length];
                    else
                    {
						for (int j = 0; j < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].products[j] = new SaveKitchenProducts();
							if (j < UpgradeManager.productUpgradePerCity[i].productUpgrade.Length)
							{
								gameData.allGameData.city[i].products[j].level = UpgradeManager.newCitiesProductUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].products[j].name = UpgradeManager.productUpgradePerCity[i].productUpgrade[j].productName;

								if (Global.levelNumber >= UpgradeManager.productUpgradePerCity[i].productUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].products[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].products[j].isUnlocked = false;
								}
							}
						}
						for (int j = 0; j < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].appliances[j] = new SaveKitchenAppliances();
							if (j < UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade.Length)
							{
								gameData.allGameData.city[i].appliances[j].level = UpgradeManager.newCitiesApplianceUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].appliances[j].name = UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].applianceName;
								if (Global.levelNumber >= UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].appliances[j].isUnlocked = false;
								}
							}

						}
						for (int j = 0; j < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); j++)
						{
							gameData.allGameData.city[i].ingredients[j] = new SaveKitchenIngredients();
							if (j < UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade.Length)
							{
								gameData.allGameData.city[i].ingredients[j].level = UpgradeManager.newCitiesIngredientUpgradeLevel[i - 1, j];
								gameData.allGameData.city[i].ingredients[j].name = UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].ingredientName;
								if (Global.levelNumber >= UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade[j].unlockLevel)
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = true;
								}
								else
								{
									gameData.allGameData.city[i].ingredients[j].isUnlocked = false;
								}
							}
						}

						for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
						{
							gameData.allGameData.city[i].exteriorUpgrades[j] = new SaveExteriorUpgrades();
							gameData.allGameData.city[i].exteriorUpgrades[j].level = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel;
							gameData.allGameData.city[i].exteriorUpgrades[j].name = UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].name;
							if (UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel > 0)
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = true;
							}
							else
							{
								gameData.allGameData.city[i].exteriorUpgrades[j].isUnlocked = false;
							}
						}
					}
					break;
			}
		}

		// Onboarding and unlock flags are copied one to one into the snapshot.
		gameData.allGameData.isWelcomingOnBoardingDone = Global.isWelcomingOnBoardingDone;
		gameData.allGameData.isLevelUpOnBoardingDone = Global.isLevelUpOnBoardingDone;
		gameData.allGameData.isPastaOnboardingDone = Global.isPastaOnBoardingDone;
		gameData.allGameData.isBurnedPastaOnBoardingDone = Global.isBurnedPastaOnBoardingDone;
		gameData.allGameData.isLemonTeaOnBoardingDone = Global.isLemonTeaOnBoardingDone;
		gameData.allGameData.isCheeseCakeOnBoardingDone = Global.isCheeseCakeOnBoardingDone;
		gameData.allGameData.isRanOutOfCheeseOnBoardingDone = Global.isRanOutOfCheeseOnBoardingDone;
		gameData.allGameData.isRanOutOfBruschettaOnBoardingDone = Global.isRanOutOfBruschettaOnBoardingDone;
		gameData.allGameData.isPeachTeaOnBoardingDone = Global.isPeachTeaOnBoardingDone;
		gameData.allGameData.isBruschettaOnBoardingDone = Global.isBruschettaOnBoardingDone;
		gameData.allGameData.isCollectAllCoinsOnBoardingDone = Global.isCollectAllCoinsOnBoardingDone;
		gameData.allGameData.pizzaFirstOrder = Global.pizzaFirstOrder;

		gameData.allGameData.pizzaUnlockCheese = Global.pizzaUnlockCheese;
		gameData.allGameData.showOnBoardingForMissions = Global.showOnBoardingForMissions;
		gameData.allGameData.dumplingUnlocked = Global.DumplingUnlocked;
		gameData.allGameData.fishUnlocked = Global.FishUnlocked;
		gameData.allGameData.steakUnlocked = Global.SteakUnlocked;
		// The noodlesUnlocked field takes Global.SoyGravy, and WriteCloudDataToLocal writes it
		// back to the same static.
		gameData.allGameData.noodlesUnlocked = Global.SoyGravy;
		gameData.allGameData.asianPuddingUnlocked = Global.AsianPuddingUnlocked;
		gameData.allGameData.totalNoOfWaffleServed = Global.totalNoOfWaffleServed;

		//Achievements Data
		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			// One entry per achievement up to noOfAchievements, so saveCityAchievements must have
			// at least that many slots. Only the unlocked and claimed flags and the title are
			// stored, not the progress.
			gameData.allGameData.saveCityAchievements[i] = new SaveCityAchievements();
			gameData.allGameData.saveCityAchievements[i].isUnlocked = CustomAchievementsManager.customAchievements[i].isUnlocked;
			gameData.allGameData.saveCityAchievements[i].isClaimed = CustomAchievementsManager.customAchievements[i].isClaimed;
			gameData.allGameData.saveCityAchievements[i].name = CustomAchievementsManager.customAchievements[i].title;
		}

		//Missions Data
		for (int i = 0; i < Global.citiesUnlocked.Length; i++)
		{
			// Missions use the same city bound. A null array is only allocated on this call and is
			// filled on a later save.
			if (i > Global.totalCitiesImplemented)
				break;
			switch (i)
			{
				case 0:
					// Cities 0 to 2 size a new array from missionSetN but fill it by the length of
					// missNIDs, so each array must be at least as long as both.
					if (gameData.allGameData.city[i].cityMissions == null)
						gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.missionSet1.Length];
					else
					{
						for (int j = 0; j < MissionSystemManager.missIDs.Length; j++)
						{
							gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
							gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet1[j].isUnlocked;
							gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet1[j].isClaimed;
							gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet1[j].title;
						}
					}
					break;
				case 1:
					if (gameData.allGameData.city[i].cityMissions == null)
						gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.missionSet2.Length];
					else
					{
						for (int j = 0; j < MissionSystemManager.miss2IDs.Length; j++)
						{
							gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
							gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet2[j].isUnlocked;
							gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet2[j].isClaimed;
							gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet2[j].title;
						}
					}
					break;
				case 2:
					if (gameData.allGameData.city[i].cityMissions == null)
						gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.missionSet3.Length];
					else
					{
						for (int j = 0; j < MissionSystemManager.miss3IDs.Length; j++)
						{
							gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
							gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet3[j].isUnlocked;
							gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet3[j].isClaimed;
							gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet3[j].title;
						}
					}
					break;
				case 3:
					// Cities 3 to 6 both size and fill by missNIDs, and read missionSetN at the
					// same indices.
					if (gameData.allGameData.city[i].cityMissions == null)
						gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss4IDs.Length];
					else
					{
						for (int j = 0; j < MissionSystemManager.miss4IDs.Length; j++)
						{
							gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
							gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet4[j].isUnlocked;
							gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet4[j].isClaimed;
							gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet4[j].title;
						}
					}
					break;
				case 4:
					if (gameData.allGameData.city[i].cityMissions == null)
						gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss5IDs.Length];
					else
					{
						for (int j = 0; j < MissionSystemManager.miss5IDs.Length; j++)
						{
							gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
							gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet5[j].isUnlocked;
							gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet5[j].isClaimed;
							gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet5[j].title;
						}
					}
					break;
				case 5:
					if (gameData.allGameData.city[i].cityMissions == null)
						gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss6IDs.Length];
					else
					{
						for (int j = 0; j < MissionSystemManager.miss6IDs.Length; j++)
						{
							gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
							gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet6[j].isUnlocked;
							gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet6[j].isClaimed;
							gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet6[j].title;
						}
					}
					break;
				case 6:
					if (gameData.allGameData.city[i].cityMissions == null)
						gameData.allGameData.city[i].cityMissions = new SaveCityMissions[MissionSystemManager.miss7IDs.Length];
					else
					{
						for (int j = 0; j < MissionSystemManager.miss7IDs.Length; j++)
						{
							gameData.allGameData.city[i].cityMissions[j] = new SaveCityMissions();
							gameData.allGameData.city[i].cityMissions[j].isUnlocked = MissionSystemManager.missionSet7[j].isUnlocked;
							gameData.allGameData.city[i].cityMissions[j].isClaimed = MissionSystemManager.missionSet7[j].isClaimed;
							gameData.allGameData.city[i].cityMissions[j].name = MissionSystemManager.missionSet7[j].title;
						}
					}
					break;
			}
		}


		//Challenge Data

		for (int i = 0; i < Global.starsAchievedPerChallangeLevel.Length; i++)
		{
			// Each challenge array is copied over the full length of its Global counterpart, so
			// every target array in the snapshot must be at least that long.
			gameData.allGameData.starsAchievedPerChallangeLevel[i] = Global.starsAchievedPerChallangeLevel[i];
		}

		for (int i = 0; i < Global.isChallengeEnabled.Length; i++)
		{
			gameData.allGameData.isChallengeEnabled[i] = Global.isChallengeEnabled[i];
		}

		for (int i = 0; i < Global.isChallangeUnlocked.Length; i++)
		{
			gameData.allGameData.isChallangeUnlocked[i] = Global.isChallangeUnlocked[i];
		}

		for (int i = 0; i < Global.isChallangeCompleted.Length; i++)
		{
			gameData.allGameData.isChallangeCompleted[i] = Global.isChallangeCompleted[i];
		}
		for (int i = 0; i < Global.isChallangeRewardClaimed.Length; i++)
		{
			gameData.allGameData.isChallangeRewardClaimed[i] = Global.isChallangeRewardClaimed[i];
		}
		for (int i = 0; i < Global.latestChallangeLevelUnlocked.Length; i++)
		{
			gameData.allGameData.latestChallangeLevelUnlocked[i] = Global.latestChallangeLevelUnlocked[i];
		}
		for (int i = 0; i < Global.isChallangedtimerEnd.Length; i++)
		{
			gameData.allGameData.isChallangedtimerEnd[i] = Global.isChallangedtimerEnd[i];
		}

		for (int i = 0; i < Global.challangeTimer.Length; i++)
		{
			gameData.allGameData.challangeTimer[i] = Global.challangeTimer[i];
		}
		// Challenge timing is stored as separate date parts plus elapsed time, alongside the
		// round-robin index.
		gameData.allGameData.challangeElapsedTime = Global.challangeElapsedTime;
		gameData.allGameData.challangeStartDate = Global.challangeStartDate;
		gameData.allGameData.challangeStartMonth = Global.challangeStartMonth;
		gameData.allGameData.challangeStartYear = Global.challangeStartYear;
		gameData.allGameData.challangeStartTime = Global.challangeStartTime;
		gameData.allGameData.challengeFirstTime = Global.ChallengeFirstTime;
		gameData.allGameData.roundRobinIndexForChallenge = Global.RoundRobinIndexForChallenge;
		gameData.allGameData.CookiesUnlocked = Global.CookiesUnlocked;
		gameData.allGameData.ChurrosUnlocked = Global.ChurrosUnlocked;
		gameData.allGameData.ChocolateTruffleUnlocked = Global.ChocolateTruffleUnlocked;
		gameData.allGameData.IsSpecialItem_1_Unlocked = Global.IsSpecialItem_1_Unlocked;
		gameData.allGameData.IsSpecialItem_2_Unlocked = Global.IsSpecialItem_2_Unlocked;
            gameData.allGameData.DonutUnlocked = Global.DonutUnlocked;	
		// Last field before the upload. Everything above only updates the snapshot in memory.
		gameData.allGameData.BBQKeyLimePieUnlock = Global.BBQKeyLimePieUnlock;
            //Save Game State to the cloud
		SaveGameStateToCloud(gameKey);
	}


	public void OnClickShowUIButton()
	{
		// Opens the library picker for the current slot name.
		ShowSelectUI(gameKey);
	}

	public void WriteCloudDataToLocal(GameData gameData)
	{
		// Every PlayerPrefs key is erased first, so any value not rewritten by the Save helpers or
		// SaveMissions and SaveAchievements below is lost from local storage.
		PlayerPrefs.DeleteAll();
		// Clears any earlier refusal, since the player has now accepted cloud data.
		GooglePlayServices.userClickNoSave = false;
		GooglePlayServices.isLoadCalled = true;
		// Any exception in this block skips the remaining copies and saves and goes straight to
		// the next scene, leaving the statics partly replaced.
		try
		{
			GameManager.TC = gameData.allGameData.coins;
			GameManager.TG = gameData.allGameData.gems;

			Global.isGoogleplayLoggedinOnce = gameData.allGameData.isGoogleplayLoggedinOnce;
			StoreMenuState.isFBPageLiked = gameData.allGameData.isFBLikedOnce;
			FacebookManager.launchedOnce = gameData.allGameData.isFBLoggedinOnce;
			StoreMenuState.isTwitterFollowed = gameData.allGameData.isTwitterFollowed;
			StoreMenuState.twitterFollowedPopShown = gameData.allGameData.twitterFollowedPopShown;

			PlayerExperience.PX = gameData.allGameData.playerExperience;
			PlayerExperience.Target = gameData.allGameData.playerExperienceTarget;

			// A stored level of 0 or less becomes 1, so the level is never below 1 after a
			// restore.
			if (gameData.allGameData.playerLevel > 0)
				PlayerExperience.PL = gameData.allGameData.playerLevel;
			else
				PlayerExperience.PL = 1;

			// At level 3 or higher, while the starter-pack timer has not ended and no offer is
			// available, the offer trigger time is reset to now.
			if (PlayerExperience.PL >= 3)
			{
				if (!PitchSystem.IsStarterPackTimerEnded && !PitchSystem.IsOfferAvailable)
				{
					Global.OfferTriggerTime = System.DateTime.Now.ToString();
				}
			}

			Global.isAutoCookerUnlockedForPasta = gameData.allGameData.isAutoCookerUnlockedForPasta;
			Global.isAutoCookerEnabledForPasta = gameData.allGameData.isAutoCookerEnabledForPasta;
			Global.isAutoCookerPurchased = gameData.allGameData.isAutoCookerPurchased;

			Global.isAutoCookerEnabledForMaxicon = gameData.allGameData.isAutoCookerEnabledForMaxicon;
			Global.isAutoCookerUnlockedForMaxicon = gameData.allGameData.isAutoCookerUnlockedForMaxicon;
			Global.isAutoCookerPurchasedForMaxicon = gameData.allGameData.isAutoCookerPurchasedForMaxicon;

			Global.isAutoCookerEnabledForAsian = gameData.allGameData.isAutoCookerEnabledForAsian;
			Global.isAutoCookerUnlockedForAsian = gameData.allGameData.isAutoCookerUnlockedForAsian;
			Global.isAutoCookerPurchasedForAsian = gameData.allGameData.isAutoCookerPurchasedForAsian;

			if (gameData.allGameData != null) {
				Global.CookiesUnlocked = gameData.allGameData.CookiesUnlocked;
				Global.ChurrosUnlocked = gameData.allGameData.ChurrosUnlocked;
				Global.ChocolateTruffleUnlocked = gameData.allGameData.ChocolateTruffleUnlocked;
				Global.IsSpecialItem_1_Unlocked = gameData.allGameData.IsSpecialItem_1_Unlocked;
				Global.IsSpecialItem_2_Unlocked = gameData.allGameData.IsSpecialItem_2_Unlocked;

				Global.DonutUnlocked = gameData.allGameData.DonutUnlocked;
				Global.BBQKeyLimePieUnlock = gameData.allGameData.BBQKeyLimePieUnlock;
			}

			PitchSystem.IsStarterPackShown = gameData.allGameData.IsStarterPackShown;
			PitchSystem.IsPurchasedHigherThanStarterPack = gameData.allGameData.IsPurchasedHigherThanStarterPack;
			PitchSystem.PurchasedIAP_ID = gameData.allGameData.PurchasedIAP_ID;
			// A missing CityIDStr keeps the device's current value.
			if(gameData.allGameData.CityIDStr != null)
				PitchSystem.CityIDStr = gameData.allGameData.CityIDStr;
			PitchSystem.IsPurchasedStarterPack = gameData.allGameData.IsPurchasedStarterPack;

			Global.canShowPitchingSystem = gameData.allGameData.canShowPitchingSystem;
			Global.isPitchingSystemVariableSet = gameData.allGameData.isPitchingSystemVariableSet;

			PitchSystem.IsStarterPackTimerEnded = gameData.allGameData.IsStarterPackTimerEnded;
			PitchSystem.IsStarterPackTimerStarted = gameData.allGameData.IsStarterPackTimerStarted;

			// Cities are restored for indices 0 through totalCitiesImplemented, skipping null
			// entries in the save.
			for (int i = 0; i < gameData.allGameData.city.Length; i++)
			{

				if (i > Global.totalCitiesImplemented)
					break;
				if (gameData.allGameData.city[i] != null)
				{
					Global.citiesUnlocked[i] = gameData.allGameData.city[i].isUnlocked;
					Global.allStarLevelsCountPerCity[i] = gameData.allGameData.city[i].allStarLevelsCountPerCity;
					Global.lastLevelPopUpShowedPerCity[i] = gameData.allGameData.city[i].lastLevelPopUpShowedPerCity;
				}
			}
			// Global.starsAchievedPerLevel must be at least as long as the saved array.
			for (int i = 0; i < gameData.allGameData.starsInEachLevel.Length; i++)
			{
				Global.starsAchievedPerLevel[i] = gameData.allGameData.starsInEachLevel[i];
			}
			for (int i = 0; i < gameData.allGameData.city.Length; i++)
			{
				if (i > Global.totalCitiesImplemented)
					break;
				if (gameData.allGameData.city[i] != null)
				{
					Global.latestLevelUnlocked[i] = gameData.allGameData.city[i].unlockedLevels;
				}
			}

			//Upgrade Data
			for (int i = 0; i < Global.citiesUnlocked.Length; i++)
			{
				// Upgrades are restored only for cities that the data just copied marks as
				// unlocked.
				if (i > Global.totalCitiesImplemented)
					break;
				if (!Global.citiesUnlocked[i])
					continue;
				switch (i)
				{
					case 0:
						// City 0's saved entries are read without null checks, so a missing one
						// throws and sends control to the outer catch.
						for (int j = 0; j < UpgradeManager.productUpgradeLevel.Length; j++)
						{
							UpgradeManager.productUpgradeLevel[j] = gameData.allGameData.city[i].products[j].level;
						}
						for (int j = 0; j < UpgradeManager.applianceUpgradeLevel.Length; j++)
						{
							UpgradeManager.applianceUpgradeLevel[j] = gameData.allGameData.city[i].appliances[j].level;
						}
						for (int j = 0; j < UpgradeManager.ingredientUpgradeLevel.Length; j++)
						{
							UpgradeManager.ingredientUpgradeLevel[j] = gameData.allGameData.city[i].ingredients[j].level;
						}

						for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
						{
							UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel = gameData.allGameData.city[i].exteriorUpgrades[j].level;
						}
						break;
					case 1:
					case 2:
					case 3:
					case 4:
					case 5:
					case 6:
						// Cities 1 to 6 fill row i - 1 only at indices that have definitions and
						// saved entries. With a row length of 8 and six defined products, entries
						// 0 to 5 are restored and 6 and 7 keep their device values.
						for (int j = 0; j < UpgradeManager.newCitiesProductUpgradeLevel.GetLength(1); j++)
						{
							if (j < UpgradeManager.productUpgradePerCity[i].productUpgrade.Length)
							{
								if (gameData.allGameData.city[i].products != null && gameData.allGameData.city[i].products[j] != null)
								{
									UpgradeManager.newCitiesProductUpgradeLevel[i - 1, j] = gameData.allGameData.city[i].products[j].level;
								}
							}
						}
						for (int j = 0; j < UpgradeManager.newCitiesApplianceUpgradeLevel.GetLength(1); j++)
						{
							if (j < UpgradeManager.applianceUpgradePerCity[i].applianceUpgrade.Length)
							{
								if (gameData.allGameData.city[i].appliances != null && gameData.allGameData.city[i].appliances[j] != null)
								{
									UpgradeManager.newCitiesApplianceUpgradeLevel[i - 1, j] = gameData.allGameData.city[i].appliances[j].level;
								}
							}
						}
						for (int j = 0; j < UpgradeManager.newCitiesIngredientUpgradeLevel.GetLength(1); j++)
						{
							if (j < UpgradeManager.ingredientUpgardePerCity[i].ingredientUpgrade.Length)
							{
								if (gameData.allGameData.city[i].ingredients != null && gameData.allGameData.city[i].ingredients[j] != null)
								{
									UpgradeManager.newCitiesIngredientUpgradeLevel[i - 1, j] = gameData.allGameData.city[i].ingredients[j].level;
								}
							}
						}

						for (int j = 0; j < UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade.Length; j++)
						{
							if (gameData.allGameData.city[i].exteriorUpgrades != null && gameData.allGameData.city[i].exteriorUpgrades[j] != null)
							{
								UpgradeManager.exteriorUpgradePerCity[i].interiorUpgrade[j].upgradeLevel = gameData.allGameData.city[i].exteriorUpgrades[j].level;
							}
						}
						break;
				}
			}

			for (int i = 0; i < Global.latestLevelUnlocked.Length; i++)
			{
				if (i > Global.totalCitiesImplemented)
					break;
				// Called for every city in range, locked or not, with its restored latest level.
				CustSupport.UnlockItemsAccordingToLevelProgressionPerCity(i, Global.latestLevelUnlocked[i]);
			}


			//Tutorials Data
			Global.isBurnedPastaOnBoardingDone = gameData.allGameData.isBurnedPastaOnBoardingDone;
			// Tutorial flags come straight from the cloud snapshot.
			Global.isCheeseCakeOnBoardingDone = gameData.allGameData.isCheeseCakeOnBoardingDone;
			Global.isRanOutOfCheeseOnBoardingDone = gameData.allGameData.isRanOutOfCheeseOnBoardingDone;
			Global.isRanOutOfBruschettaOnBoardingDone = gameData.allGameData.isRanOutOfBruschettaOnBoardingDone;
			Global.isBruschettaOnBoardingDone = gameData.allGameData.isBruschettaOnBoardingDone;
			Global.isCollectAllCoinsOnBoardingDone = gameData.allGameData.isCollectAllCoinsOnBoardingDone;
			Global.pizzaFirstOrder = gameData.allGameData.pizzaFirstOrder;
			Global.pizzaUnlockCheese = gameData.allGameData.pizzaUnlockCheese;
			Global.showOnBoardingForMissions = gameData.allGameData.showOnBoardingForMissions;
			Global.totalNoOfWaffleServed = gameData.allGameData.totalNoOfWaffleServed;

			Global.DumplingUnlocked = gameData.allGameData.dumplingUnlocked;
			Global.FishUnlocked = gameData.allGameData.fishUnlocked;
			Global.SteakUnlocked = gameData.allGameData.steakUnlocked;
			Global.SoyGravy = gameData.allGameData.noodlesUnlocked;
			Global.AsianPuddingUnlocked = gameData.allGameData.asianPuddingUnlocked;

			//Missions Data
			for (int i = 0; i < Global.citiesUnlocked.Length; i++)
			{
				// Missions are restored only for unlocked cities, within the same
				// totalCitiesImplemented bound.
				if (i > Global.totalCitiesImplemented)
					break;

				if (!Global.citiesUnlocked[i])
					continue;
				switch (i)
				{
					case 0:
						for (int j = 0; j < MissionSystemManager.missIDs.Length; j++)
						{
							if (gameData.allGameData.city[i].cityMissions != null && gameData.allGameData.city[i].cityMissions[j] != null)
							{
								MissionSystemManager.missionSet1[j].isUnlocked = gameData.allGameData.city[i].cityMissions[j].isUnlocked;
								MissionSystemManager.missionSet1[j].isClaimed = gameData.allGameData.city[i].cityMissions[j].isClaimed;
								// The save keeps no mission progress, so any unlocked or claimed
								// mission gets its progress set to the target and shows as
								// complete.
								if (MissionSystemManager.missionSet1[j].isUnlocked || MissionSystemManager.missionSet1[j].isClaimed)
								{
									MissionSystemManager.missionSet1[j].currentProgress = MissionSystemManager.missionSet1[j].targetProgress;
								}
							}
						}
						break;
					case 1:
						for (int j = 0; j < MissionSystemManager.miss2IDs.Length; j++)
						{
							if (gameData.allGameData.city[i].cityMissions != null && gameData.allGameData.city[i].cityMissions[j] != null)
							{
								MissionSystemManager.missionSet2[j].isUnlocked = gameData.allGameData.city[i].cityMissions[j].isUnlocked;
								MissionSystemManager.missionSet2[j].isClaimed = gameData.allGameData.city[i].cityMissions[j].isClaimed;
								if (MissionSystemManager.missionSet2[j].isUnlocked || MissionSystemManager.missionSet2[j].isClaimed)
								{
									MissionSystemManager.missionSet2[j].currentProgress = MissionSystemManager.missionSet2[j].targetProgress;
								}
							}
						}
						break;
					case 2:
						for (int j = 0; j < MissionSystemManager.miss3IDs.Length; j++)
						{
							if (gameData.allGameData.city[i].cityMissions != null && gameData.allGameData.city[i].cityMissions[j] != null)
							{
								MissionSystemManager.missionSet3[j].isUnlocked = gameData.allGameData.city[i].cityMissions[j].isUnlocked;
								MissionSystemManager.missionSet3[j].isClaimed = gameData.allGameData.city[i].cityMissions[j].isClaimed;
								if (MissionSystemManager.missionSet3[j].isUnlocked || MissionSystemManager.missionSet3[j].isClaimed)
								{
									MissionSystemManager.missionSet3[j].currentProgress = MissionSystemManager.missionSet3[j].targetProgress;
								}
							}
						}
						break;
					case 3:
						for (int j = 0; j < MissionSystemManager.miss4IDs.Length; j++)
						{
							if (gameData.allGameData.city[i].cityMissions != null && gameData.allGameData.city[i].cityMissions[j] != null)
							{
								MissionSystemManager.missionSet4[j].isUnlocked = gameData.allGameData.city[i].cityMissions[j].isUnlocked;
								MissionSystemManager.missionSet4[j].isClaimed = gameData.allGameData.city[i].cityMissions[j].isClaimed;
								if (MissionSystemManager.missionSet4[j].isUnlocked || MissionSystemManager.missionSet4[j].isClaimed)
								{
									MissionSystemManager.missionSet4[j].currentProgress = MissionSystemManager.missionSet4[j].targetProgress;
								}
							}
						}
						break;
					case 4:
						for (int j = 0; j < MissionSystemManager.miss5IDs.Length; j++)
						{
							if (gameData.allGameData.city[i].cityMissions != null && gameData.allGameData.city[i].cityMissions[j] != null)
							{
								MissionSystemManager.missionSet5[j].isUnlocked = gameData.allGameData.city[i].cityMissions[j].isUnlocked;
								MissionSystemManager.missionSet5[j].isClaimed = gameData.allGameData.city[i].cityMissions[j].isClaimed;
								if (MissionSystemManager.missionSet5[j].isUnlocked || MissionSystemManager.missionSet5[j].isClaimed)
								{
									MissionSystemManager.missionSet5[j].currentProgress = MissionSystemManager.missionSet5[j].targetProgress;
								}
							}
						}
						break;
					case 5:
						for (int j = 0; j < MissionSystemManager.miss6IDs.Length; j++)
						{
							if (gameData.allGameData.city[i].cityMissions != null && gameData.allGameData.city[i].cityMissions[j] != null)
							{
								MissionSystemManager.missionSet6[j].isUnlocked = gameData.allGameData.city[i].cityMissions[j].isUnlocked;
								MissionSystemManager.missionSet6[j].isClaimed = gameData.allGameData.city[i].cityMissions[j].isClaimed;
								if (MissionSystemManager.missionSet6[j].isUnlocked || MissionSystemManager.missionSet6[j].isClaimed)
								{
									MissionSystemManager.missionSet6[j].currentProgress = MissionSystemManager.missionSet6[j].targetProgress;
								}
							}
						}
						break;
					case 6:
						for (int j = 0; j < MissionSystemManager.miss7IDs.Length; j++)
						{
							if (gameData.allGameData.city[i].cityMissions != null && gameData.allGameData.city[i].cityMissions[j] != null)
							{
								MissionSystemManager.missionSet7[j].isUnlocked = gameData.allGameData.city[i].cityMissions[j].isUnlocked;
								MissionSystemManager.missionSet7[j].isClaimed = gameData.allGameData.city[i].cityMissions[j].isClaimed;
								if (MissionSystemManager.missionSet7[j].isUnlocked || MissionSystemManager.missionSet7[j].isClaimed)
								{
									MissionSystemManager.missionSet7[j].currentProgress = MissionSystemManager.missionSet7[j].targetProgress;
								}
							}
						}
						break;
				}
			}

			for (int i = 0; i < Global.citiesUnlocked.Length; i++)
			{
				if (Global.citiesUnlocked[i])
				{
					// Each city's levels are taken as a contiguous block starting at i times its
					// level count. With 20 levels per city, city 2 covers levels 40 to 59.
					int cityFirstLevelIndex = i * Global.totalLevelsPerCity[i];
					int threeStarsCount = 0;
					int twoStarsCount = 0;
					int oneStarsCount = 0;
					int noStarsCount = 0;
					int starsCount = 0;
					for (int j = cityFirstLevelIndex; j < cityFirstLevelIndex + Global.totalLevelsPerCity[i]; j++)
					{
						switch (Global.starsAchievedPerLevel[j])
						{

							case 3:
								threeStarsCount++;
								starsCount++;
								break;
							case 2:
								twoStarsCount++;
								starsCount++;
								break;
							case 1:
								oneStarsCount++;
								starsCount++;
								break;
							case 0:
								noStarsCount++;
								break;
						}
					}
					// The bonus is the default plus a per-star rate times each star count.
					// Example: a default of 100, rates of 5, 10 and 20, and 2, 3 and 4 levels at
					// one, two and three stars give 100 + 10 + 30 + 80 = 220.
					Global.dailyBonusAmount[i] = CitySelectionState.defaultDailyBonusAmount[i] + (CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[i, 1] * (oneStarsCount)) +
					 ((CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[i, 2] * (twoStarsCount)) + (CitySelectionState.dailyBonusAmountBasedOnStarsAchieved[i, 3] * (threeStarsCount)));
					// A daily bonus timer is started only when the bonus is above the default and
					// no timer exists yet.
					if (Global.dailyBonusAmount[i] > CitySelectionState.defaultDailyBonusAmount[i] && string.IsNullOrEmpty(Global.dailyBonusTimer[i]))
					{
						Global.dailyBonusTimer[i] = System.DateTime.Now.ToString();
						Global.SaveDailyBonus(i);

					}
				}
			}



            // Writes the restored statics back to local storage, which DeleteAll emptied at the
            // start.
            UpgradeManager.SaveUpgradeLevel();
			UpgradeManager.SaveObject();

			Global.SaveCityDetails();
			Global.SaveStarsAchievedPerLevel();
			Global.SaveCurrentLevelOfCities();
            SaveMissions ();

			// Achievements have their own try, so a failure there is logged and the challenge
			// restore still runs.
			try
			{
				if (gameData.allGameData.saveCityAchievements.Length != 0)
				{
					for (int i = 0; i < gameData.allGameData.saveCityAchievements.Length; i++)
					{
						if (gameData.allGameData.saveCityAchievements != null && gameData.allGameData.saveCityAchievements[i] != null)
						{
							// Bounded by the saved array's length, so customAchievements must be
							// at least as long as that array.
							CustomAchievementsManager.customAchievements[i].isUnlocked = gameData.allGameData.saveCityAchievements[i].isUnlocked;
							CustomAchievementsManager.customAchievements[i].isClaimed = gameData.allGameData.saveCityAchievements[i].isClaimed;

						}
						// As with missions, unlocked or claimed achievements get full progress
						// because the save holds none.
						if(CustomAchievementsManager.customAchievements[i].isUnlocked || CustomAchievementsManager.customAchievements[i].isClaimed)
						{
							CustomAchievementsManager.customAchievements[i].currentProgress = CustomAchievementsManager.customAchievements[i].targetProgress;
						}
					}
				}
				SaveAchievements();
			}
			catch (Exception e)
			{
				Debug.Log("Achievements Exception" + e.Message);
			}

			//Challenge Data
			if (gameData.allGameData.starsAchievedPerChallangeLevel != null)
			{
				// This loop runs over the Global array's length, so the saved array must be at
				// least as long. The other challenge arrays below loop over the saved length
				// instead.
				for (int i = 0; i < Global.starsAchievedPerChallangeLevel.Length; i++)
				{
					Global.starsAchievedPerChallangeLevel[i] = gameData.allGameData.starsAchievedPerChallangeLevel[i];
				}
			}

			if (gameData.allGameData.isChallangeUnlocked != null)
			{
				for (int i = 0; i < gameData.allGameData.isChallangeUnlocked.Length; i++)
				{
					Global.isChallangeUnlocked[i] = gameData.allGameData.isChallangeUnlocked[i];
				}

			}
			if (gameData.allGameData.isChallengeEnabled != null)
			{
				for (int i = 0; i < gameData.allGameData.isChallengeEnabled.Length; i++)
				{
					Global.isChallengeEnabled[i] = gameData.allGameData.isChallengeEnabled[i];
				}
			}
			if (gameData.allGameData.isChallangeCompleted != null)
			{
				for (int i = 0; i < gameData.allGameData.isChallangeCompleted.Length; i++)
				{
					Global.isChallangeCompleted[i] = gameData.allGameData.isChallangeCompleted[i];
				}
			}
			if (gameData.allGameData.isChallangeRewardClaimed != null)
			{
				for (int i = 0; i < gameData.allGameData.isChallangeRewardClaimed.Length; i++)
				{
					Global.isChallangeRewardClaimed[i] = gameData.allGameData.isChallangeRewardClaimed[i];
				}
			}
			if (gameData.allGameData.latestChallangeLevelUnlocked != null)
			{
				for (int i = 0; i < gameData.allGameData.latestChallangeLevelUnlocked.Length; i++)
				{
					Global.latestChallangeLevelUnlocked[i] = gameData.allGameData.latestChallangeLevelUnlocked[i];
				}
			}
			if (gameData.allGameData.isChallangedtimerEnd != null)
			{
				for (int i = 0; i < gameData.allGameData.isChallangedtimerEnd.Length; i++)
				{
					Global.isChallangedtimerEnd[i] = gameData.allGameData.isChallangedtimerEnd[i];
				}
			}

			// When city index 1 is unlocked, the city-unlock onboarding is marked done.
			if (Global.citiesUnlocked[1])
				Global.IsCityUnlockOnBoardingDone = true;
			Global.ChallengeFirstTime = gameData.allGameData.challengeFirstTime;

			// realVal becomes the first index whose challenge is enabled or unlocked, and indices
			// above 7 count as none. Example: flags false, false, true select index 2. With no
			// match, the existing city IDs are kept.
			int realVal = -1;
            if (gameData.allGameData.isChallengeEnabled != null)
            {
				for (int i = 0; i < gameData.allGameData.isChallengeEnabled.Length; i++)
				{
					if (Global.isChallengeEnabled[i] || Global.isChallangeUnlocked[i])
					{
						realVal = i;
						break;
					}
				}
			}
			if (realVal > 7)
				realVal = -1;
			if (realVal != -1)
			{
				Global.cityIDForEnableChallenge = realVal;
				Global.preCityIDForEnableChallenge = Global.cityIDForEnableChallenge;
			}
			Global.RoundRobinIndexForChallenge = gameData.allGameData.roundRobinIndexForChallenge;

			// These helpers persist whatever the challenge date and time statics currently hold.
			Global.SaveDate();
			Global.SaveTime();
			Global.SaveMonth();
			Global.SaveYear();
			Global.SaveElapsedTime();

			Global.SaveChallangeTimer();
			Global.SaveChallengeCityDetails();
			Global.SaveCityDetails();
			Global.SaveChallangeStarsAchievedPerLevel();
			// Both the success path and the catch end by loading the next scene.
			ServerDataHandler.instance.LoadNextScene();
		}
		catch (Exception e)
		{
			Debug.Log("Write Data Exce = " + e.Message);
			ServerDataHandler.instance.LoadNextScene();
		}
	}

    private void SaveMissions()
    {
		// Keys are the prefix, the set number and the index joined together. For example, set 3
		// index 12 gives "MissionIsUnlocked312". Each set is written over its full length.
		for (int i = 0; i < MissionSystemManager.missionSet1.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked1" + i, MissionSystemManager.missionSet1[i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed1" + i, MissionSystemManager.missionSet1[i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress1" + i, MissionSystemManager.missionSet1[i].currentProgress);
		}
		for (int i = 0; i < MissionSystemManager.missionSet2.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked2" + i, MissionSystemManager.missionSet2[i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed2" + i, MissionSystemManager.missionSet2[i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress2" + i, MissionSystemManager.missionSet2[i].currentProgress);
		}
		for (int i = 0; i < MissionSystemManager.missionSet3.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked3" + i, MissionSystemManager.missionSet3[i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed3" + i, MissionSystemManager.missionSet3[i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress3" + i, MissionSystemManager.missionSet3[i].currentProgress);
		}
		for (int i = 0; i < MissionSystemManager.missionSet4.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked4" + i, MissionSystemManager.missionSet4[i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed4" + i, MissionSystemManager.missionSet4[i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress4" + i, MissionSystemManager.missionSet4[i].currentProgress);
		}
		for (int i = 0; i < MissionSystemManager.missionSet5.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked5" + i, MissionSystemManager.missionSet5[i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed5" + i, MissionSystemManager.missionSet5[i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress5" + i, MissionSystemManager.missionSet5[i].currentProgress);
		}
		for (int i = 0; i < MissionSystemManager.missionSet6.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked6" + i, MissionSystemManager.missionSet6[i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed6" + i, MissionSystemManager.missionSet6[i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress6" + i, MissionSystemManager.missionSet6[i].currentProgress);
		}
		for (int i = 0; i < MissionSystemManager.missionSet7.Length; i++)
		{
			PlayerPrefsX.SetBool("MissionIsUnlocked7" + i, MissionSystemManager.missionSet7[i].isUnlocked);
			PlayerPrefsX.SetBool("MissionIsClaimed7" + i, MissionSystemManager.missionSet7[i].isClaimed);
			PlayerPrefs.SetInt("MissionCurrentProgress7" + i, MissionSystemManager.missionSet7[i].currentProgress);
		}
	}

	void SaveAchievements()
	{
		// Keys are "isUnlocked", "isClaimed" and "currentProgress" followed by the index, for
		// every achievement up to noOfAchievements.
		for (int i = 0; i < CustomAchievementsManager.noOfAchievements; i++)
		{
			PlayerPrefsX.SetBool("isUnlocked" + i, CustomAchievementsManager.customAchievements[i].isUnlocked);
			PlayerPrefsX.SetBool("isClaimed" + i, CustomAchievementsManager.customAchievements[i].isClaimed);
			PlayerPrefs.SetInt("currentProgress" + i, CustomAchievementsManager.customAchievements[i].currentProgress);
		}
	}

	void ReloadSuccess()
	{
		// Reloads the active scene by build index. It is started by name through Invoke in
		// ShowSuccess, so renaming it would stop that call.
		SceneManager.LoadScene (SceneManager.GetActiveScene ().buildIndex);
	}

	public void ShowSuccess()
	{
		// After a restore the current scene is reloaded after one second; otherwise the menu moves
		// to city selection.
		if (isOldDataFound)
		{
			Invoke("ReloadSuccess", 1);
		}
		else
        {
			MenuSystem.instance.changeState(StateID.CitySelectionState, true);

        }
		// The flag is set in both branches.
		GooglePlayServices.syncSuccessShown = true;
	}
	/// <summary>
	/// Delete saved game
	/// </summary>
	public void DeleteSavedGame(string filename)
	{
		// Deleting takes two steps: open the slot to obtain its metadata, then delete it in
		// OnDeleteSavedGame.
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		savedGameClient.OpenWithAutomaticConflictResolution(filename,DataSource.ReadCacheOrNetwork, ConflictResolutionStrategy.UseLongestPlaytime,
			OnDeleteSavedGame);
	}
	public void OnDeleteSavedGame(SavedGameRequestStatus status, ISavedGameMetadata game)
	{
		ISavedGameClient savedGameClient = PlayGamesPlatform.Instance.SavedGame;
		// Only a successful open leads to a delete. A failure is logged and the slot stays.
		if (status == SavedGameRequestStatus.Success)
		{
			Debug.Log("OnDeleteSavedGame success");
			savedGameClient.Delete(game);
		}
		else
		{
			Debug.Log("OnDeleteSavedGame failed");
		}
	}
}
