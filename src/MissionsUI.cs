/*
 * Holds UI references for mission entries: each MissionsUIItems bundles one entry's texts, marker
 * objects and progress image, and MissionsUI keeps an array of these entries.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
[Serializable]
public class MissionsUIItems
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
    public GameObject missionUIObject;
    public Image achievementProgressBar;


}
[Serializable]
public class  MissionsUI
{
    public MissionsUIItems[] missionUIItems;
}
