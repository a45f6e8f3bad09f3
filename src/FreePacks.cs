/*
 * Serializable group of inspector-assigned objects and texts for a free-pack entry, holding the
 * tick, buttons, reward info and coin/gem labels.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class FreePacks
{
    public GameObject freePackTaskTick;
    public GameObject freePackButton;
    public GameObject rewardInfo;
    public GameObject inactiveButton;
    
    public Text freePackCoinRewardText;
    public Text freePackGemRewardText;
    public Text buttonText;
    public Text inactiveFreePackCoinRewardText;
    public Text inactiveFreePackGemRewardText;
}
