/*
 * Parameterless handlers that react to points in menu and result-screen sequences. They re-enable
 * back navigation, show or hide the HUD, loading, tips, cloud and hourglass objects, start
 * level-up and onboarding flows, and play HUD and star sounds. Most UI steps check MenuSystem's
 * current state and are skipped in the city selection state. The star sounds index the stars array
 * and guard against length, null and inactive entries, so fewer than three stars is handled.
 */
using UnityEngine;

public class AnimationEvents : MonoBehaviour {

	public GameObject[] stars;

	public void LevelResultAnimationEnd(){
		MenuSystem.isBackDisabled = false;
		if(MenuSystem.instance.CurrentStateID != StateID.CitySelectionState) {
			// In the first city, while the rate-us popup is showing, the HUD stays hidden.
			if(Global.cityID == 0 && MenuSystem.instance.GetComponent<LevelResultState>().RateUspopup.activeSelf) {
				return;
			}
			CitySelectionState.instance.menuHUD.SetActive(true);
		}
	}

	public void ShowPlayerLevelUp(){
		if(MenuSystem.instance.CurrentStateID != StateID.CitySelectionState && Global.isPlayerLevelUp){
			StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
		}
	}

	public void ShowMissionOrAchievementOnBoarding(){
		if(MenuSystem.instance.CurrentStateID != StateID.CitySelectionState) {

			if(MenuSystem.instance.GetComponent<LevelResultState>()) {
				MenuSystem.instance.GetComponent<LevelResultState>().resultScreenNextButton.enabled = true;
			}

			// Onboarding waits while a level-up is pending. The achievement onboarding (first
			// custom achievement unlocked) takes precedence over the mission onboarding, so only
			// one starts per call.
			if(!Global.isPlayerLevelUp) {
				if(!Global.isAchievementOnBoardingDone && CustomAchievementsManager.customAchievements[0].isUnlocked) {
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.achievementTapOnMissionBtn);
				} else if(!Global.isMissionOnBoardingDone && Global.showOnBoardingForMissions && Global.isLetsStartCookingOnBoardingDone) {
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg1);
				}
			}
		}
		// The mission button is re-enabled whether or not onboarding started.
		if(MenuSystem.instance.CurrentStateID != StateID.CitySelectionState && MenuSystem.instance.GetComponent<LevelResultState>()) {
			MenuSystem.instance.GetComponent<LevelResultState>().missionButton.interactable = true;
		}
	}

	public void PlayHUDCoinAddSound(){
		SoundManager.instance.PlaySFX(SoundState.SFX_COIN_ADD_HUD);
	}

	public void PlayHUDGemAddSound(){
		SoundManager.instance.PlaySFX(SoundState.SFX_GEM_ADD_HUD);
	}

	public void PlayHUDXPAddSound(){
		SoundManager.instance.PlaySFX(SoundState.SFX_XP_ADD_HUD);
	}

	public void StartStateTransition(){
		MenuSystem.instance.StartStateTransition();
	}

	public void DisableCloudObject(){
		MenuSystem.isBackDisabled = false;
		MenuSystem.instance.cloudObject.SetActive(false);
	}

	public void HideHourGlass(){
		OnBoarding.instance.hourGlassObject.SetActive(false);
	}

	public void EnableLoading(){
		// The tips panel is shown only when the language is English. DisableLoading hides it
		// either way.
		if(Global.oldLanguageSelected.Equals("English")){
			MenuSystem.instance.tipsObj.SetActive(true);
		}
		Debug.Log ("Loading");
		MenuSystem.instance.loadingObj.SetActive(true);
	}

	public void DisableLoading(){
		MenuSystem.instance.tipsObj.SetActive(false);
		MenuSystem.instance.loadingObj.SetActive(false);
	}

	public void FewSecondsBeforeDisableCloud(){
		MenuSystem.isBackDisabled = false;
	}

	public void PlaySoundStar1(){
		if(stars.Length > 0 && stars[0] != null && stars[0].activeSelf){
			// Muting follows Global.isSfxOn at the moment the star plays.
			stars[0].GetComponent<AudioSource>().mute = !Global.isSfxOn;
			stars[0].GetComponent<AudioSource>().Play();
		}
	}

	public void PlaySoundStar2(){
		if(stars.Length > 1 && stars[1] != null && stars[1].activeSelf){
			stars[1].GetComponent<AudioSource>().mute = !Global.isSfxOn;
			stars[1].GetComponent<AudioSource>().Play();
		}
	}

	public void PlaySoundStar3(){
		if(stars.Length > 2 && stars[2] != null && stars[2].activeSelf){
			stars[2].GetComponent<AudioSource>().mute = !Global.isSfxOn;
			stars[2].GetComponent<AudioSource>().Play();
		}
	}
}
