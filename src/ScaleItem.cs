/*
 * While a matching cooked ingredient is inside this trigger in New York, enlarges the parent
 * object's X and Y scale, and puts the starting scale back when an object leaves; other cities do
 * nothing. Start caches the parent's starting scale, which both trigger handlers use as the lower
 * limit and as the reset target.
 */
using UnityEngine;

public partial class ScaleItem : MonoBehaviour
{
    float OrignalScaleX;
    float OrignalScaleY;
    float scaleFactor;
    float scaleX;
    float scaleY;

    GameObject parent;

	// Use this for initialization
	void Start ()
    {
        // Assumes this object has a parent; without one this line throws.
        parent = transform.parent.gameObject;

        OrignalScaleX = parent.transform.localScale.x;
        OrignalScaleY = parent.transform.localScale.y;

        // Each matching entry multiplies the current X scale by this factor.
        scaleFactor = 1.2f;
	}

    void OnTriggerEnter(Collider obj)
    {
        switch (Global.cityID)
        {
            case (int)Cities.newYork:
                // The expected name ends with the current New York upgrade level of ingredient
                // slot 1, so at level 2 only an object named Ingredient1_Cooked2 matches.
                if (obj.gameObject.name.Equals("Ingredient1_Cooked" + UpgradeManager.ingredientUpgardePerCity[Global.cityID].ingredientUpgrade[1].upgradeLevel))
                {
                    // Example: a starting scale of 1.0 grows to 1.2, then 1.44, then stops at 1.5;
                    // the lower bound keeps it from falling below the starting size.
                    scaleX = Mathf.Clamp(parent.transform.localScale.x * scaleFactor, OrignalScaleX, 1.5f);
                    scaleY = Mathf.Clamp(parent.transform.localScale.x * scaleFactor, OrignalScaleX, 1.5f);
                    parent.transform.localScale = new Vector3(scaleX, scaleY, parent.transform.localScale.z);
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

    void OnTriggerExit(Collider obj)
    {
        switch (Global.cityID)
        {
            case (int)Cities.newYork:
                // The scale is restored only when both X and Y differ from their cached values.
                if (parent.transform.localScale.x != OrignalScaleX)
                {
                    if (parent.transform.localScale.y != OrignalScaleY)
                    {
                        parent.transform.localScale = new Vector3(OrignalScaleX, OrignalScaleY, parent.transform.localScale.z);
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
}
