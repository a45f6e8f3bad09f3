/*
 * Holds references to the text fields, marker objects and progress bar image of one achievement
 * entry, assignable in the Unity inspector.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class AchievementUI 
{
	public Text titleText;
	public Text descriptionText;
	public Text xpText;
	public Text rewardText;
	public Text targetText;
	public Text currentProgressText;
	public Text statusText;
	public GameObject tickObject;
	public GameObject claimButtonObject;
	public GameObject claimInfoObject;
	public GameObject achievementUIObject;
	public Image achievementProgressBar;


}
