using UnityEngine;
using UnityEngine.UI;

//Class to store serialization information for auto cookers.

[System.Serializable]
public class AutoCookerTexMex
{
    //Auto Cooker GameObjects
    public GameObject autoCookerPanelTexMex;
    /// <summary>
    /// Fields must stay public (or be marked SerializeField) for Unity to serialize them, and
    /// renaming one drops the reference already assigned in the Inspector.
    /// </summary>
    public GameObject autoCookerUnlockButtonTexMex;
    public GameObject autoCookerToggleButtonTexMex;
    /// <summary>
    /// The on and off buttons are separate objects under the toggle button, so both need assigning.
    /// </summary>
    public GameObject autoCookerOnButtonTexMex;
    public GameObject autoCookerOffButtonTexMex;
    public GameObject quesadillaPanPanel;
    public GameObject chickenSteakPanPanel;
    public GameObject chimichangaPanPanel;
    public GameObject autoCookerUnlockInfoPopupTexMex;

    //Auto Cooker Timer Stuff
    public Text autoCookerTimerLableTexMex;
    /// <summary>
    /// Each timer, XP and timer-object field comes in a pair: one for the kitchen panel and one for
    /// the unlock info popup.
    /// </summary>
    public Text autoCookerUnlockInfoPopupTimerLableTexMex;

    //Auto Cooker XP Stuff
    public Transform autoCookerXPObjTexMex;
    /// <summary>
    /// These are Transforms rather than Text, so they point at a container object.
    /// </summary>
    public Transform autoCookerUnlockInfoPopupXPObjTexMex;

    //Auto Cooker Timer Gameobject Stuff
    public GameObject timerObjectTexMex;
    public GameObject timerObjectUnlockInfoPopupTexMex;

    //Auto Cooker Gem Cost
    public GameObject autoCookerGemCostTexMex;
}

/// <summary>
/// This class follows the same layout as the Tex-Mex one, with Asian-named fields.
/// </summary>
[System.Serializable]
public class AutoCookerAsianCafe
{
    public GameObject autoCookerPanelAsian;
    public GameObject autoCookerUnlockButtonAsian;
    public GameObject autoCookerToggleButtonAsian;
    public GameObject autoCookerOnButtonAsian;
    public GameObject autoCookerOffButtonAsian;
    public GameObject tofuPanPanel;
    public GameObject fishPanPanel;
    public GameObject steakPanPanel;
    public GameObject autoCookerUnlockInfoPopupAsian;

    //Auto Cooker Timer Stuff
    public Text autoCookerTimerLableAsian;
    public Text autoCookerUnlockInfoPopupTimerLableAsian;

    //Auto Cooker XP Stuff
    public Transform autoCookerXPObjAsian;
    public Transform autoCookerUnlockInfoPopupXPObjAsian;

    //Auto Cooker Timer Gameobject Stuff
    public GameObject timerObjectAsian;
    public GameObject timerObjectUnlockInfoPopupAsian;

    //Auto Cooker Gem Cost
    public GameObject autoCookerGemCostAsian;
}

/// <summary>
/// Unlike the other kitchens this one has a single dish panel, so there is no per-pan set here.
/// </summary>
[System.Serializable]
public class AutoOvenBBQ
{
    //Auto Cooker GameObjects
    public GameObject autoOvenPanel;
    public GameObject autoOvenUnlockButtonBBQ;
    public GameObject autoOvenToggleButtonBBQ;
    public GameObject autoOvenOnButtonBBQ;
    public GameObject autoOvenOffButtonBBQ;
    public GameObject macNCheeseOvenPanel;
    public GameObject autoOvenUnlockInfoPopupBBQ;

    //Auto Cooker Timer Stuff
    public Text autoOvenTimerLableBBQ;
    public Text autoOvenUnlockInfoPopupTimerLableBBQ;

    //Auto Cooker XP Stuff
    public Transform autoOvenXPObjBBQ;
    public Transform autoOvenUnlockInfoPopupXPObjBBQ;

    //Auto Cooker Timer Gameobject Stuff
    public GameObject timerObjectBBQ;
    public GameObject timerObjectUnlockInfoPopupBBQ;

    //Auto Cooker Gem Cost
    public GameObject autoOvenGemCostBBQ;
}

/// <summary>
/// This class follows the same layout as the Tex-Mex one, with breakfast-named fields.
/// </summary>
[System.Serializable]
public class AutoCookerBreakFast
{
    public GameObject autoCookerPanelBreakFast;
    public GameObject autoCookerUnlockButtonBreakFast;
    public GameObject autoCookerToggleButtonBreakFast;
    public GameObject autoCookerOnButtonBreakFast;
    public GameObject autoCookerOffButtonBreakFast;
    public GameObject baconPanPanel;
    public GameObject eggPanPanel;
    public GameObject sausagePanPanel;
    public GameObject autoCookerUnlockInfoPopupBreakFast;

    //Auto Cooker Timer Stuff
    public Text autoCookerTimerLableBreakFast;
    public Text autoCookerUnlockInfoPopupTimerLableBreakFast;

    //Auto Cooker XP Stuff
    public Transform autoCookerXPObjBreakFast;
    public Transform autoCookerUnlockInfoPopupXPObjBreakFast;

    //Auto Cooker Timer Gameobject Stuff
    public GameObject timerObjectBreakFast;
    public GameObject timerObjectUnlockInfoPopupBreakFast;

    //Auto Cooker Gem Cost
    public GameObject autoCookerGemCostBreakFast;
}

/// <summary>
/// Each entry pairs one Image with the name of a sprite to look up in an asset bundle; the name
/// must match the bundled sprite's name exactly.
/// </summary>
[System.Serializable]
public class AutoCookerForAssetBundle
{
    //Sprite to change
    public Image autoCookerUI_Image;

    //Name of sprite to pull from the asset bundle
    public string autoCookerSpriteName;
}
