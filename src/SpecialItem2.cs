/*
 * Manages a stack of special-item pieces kept as children of this object, with behaviour chosen
 * per city by Global.cityID. Awake skins the listed sprite renderers from the city's product
 * upgrade level and hides their shadows. Start then calls Fill, which activates the last Count
 * children, writes their ID, price and XP, and shows shadows again. ResetAfterRightDelivery uses
 * up one piece after a correct delivery: it lowers the remaining-piece count and hides
 * selectedPeace, which must be assigned beforehand. The counts and unlock flags are members of
 * Global, so this class reads and writes state it does not own.
 */
using UnityEngine;
using System;

/// <summary>
/// Sprite sets for each upgrade level; Awake selects an entry by level, so there must be one entry
/// for every level that can be reached.
/// </summary>
[Serializable]
public class SpecialItem2UpgradeSprites
{
    public SpecialItem2Upgrade[] specialItem2Upgrade;
}

/// <summary>
/// The sprites for one upgrade level, indexed in step with specialItem2SpriteRenderer, so sprites
/// must be at least as long as that array.
/// </summary>
[Serializable]
public class SpecialItem2Upgrade
{
    public Sprite[] sprites;
    public string spriteName;
}

public partial class SpecialItem2 : MonoBehaviour
{

    /// <summary>
    /// Set by the first SpecialItem2 to wake; later instances leave the first reference in place.
    /// </summary>
    public static SpecialItem2 instance;
    /// <summary>
    /// The piece picked for delivery; ResetAfterRightDelivery deactivates it and sets it to null,
    /// so it must be non-null when that method runs.
    /// </summary>
    public Transform selectedPeace;
    public SpriteRenderer[] specialItem2SpriteRenderer;
    public SpecialItem2UpgradeSprites specialItem2UpgradeSprites;
    /// <summary>
    /// Indexed by renderer position in Awake and by child position in Fill and
    /// ResetAfterRightDelivery, so it must be at least as long as both the renderer array and the
    /// child count.
    /// </summary>
    public GameObject[] shadowObj;

    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }

        // Every branch applies its changes only when that city's unlock flag is nonzero, so a
        // locked item keeps the sprites and shadows it already had.
        switch (Global.cityID)
        {

            case (int)Cities.newYork:
                // New York takes its level from product upgrade slot 5.
                if (Global.IsSpecialItem_2_Unlocked != 0)
                {
                    for (int i = 0; i < specialItem2SpriteRenderer.Length; i++)
                    {
                        // Example: at upgrade level 1 with three renderers, renderer i gets
                        // specialItem2Upgrade[1].sprites[i] and shadowObj[0] to shadowObj[2] are
                        // hidden; Fill may show shadows again afterwards.
                        specialItem2SpriteRenderer[i].sprite = specialItem2UpgradeSprites.specialItem2Upgrade
                            [UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel].sprites[i];
                        shadowObj[i].SetActive(false);
                    }
                }
                break;
            case (int)Cities.beijing:

                // Beijing, Mexico, Spain, France and Japan all read product upgrade slot 2.
                if (Global.ChocolateTruffleUnlocked != 0)
                {
                    for (int i = 0; i < specialItem2SpriteRenderer.Length; i++)
                    {
                        specialItem2SpriteRenderer[i].sprite = specialItem2UpgradeSprites.specialItem2Upgrade
                            [UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].sprites[i];
                        shadowObj[i].SetActive(false);
                    }
                }
                break;
            case (int)Cities.mexico:
                if (Global.ChurrosUnlocked != 0)
                {
                    for (int i = 0; i < specialItem2SpriteRenderer.Length; i++)
                    {
                        specialItem2SpriteRenderer[i].sprite = specialItem2UpgradeSprites.specialItem2Upgrade
                            [UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel].sprites[i];
                        shadowObj[i].SetActive(false);
                    }
                }
                break;
            case (int)Cities.spain:
                if (Global.DonutUnlocked != 0)
                {
                    for (int i = 0; i < specialItem2SpriteRenderer.Length; i++)
                    {
                        // The level is read again on every pass, but it has the same value for
                        // every renderer.
                        int level = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel;

                        specialItem2SpriteRenderer[i].sprite = specialItem2UpgradeSprites.specialItem2Upgrade
                            [level].sprites[i];
                        shadowObj[i].SetActive(false);
                    }
                }
                break;
            case (int)Cities.france:
                if (Global.CookiesUnlocked != 0)
                {
                    for (int i = 0; i < specialItem2SpriteRenderer.Length; i++)
                    {
                        int level = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel;

                        specialItem2SpriteRenderer[i].sprite = specialItem2UpgradeSprites.specialItem2Upgrade
                            [level].sprites[i];
                        shadowObj[i].SetActive(false);
                    }
                }
                break;
            case (int)Cities.japan:
                if (Global.AsianPuddingUnlocked != 0)
                {
                    for (int i = 0; i < specialItem2SpriteRenderer.Length; i++)
                    {
                        int level = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel;

                        specialItem2SpriteRenderer[i].sprite = specialItem2UpgradeSprites.specialItem2Upgrade
                            [level].sprites[i];
                        shadowObj[i].SetActive(false);
                    }
                }
                break;
            case (int)Cities.malaysia:
                // Malaysia and Singapore read product upgrade slot 0 instead.
                if (Global.BBQKeyLimePieUnlock != 0)
                {
                    for (int i = 0; i < specialItem2SpriteRenderer.Length; i++)
                    {
                        int level = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel;

                        specialItem2SpriteRenderer[i].sprite = specialItem2UpgradeSprites.specialItem2Upgrade
                            [level].sprites[i];
                        shadowObj[i].SetActive(false);
                    }
                }
                break;
            case (int)Cities.singapore:
                if (Global.BreakfastDanishPastryUnlock != 0)
                {
                    // When pieces remain, the BoxCollider is turned on here as well as in Fill.
                    if (Global.BreakfastDanishPastryCount > 0)
                    {
                        if (!GetComponent<BoxCollider>().enabled)
                        {
                            GetComponent<BoxCollider>().enabled = true;
                        }
                    }

                    for (int i = 0; i < specialItem2SpriteRenderer.Length; i++)
                    {
                        int level = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel;

                        specialItem2SpriteRenderer[i].sprite = specialItem2UpgradeSprites.specialItem2Upgrade
                            [level].sprites[i];
                        shadowObj[i].SetActive(false);
                    }
                }
                break;
        }


    }

    // Use this for initialization
    void Start()
    {
        // Start runs after Awake, so any shadows Awake hid are shown again here for the pieces
        // that remain.
        Fill();
    }

    /// <summary>
    /// Activates the last Count children of this object and gives each one the city's product ID,
    /// its current price and its XP. Example: with 6 children and a count of 4, children 2 to 5 are
    /// activated. A count of zero skips the loop. A count larger than the child count makes the
    /// start index negative and GetChild throws, so the count must stay between 0 and childCount.
    /// Children below the start index are not deactivated here.
    /// </summary>
    public void Fill()
    {
        switch (Global.cityID)
        {
            case (int)Cities.newYork:
                if (Global.IsSpecialItem_2_Unlocked != 0)
                {
                    // The start index childCount minus the count is the front piece, the
                    // lowest-indexed active child.
                    for (int i = transform.childCount - Global.SI_2_Count; i < transform.childCount; i++)
                    {
                        GameObject child = transform.GetChild(i).gameObject;
                        child.SetActive(true);

                        ProductDetails details = child.GetComponent<ProductDetails>();

                        // Each city writes its own fixed product ID.
                        details.ID = 11;

                        ProductUpgrade upgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5];

                        // The price comes from the price table at the current level, so level 2
                        // gives price[2]; that table needs an entry for every level.
                        details.price = upgrade.price[upgrade.upgradeLevel];

                        details.XP = Products.SpecialItem2_XP;
                    }

                    // New York shows only the front piece's shadow, for example shadowObj[2] with
                    // 5 children and a count of 3. With a count of zero, shadowObj[0] is switched
                    // on and then switched off by the check below, so it ends up hidden.
                    if (Global.SI_2_Count == 0)
                    {
                        shadowObj[0].SetActive(true);
                    }
                    else
                    {
                        shadowObj[transform.childCount - Global.SI_2_Count].SetActive(true);
                    }

                    if (Global.SI_2_Count <= 0)
                    {
                        shadowObj[0].SetActive(false);
                    }
                }
                break;
            case (int)Cities.beijing:
                if (Global.ChocolateTruffleUnlocked != 0)
                {
                    for (int i = transform.childCount - Global.ChocolateTruffleCount; i < transform.childCount; i++)
                    {
                        GameObject child = transform.GetChild(i).gameObject;
                        child.SetActive(true);
                        // Outside New York, every active piece has its shadow shown, using the
                        // same index as the child.
                        shadowObj[i].SetActive(true);

                        ProductDetails details = child.GetComponent<ProductDetails>();

                        details.ID = 25;

                        ProductUpgrade upgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2];

                        details.price = upgrade.price[upgrade.upgradeLevel];

                        details.XP = Products.ChocolateTruffleXP;
                    }
                }
                break;
            case (int)Cities.mexico:
                if (Global.ChurrosUnlocked != 0)
                {
                    for (int i = transform.childCount - Global.ChurrosCount; i < transform.childCount; i++)
                    {
                        GameObject child = transform.GetChild(i).gameObject;
                        child.SetActive(true);
                        shadowObj[i].SetActive(true);

                        ProductDetails details = child.GetComponent<ProductDetails>();

                        details.ID = 65;

                        ProductUpgrade upgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2];

                        details.price = upgrade.price[upgrade.upgradeLevel];

                        details.XP = Products.churrosXP;
                    }
                }
                break;
            case (int)Cities.spain:
                if (Global.DonutUnlocked != 0)
                {
                    // Spain turns on the BoxCollider of the first active object named Platform, if
                    // one is found.
                    if (GameObject.Find("Platform"))
                    {
                        GameObject.Find("Platform").GetComponent<BoxCollider>().enabled = true;
                    }

                    for (int i = transform.childCount - Global.DonutCount; i < transform.childCount; i++)
                    {
                        GameObject child = transform.GetChild(i).gameObject;
                        child.SetActive(true);
                        shadowObj[i].SetActive(true);

                        ProductDetails details = child.GetComponent<ProductDetails>();

                        details.ID = 132;

                        ProductUpgrade upgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2];

                        details.price = upgrade.price[upgrade.upgradeLevel];

                        details.XP = Products.donutXP;
                    }
                }
                break;
            case (int)Cities.france:
                if (Global.CookiesUnlocked != 0)
                {
                    // France hides the kitchen's refill item while cookies remain.
                    if (Global.CookiesCount > 0 && SandwichKitchenManager.instance.refillSpecialItem != null)
                    {
                        SandwichKitchenManager.instance.refillSpecialItem.SetActive(false);
                    }

                    for (int i = transform.childCount - Global.CookiesCount; i < transform.childCount; i++)
                    {
                        GameObject child = transform.GetChild(i).gameObject;
                        child.SetActive(true);
                        shadowObj[i].SetActive(true);

                        ProductDetails details = child.GetComponent<ProductDetails>();

                        details.ID = 188;

                        ProductUpgrade upgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2];

                        details.price = upgrade.price[upgrade.upgradeLevel];

                        details.XP = Products.sandwichCookiesXP;
                    }
                }
                break;
            case (int)Cities.japan:
                if (Global.AsianPuddingUnlocked != 0)
                {
                    for (int i = transform.childCount - Global.AsianPuddingCount; i < transform.childCount; i++)
                    {
                        GameObject child = transform.GetChild(i).gameObject;
                        child.SetActive(true);
                        shadowObj[i].SetActive(true);

                        ProductDetails details = child.GetComponent<ProductDetails>();

                        details.ID = 215;

                        ProductUpgrade upgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2];

                        details.price = upgrade.price[upgrade.upgradeLevel];

                        details.XP = Products.asianPuddingXP;
                    }
                }
                break;
            case (int)Cities.malaysia:
                // Malaysia hides the refill item while pies remain and enables the dust-bin
                // collider whatever the unlock state.
                if (Global.BBQKeyLimePieCount > 0 && BBQKitchenManager.instance.refillSpecialItem != null)
                {
                    BBQKitchenManager.instance.refillSpecialItem.SetActive(false);
                }

                if (BBQKitchenManager.instance != null)
                {
                    BBQKitchenManager.instance.EnableDustBinCollider();
                }

                if (Global.BBQKeyLimePieUnlock != 0)
                {
                    for (int i = transform.childCount - Global.BBQKeyLimePieCount; i < transform.childCount; i++)
                    {
                        GameObject child = transform.GetChild(i).gameObject;
                        child.SetActive(true);
                        shadowObj[i].SetActive(true);

                        ProductDetails details = child.GetComponent<ProductDetails>();

                        details.ID = 240;

                        ProductUpgrade upgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0];

                        details.price = upgrade.price[upgrade.upgradeLevel];

                        details.XP = Products.bbqMiniKeyLimePieXP;
                    }
                }
                break;
            case (int)Cities.singapore:
                // Singapore enables this object's BoxCollider and hides the refill item whenever
                // pastries remain, even before the unlock check below.
                if (Global.BreakfastDanishPastryCount > 0)
                {
                    if (!GetComponent<BoxCollider>().enabled)
                    {
                        GetComponent<BoxCollider>().enabled = true;
                    }

                    if (BreakfastKitchenManager.instance.refillSpecialItem != null)
                    {
                        BreakfastKitchenManager.instance.refillSpecialItem.SetActive(false);
                    }
                }

                if (Global.BreakfastDanishPastryUnlock != 0)
                {
                    for (int i = transform.childCount - Global.BreakfastDanishPastryCount; i < transform.childCount; i++)
                    {
                        GameObject child = transform.GetChild(i).gameObject;
                        child.SetActive(true);
                        shadowObj[i].SetActive(true);

                        ProductDetails details = child.GetComponent<ProductDetails>();

                        details.ID = 271;

                        ProductUpgrade upgrade = UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0];

                        details.price = upgrade.price[upgrade.upgradeLevel];

                        details.XP = Products.breakfastDanishPastryXP;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Uses up one piece of the current city's stack after a correct delivery. The front-piece
    /// index, childCount minus the count, is worked out before the count is lowered. The piece that
    /// is hidden is selectedPeace, not necessarily the child at that index.
    /// </summary>
    public void ResetAfterRightDelivery()
    {
        // This method will be called when peace is right
        switch (Global.cityID)
        {

            case (int)Cities.newYork:
                // Example: with 5 children and a count of 3, shadow 2 is hidden, the count becomes
                // 2, and shadow 3 is shown for the new front piece.
                if (Global.SI_2_Count > 0)
                {
                    shadowObj[transform.childCount - Global.SI_2_Count].SetActive(false);
                    Global.SI_2_Count--;
                    selectedPeace.gameObject.SetActive(false);
                    selectedPeace = null;

                    // When the last piece is used, shadowObj[0] stays shown here, whereas Fill
                    // leaves it hidden when the count is zero.
                    if (Global.SI_2_Count == 0)
                    {
                        shadowObj[0].SetActive(true);
                    }
                    else
                    {
                        shadowObj[transform.childCount - Global.SI_2_Count].SetActive(true);
                    }
                }
                break;
            case (int)Cities.beijing:
                // Beijing, Mexico and Spain act only while pieces remain; they hide the used
                // piece's shadow and do not show another one.
                if (Global.ChocolateTruffleCount > 0)
                {
                    shadowObj[transform.childCount - Global.ChocolateTruffleCount].SetActive(false);
                    Global.ChocolateTruffleCount--;
                    selectedPeace.gameObject.SetActive(false);
                    selectedPeace = null;
                }
                break;
            case (int)Cities.mexico:
                if (Global.ChurrosCount > 0)
                {
                    shadowObj[transform.childCount - Global.ChurrosCount].SetActive(false);
                    Global.ChurrosCount--;
                    selectedPeace.gameObject.SetActive(false);
                    selectedPeace = null;
                }
                break;
            case (int)Cities.spain:
                if (Global.DonutCount > 0)
                {
                    shadowObj[transform.childCount - Global.DonutCount].SetActive(false);
                    Global.DonutCount--;
                    selectedPeace.gameObject.SetActive(false);
                    selectedPeace = null;
                }
                break;
            case (int)Cities.france:
                // France, Japan and Malaysia check the unlock flag instead of the count before
                // doing the same steps.
                if (Global.CookiesUnlocked > 0)
                {
                    shadowObj[transform.childCount - Global.CookiesCount].SetActive(false);
                    Global.CookiesCount--;
                    selectedPeace.gameObject.SetActive(false);
                    selectedPeace = null;
                }
                break;
            case (int)Cities.japan:
                if (Global.AsianPuddingUnlocked > 0)
                {
                    shadowObj[transform.childCount - Global.AsianPuddingCount].SetActive(false);
                    Global.AsianPuddingCount--;
                    selectedPeace.gameObject.SetActive(false);
                    selectedPeace = null;
                }
                break;
            case (int)Cities.malaysia:
                if (Global.BBQKeyLimePieUnlock > 0)
                {
                    shadowObj[transform.childCount - Global.BBQKeyLimePieCount].SetActive(false);
                    Global.BBQKeyLimePieCount--;
                    selectedPeace.gameObject.SetActive(false);
                    selectedPeace = null;
                }
                break;
            case (int)Cities.singapore:
                // Singapore changes no shadows; it only lowers the count and hides the piece.
                if (Global.BreakfastDanishPastryUnlock > 0)
                {
                    Global.BreakfastDanishPastryCount--;
                    selectedPeace.gameObject.SetActive(false);
                    selectedPeace = null;
                }

                // The refill plus button is enabled after every Singapore call, whether or not the
                // unlock branch above ran.
                InGameState.instance.EnableRefillPlusButton();

                // Once no pastries remain, the BoxCollider is turned off; Fill turns it back on
                // when the count is above zero.
                if (Global.BreakfastDanishPastryCount == 0)
                {
                    if (GetComponent<BoxCollider>().enabled)
                    {
                        GetComponent<BoxCollider>().enabled = false;
                    }
                }
                break;
        }
    }
}
