using UnityEngine;

/// <summary>
/// Switches for the plug-ins that are started outside Splash (Facebook on regaining focus, billing
/// when the store opens) and the one-time reward for signing in to Google Play.
/// </summary>
public class InitPlugins : MonoBehaviour
{
	public static InitPlugins instance;
	public bool initFB = true;
	public bool initIAP = true;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(gameObject);
	}

	/// <summary>
	/// Polled by the city map, the settings screen and the store. The first time the player is
	/// signed in to Google Play, the store's sign-in free pack (index 5) is credited.
	/// Global.isGoogleplayLoggedinOnce outlives a progress reset, so the pack is paid only once.
	/// </summary>
	public void CheckGoogleplayLoggIn()
	{
		if (!Social.localUser.authenticated || Global.isGoogleplayLoggedinOnce || MenuSystem.instance == null)
			return;
		Global.isGoogleplayLoggedinOnce = true;
		StoreMenuState storeMenu = MenuSystem.instance.GetComponent<StoreMenuState>();
		int coins = storeMenu.freePackCoinValues[5], gems = storeMenu.freePackGemValues[5];
		Global.totalCoinsEarnedThroughoutTheGame += coins;
		Global.totalGemsEarnedThroughoutTheGame += gems;
		GameManager.TC += coins;
		GameManager.TG += gems;
		Debug.Log("Google Play sign-in reward: " + coins + " coins, " + gems + " gems");
		SoundManager.instance.PlaySFX(SoundState.SFX_REWARDED);
		MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("youEarnForLogin") + "\n" + Localization.Get("youEarned") + " " + coins + " " + Localization.Get("coins") + ", " + gems + " " + Localization.Get("singleGem"));
		MainMenuState.instance.UpdateTreasury();
		if (MenuSystem.instance.CurrentStateID == StateID.StoreMenuState && !Global.isEarnedFromStoreFreeSection)
		{
			Global.isEarnedFromStoreFreeSection = true;
			MissionSystemManager.instance.CheckFreeCoinsEarnedFromStore();
		}
	}
}
