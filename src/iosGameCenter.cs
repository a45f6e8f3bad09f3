/*
 * Keeps a persistent Game Center helper. Start records the first instance and parses an OS major
 * version from SystemInfo.operatingSystem; ReportAchievement uses that version to choose between
 * GKAchievementReporter and Social.ReportProgress. Other methods show the leaderboard and
 * achievement screens through the Social API, report scores and log the result, and load a
 * leaderboard's scores into a shared static field.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using System;
using UnityEngine.SocialPlatforms.GameCenter;

public class iosGameCenter : MonoBehaviour {

	public string leaderboardName = "null";
	public string leaderboardID = "null";
	private static ILeaderboard m_Leaderboard;
	private string str;
	private int osVersion;

	public static iosGameCenter instance;

	void Start(){
		if(instance == null)
		{
			instance = this;
		}
		// This runs for every instance, not only the one stored in instance.
		DontDestroyOnLoad(this);

		// Example: a string ending in OS X 10.15 splits on X, leaving 10.15; its first two
		// characters, 10, hold no dot, so osVersion is 10, while 9.3 would give 9.
		if(SystemInfo.operatingSystem.Contains("OS X"))
		{
			String[] tem=SystemInfo.operatingSystem.Split('X');
			tem[1]=tem[1].Trim();
			String substri1=tem[1].Substring(0, 1);
			String substri2=tem[1].Substring(0,2);
			if(!substri2.Contains(".")){
				osVersion=int.Parse(substri2);
			}else{
				osVersion=int.Parse(substri1);
			}                      
		}
		
		// Same parse, split on S. If neither branch matches, osVersion stays 0 and
		// ReportAchievement takes the below-9 path.
		if(SystemInfo.operatingSystem.Contains("OS") && !SystemInfo.operatingSystem.Contains("OS X"))
		{
			String[] tem=SystemInfo.operatingSystem.Split('S');
			tem[1]=tem[1].Trim();
			String substri1=tem[1].Substring(0, 1);
			String substri2=tem[1].Substring(0,2);
			if(!substri2.Contains(".")){
				osVersion=int.Parse(substri2);
			}else{
				osVersion=int.Parse(substri1);
			}                      
		}
	}


	public void DisplayLeaderboard(){
		Social.ShowLeaderboardUI();
	}

	public void DisplayAchievement(){
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);

        if (!MenuSystem.CheckInternetConnection())
        {
            MainMenuState.instance.ShowNoInternetPopup();
            return;
        }
        Global.invokedFromState = "CitySelectionScreen";
        if (Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("oops"), Localization.Get("logIntoGameCenter"));
        }
    }

	void OnGUI(){
	}

	void ProcessAuthentication(bool success)
	{
	}
	
	void ProcessLoadedAchievements (IAchievement[] achievements)
	{
		
	}

	public void ReportAchievement(string achievementId,double progress)
	{
		if(osVersion<9){
			// This path always reports 100 percent, ignoring the progress argument.
			GKAchievementReporter.ReportAchievement(achievementId, 100f, true);
		}else{
			Social.ReportProgress (achievementId, progress, (bool result) => {
			});
		}
		
		GameCenterPlatform.ShowDefaultAchievementCompletionBanner(true);
	}

	public void ReportScore(long score,string leaderboardID)
	{
        Social.ReportScore(score, leaderboardID, success =>
           {            
               Debug.Log(success ? "Reported score to leaderboard successfully" : "Failed to report score");
           });
    }

	void DoLeaderboard()
	{
		m_Leaderboard = Social.CreateLeaderboard();
		m_Leaderboard.id = leaderboardID;
		m_Leaderboard.LoadScores(result => DidLoadLeaderboard(result));

	}
	
	void DidLoadLeaderboard(bool result)
	{
	}
}
