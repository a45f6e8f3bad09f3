/*
 * Groups UI Text and Image references into one serializable holder with no behavior.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lets Unity save and edit these references when a serialized component holds this class.
/// </summary>
[System.Serializable]
public class ResetData {
    public Text xp;
    public Text coins;
    public Text gems;
    public Text time;
    public Image xpProgressBar, coinsProgressBar, gemsProgressBar;
    public Image parentBg;
    public Image xpImage, coinsImage, gemsImage;
}
