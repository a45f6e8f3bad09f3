/*
 * Shows or hides the three objects of the CityBanner chosen by the static index; -1 selects none.
 */
using UnityEngine;

[System.Serializable]
public class CityBanner {
    public GameObject bannerObject;
    public GameObject foodImage;
    public GameObject nameObject;
}

public class EnableCityBanner : MonoBehaviour {
    
    public static int index = -1;
    public CityBanner[] cityBanner;

	void Start () {
	
	}

    public void OnEnableCustom() {
        // Index 7 is clamped to 6, so it shows banner 6.
        index = (index == 7) ? 6 : index;
        if (index != -1) {
            cityBanner[index].bannerObject.SetActive(true);
            cityBanner[index].foodImage.SetActive(true);
            cityBanner[index].nameObject.SetActive(true);
        }
    }

    public void OnDisableCustom() {
        if (index != -1) {
            cityBanner[index].bannerObject.SetActive(false);
            cityBanner[index].foodImage.SetActive(false);
            cityBanner[index].nameObject.SetActive(false);
        }
        // Reset to -1 so a repeated OnDisableCustom does nothing.
        index = -1;
    }
}
