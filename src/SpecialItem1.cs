/*
 * In New York, once special item 1 is unlocked, Awake gives every listed sprite renderer the
 * sprite for the current level of product upgrade slot 4; other cities leave the sprites as they
 * are. The class also exposes a static instance and a selectedPeace reference for other code.
 */
using UnityEngine;

public partial class SpecialItem1 : MonoBehaviour
{
    public static SpecialItem1 instance;
    public Transform selectedPeace;
    public SpriteRenderer[] specialItem1SpriteRenderer;

    public Sprite[] specialItem1UpgradeSprites;

    private void Awake()
    {
        // Only the first SpecialItem1 to wake is stored; later ones leave the reference unchanged.
        if (instance == null)
        {
            instance = this;
        }

        switch (Global.cityID)
        {
            case (int)Cities.newYork:
                if (Global.IsSpecialItem_1_Unlocked != 0)
                {
                    for (int i = 0; i < specialItem1SpriteRenderer.Length; i++)
                    {
                        // The level is used directly as an array index, so there must be a sprite
                        // for every level that can be reached.
                        specialItem1SpriteRenderer[i].sprite = specialItem1UpgradeSprites
                            [UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[4].upgradeLevel];
                    }
                }
                break;
            case (int)Cities.beijing:
                break;
            case (int)Cities.mexico:
                break;
            case (int)Cities.spain:
                break;
            case (int)Cities.france:
                break;
            case (int)Cities.japan:
                break;
        }
    }

    // Use this for initialization
    void Start()
    {

    }

    public void ResetAfterRightDelivery()
    {
        // This method will be called when peace is right
    }
}
