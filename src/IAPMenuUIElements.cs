/*
 * Holds Inspector-assigned references to the in-app purchase menu's price and amount labels, coin
 * and gold start points, extra-amount badges and offer-end timer labels. Other code fills them in,
 * with the arrays giving one entry for each pack shown.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPMenuUIElements : MonoBehaviour {

	public Text[] priceLabel;
	public Text[] coinValueText;
	public Text[] gemValueText;
    public Text[] starterCoinValueText;
    public Text[] starterGemValueText;
    public Text[] comboCoinValueText;
    public Text[] comboGemValueText;
	public Text coinOfferPrice;
	public Text gemsOfferPrice;
    public Transform[] coinStartPos;
    public Transform coinStartPoswithGold;
    public Transform goldStartPos;
    public GameObject starterPackExtraCoinLabel;
    public GameObject starterPackExtraGemLabel;
    public GameObject[] offerPackExtraCoinLabel;
    public GameObject[] offerPackExtraGemLabel;
    public GameObject coinTabOfferEnds;
    public GameObject gemTabOfferEnds;
    public Text iapCoinTabTimerText;
    public Text iapGemTabTimerText;
    public Text[] starterPackPrice;
    public Text[] offerPackPrice;

}
