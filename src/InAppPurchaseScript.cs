/*
 * Handles real-money store purchases through OpenIAB on the Google store. InitOpenIAB registers
 * the SKUs. When billing is supported, an inventory query fills the static localized price table,
 * replays an unhandled purchase and consumes owned ones. Buttons pass an index that the purchase
 * coroutines turn into a SKU. purchaseSucceededEvent then records analytics, sets packRequested
 * and starts a reward animation, and UpdateCoinsAndGoldAfterAnim credits the currency and resets
 * that state. Pack contents come from tables that ParseIAPData fills once from JSON; Start already
 * reads them, so that parse must run first. AppsFlyer receipt validation reports revenue through
 * its callback, using the purchase JSON kept in originalJson.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using OnePF;
using System;
using System.Globalization;
using Amazon.MobileAnalytics;
using MiniJSON;

public class InAppPurchaseScript : MonoBehaviour
{
    /// <summary>
    /// Cached reference returned by instance. The first instance to run Awake sets it, or the
    /// getter finds one lazily.
    /// </summary>
    private static InAppPurchaseScript _instance;

    public static InAppPurchaseScript instance
    {
        get
        {
            // FindObjectOfType runs only while the cache is empty. If no active
            // InAppPurchaseScript exists yet, it returns null and callers get null.
            if (_instance == null)
            {
                _instance = FindObjectOfType<InAppPurchaseScript>();
            }
            return _instance;
        }
    }

    /// <summary>
    /// SKU of the purchase in progress, shared statically. The coroutines set it at tap time and
    /// the store's Purchase can overwrite it. The success handler's switch reads it and resets it
    /// to empty at the end, so every purchase has to set it again.
    /// </summary>
    public static string tapItemSKU = string.Empty;
    /// <summary>
    /// SKU resolved by the last purchase coroutine and handed to OpenIAB.purchaseProduct. It is
    /// static, so a button index that matches no case reuses the previous value.
    /// </summary>
    public static string productSKU;
    /// <summary>
    /// Pack awarded by the last success. CoinLerpAnim reads it to choose offer-pack start points,
    /// and UpdateCoinsAndGoldAfterAnim reads it to credit currency. It is reset to Default after
    /// crediting.
    /// </summary>
    public PackRequested packRequested;
    /// <summary>
    /// Mirrors the isGold argument of the last CoinLerpAnim call; isCoinHUDAnim below mirrors
    /// isCoin. Both are cleared once UpdateCoinsAndGoldAfterAnim has credited the pack.
    /// </summary>
    public bool isGoldHUDAnim;
    public bool isCoinHUDAnim;

    /// <summary>
    /// Store product ids. The number in a constant's name doesn't always match the number in its
    /// string (SKU_coinpack1 holds "coin_pack5"). Price and value slots follow the constant name's
    /// order: SKU_coinpack1 uses price slot 0 and coin slot 0, whatever its string says.
    /// </summary>
    public const string SKU_coinpack1 = "coin_pack5", SKU_coinpack2 = "coin_pack1", SKU_coinpack3 = "coin_pack2", SKU_coinpack4 = "coin_pack3", SKU_coinpack5 = "coin_pack4", SKU_coinpack6 = "coin_pack6";
    /// <summary>
    /// Gem ids follow the same rule. SKU_gempack4 and SKU_gempack5 hold "gem_pack5" and
    /// "gem_pack4", yet they use gem slots 3 and 4 and price slots 10 and 11 by their constant
    /// names.
    /// </summary>
    public const string SKU_gempack1 = "gem_pack1", SKU_gempack2 = "gem_pack2", SKU_gempack3 = "gem_pack3", SKU_gempack4 = "gem_pack5", SKU_gempack5 = "gem_pack4", SKU_gempack6 = "gem_pack6";
    /// <summary>
    /// The combo, starter and offer ids below stand in for regular packs on some button indexes,
    /// depending on PitchSystem offer and timer state. The purchase coroutines and LocalizePrices
    /// apply the same conditions.
    /// </summary>
    public const string SKU_combo_pack = "combo_pack";
    public const string SKU_starter_coin_pack = "starter_coin_pack";
    public const string SKU_starter_gem_pack = "starter_gem_pack";
    public const string SKU_starter_coin_pack1 = "starter_coin_pack1";
    public const string SKU_starter_gem_pack1 = "starter_gem_pack1";
    public const string SKU_offer_coin_pack1 = "offer_coin_pack1";
    public const string SKU_offer_coin_pack2 = "offer_coin_pack2";
    public const string SKU_offer_gem_pack1 = "offer_gem_pack1";
    public const string SKU_offer_gem_pack2 = "offer_gem_pack2";


    /// <summary>
    /// Scene UI references: price labels, value texts and animation start points. Code indexes
    /// these arrays directly with fixed numbers. For example, priceLabel needs at least 12 entries
    /// for the offer overrides, and coinStartPos needs at least 7 for coin pack 6.
    /// </summary>
    public IAPMenuUIElements iAPMenuUIElements;
    /// <summary>
    /// Replaced from inventory only on the query that first fills the price table. It holds the
    /// details of every SKU the store returned.
    /// </summary>
    List<SkuDetails> skuDetailList = new List<SkuDetails>();


    /// <summary>
    /// Pack contents per slot: 0-4 regular packs, 5 combo, 6 the sixth pack, 7 starter pack1, 8-9
    /// the two offer packs. Both stay null until ParseIAPData runs, and every reader indexes them
    /// without a null or length check. The JSON therefore has to supply at least 10 entries.
    /// </summary>
    public static PurchaseValue[] purchaseValueForCoinPack;
    public static PurchaseValue[] purchaseValueForGemPack;


    /// <summary>
    /// Twenty localized price strings, where the literal text "null" marks an unfilled slot. Slots:
    /// 0-4 coin packs 1-5, 5 and 12 combo, 6 coin pack 6, 7-11 gem packs 1-5, 13 gem pack 6, 14-15
    /// starter coin and gem pack1, 16-17 offer coin packs, 18-19 offer gem packs. Being static, the
    /// table outlives scene loads.
    /// </summary>
    public static string[] localizedPriceValue = new string[] { "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null", "null" };
    /// <summary>
    /// Set only from the combo pack's details and used for all revenue reporting. It stays "null"
    /// if the store returns no combo details.
    /// </summary>
    private static string currencyCodeValue = "null";

    /// <summary>
    /// Start points are chosen in CoinLerpAnim; these are the HUD end points the flying coins
    /// travel to, with goldTargetPos doing the same for gold.
    /// </summary>
    public Transform coinTargetPos;
    public Transform goldTargetPos;

    /// <summary>
    /// Sent to OpenIAB as the Google store key and to AppsFlyer.validateReceipt with every receipt.
    /// </summary>
    public string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";

    /// <summary>
    /// JsonUtility target for the stored purchase JSON. Only productId and orderId are read, and
    /// the field names must match those JSON keys exactly or the values stay null.
    /// </summary>
    [Serializable]

    public class SetResponseIds1
    {

        public string productId;

        public string orderId;

    }

    /// <summary>
    /// Purchase JSON of the last success. It is kept because the AppsFlyer callback only receives a
    /// response string and must recover the product and order ids from here. A newer success
    /// overwrites it, so a late callback reads the newest purchase.
    /// </summary>
    string originalJson = string.Empty;
    public string product_id
    {
        get;
        private set;
    }

    public string transaction_id
    {
        get;
        private set;
    }

    /// <summary>
    /// True from a granted purchase until UpdateCoinsAndGoldAfterAnim credits it; Start also resets
    /// it to false.
    /// </summary>
    public Boolean isInApp;
    private Boolean iAPClickedWhenOfferAvailable = false;
    /// <summary>
    /// storeName comes from the last successful Purchase and travels with the Amazon monetization
    /// event.
    /// </summary>
    private string currencyCode, storeName;

    /// <summary>
    /// Hooks every OpenIAB and AppsFlyer callback to this instance. The events are static, so each
    /// enabled instance adds its own handlers and reacts to every store event.
    /// </summary>
    void OnEnable()
    {
        OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
        OpenIABEventManager.transactionRestoredEvent += OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent += OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent += OnRestoreFailed;
        AppsFlyerTrackerCallbacks.appsFlyerRecieptValidatedSuccessfullyEvent += AppsFlyerRecieptValidatedSuccessfully;
        AppsFlyerTrackerCallbacks.appsFlyerRecieptValidationFailedEvent += AppsFlyerRecieptValidationFailed;
    }

    /// <summary>
    /// Removes exactly the handlers added in OnEnable. Without this, a disabled or destroyed
    /// instance would stay reachable through the static events and keep handling purchases.
    /// </summary>
    void OnDisable()
    {
        OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
        OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;
        OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
        OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
        OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
        OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;
        OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
        OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
        OpenIABEventManager.transactionRestoredEvent -= OnTransactionRestored;
        OpenIABEventManager.restoreSucceededEvent -= OnRestoreSucceeded;
        OpenIABEventManager.restoreFailedEvent -= OnRestoreFailed;
        AppsFlyerTrackerCallbacks.appsFlyerRecieptValidatedSuccessfullyEvent -= AppsFlyerRecieptValidatedSuccessfully;
        AppsFlyerTrackerCallbacks.appsFlyerRecieptValidationFailedEvent -= AppsFlyerRecieptValidationFailed;
    }

    /// <summary>
    /// Keeps the first instance to wake as the cached one. A later instance doesn't replace it, yet
    /// still subscribes in OnEnable.
    /// </summary>
    void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
        }
    }

    // Use this for initialization
    void Start()
    {
        // Resets per-purchase state, then fills the UI from data already loaded: prices from any
        // earlier inventory query and pack sizes from ParseIAPData. SetGameCurrencyValues throws
        // on null tables if that parse hasn't happened.
        isInApp = false;
        packRequested = PackRequested.Default;
        isGoldHUDAnim = false;

        // On a first launch the prices are usually still "null" here. queryInventorySucceededEvent
        // calls LocalizePrices again once the store answers.
        LocalizePrices();
        SetGameCurrencyValues();
    }

    /// <summary>
    /// The first pass copies each filled slot to the label with the same index, so priceLabel must
    /// not be longer than the 20 slots. Later checks overwrite some regular labels with starter or
    /// offer prices. Gem labels start at 7, so gem button 2 maps to label 9.
    /// </summary>
    void LocalizePrices()
    {
        for (int i = 0; i < iAPMenuUIElements.priceLabel.Length; i++)
        {
            if ((localizedPriceValue[i] != "null") && (iAPMenuUIElements.priceLabel[i] != null))
            {
                iAPMenuUIElements.priceLabel[i].text = localizedPriceValue[i];
            }
        }

        // Same condition that makes button index 2 buy starter_coin_pack1 in the purchase
        // coroutine, so the shown price matches the SKU bought. In the MainMenu scene the
        // dedicated starter label gets it too.
        if ((localizedPriceValue[14] != "null") && (PitchSystem.IsOfferAvailable) && !PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[2].text = localizedPriceValue[14];

            /* Price Label here */
            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
            {
                iAPMenuUIElements.starterPackPrice[0].text = localizedPriceValue[14];
            }
        }
        // Gem counterpart: label 9 is gem button 2, which buys starter_gem_pack1 under the same
        // condition.
        if ((localizedPriceValue[15] != "null") && (PitchSystem.IsOfferAvailable) && !PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[9].text = localizedPriceValue[15];


            /* Price Label here */
            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
            {
                iAPMenuUIElements.starterPackPrice[1].text = localizedPriceValue[15];
            }
        }
        // Once the starter timer has ended and an offer is live, coin buttons 3 and 4 buy the
        // offer coin packs, and gem buttons 3 and 4 (labels 10 and 11) buy the offer gem packs.
        if ((localizedPriceValue[16] != "null") && (PitchSystem.IsOfferAvailable) && PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[3].text = localizedPriceValue[16];

            /* Price Label here */
            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
            {
                iAPMenuUIElements.offerPackPrice[0].text = localizedPriceValue[16];
            }
        }
        if ((localizedPriceValue[17] != "null") && (PitchSystem.IsOfferAvailable) && PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[4].text = localizedPriceValue[17];

            /* Price Label here */
            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
            {
                iAPMenuUIElements.offerPackPrice[1].text = localizedPriceValue[17];
            }
        }
        if ((localizedPriceValue[18] != "null") && (PitchSystem.IsOfferAvailable) && PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[10].text = localizedPriceValue[18];


            /* Price Label here */
            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
            {
                iAPMenuUIElements.offerPackPrice[2].text = localizedPriceValue[18];
            }
        }
        if ((localizedPriceValue[19] != "null") && (PitchSystem.IsOfferAvailable) && PitchSystem.IsStarterPackTimerEnded)
        {
            iAPMenuUIElements.priceLabel[11].text = localizedPriceValue[19];


            /* Price Label here */
            if (SceneManager.GetActiveScene().name.Equals("MainMenu"))
            {
                iAPMenuUIElements.offerPackPrice[3].text = localizedPriceValue[19];
            }
        }


        // Slots 1 and 8 (coin pack 2 and gem pack 2) also feed the separate offer price labels.
        if (localizedPriceValue[1] != "null")
        {
            iAPMenuUIElements.coinOfferPrice.text = localizedPriceValue[1];
        }
        if (localizedPriceValue[8] != "null")
        {
            iAPMenuUIElements.gemsOfferPrice.text = localizedPriceValue[8];
        }
    }

    /// <summary>
    /// Writes pack sizes with "N0" grouping, so 12500 shows as "12,500" under an English culture.
    /// Text index i reads table slot i directly, so a text array longer than the parsed table
    /// throws IndexOutOfRangeException.
    /// </summary>
    void SetGameCurrencyValues()
    {
        for (int i = 0; i < iAPMenuUIElements.coinValueText.Length; i++)
        {
            if (iAPMenuUIElements.coinValueText[i] != null)
            {
                iAPMenuUIElements.coinValueText[i].text = purchaseValueForCoinPack[i].coins.ToString("N0");
            }
        }

        for (int i = 0; i < iAPMenuUIElements.gemValueText.Length; i++)
        {
            if (iAPMenuUIElements.gemValueText[i] != null)
            {
                iAPMenuUIElements.gemValueText[i].text = purchaseValueForGemPack[i].gems.ToString("N0");
            }
        }

        // Combo texts show coin slot 5's coins and gem slot 5's gems. comboGemValueText is indexed
        // with comboCoinValueText's length, so both arrays must be the same length and have no
        // null entries.
        for (int i = 0; i < iAPMenuUIElements.comboCoinValueText.Length; i++)
        {
            iAPMenuUIElements.comboCoinValueText[i].text = purchaseValueForCoinPack[5].coins.ToString("N0");
            iAPMenuUIElements.comboGemValueText[i].text = purchaseValueForGemPack[5].gems.ToString("N0");
        }
        // Starter texts show coin slot 1 and gem slot 2, the same slots the starter_coin_pack and
        // starter_gem_pack cases award. The two arrays share one loop length.
        for (int i = 0; i < iAPMenuUIElements.starterCoinValueText.Length; i++)
        {
            iAPMenuUIElements.starterCoinValueText[i].text = purchaseValueForCoinPack[1].coins.ToString("N0");
            iAPMenuUIElements.starterGemValueText[i].text = purchaseValueForGemPack[2].gems.ToString("N0");
        }
    }

    /* For Single IAP Script */
    public void InitOpenIAB()
    {
        // Maps every SKU to the identical id on the Google store, then starts OpenIAB. The outcome
        // arrives later as billingSupportedEvent or billingNotSupportedEvent; only the former
        // leads to the inventory query that fills prices.
        var options = new Options();

        OpenIAB.mapSku(SKU_coinpack1, OpenIAB_Android.STORE_GOOGLE, SKU_coinpack1);
        OpenIAB.mapSku(SKU_coinpack2, OpenIAB_Android.STORE_GOOGLE, SKU_coinpack2);
        OpenIAB.mapSku(SKU_coinpack3, OpenIAB_Android.STORE_GOOGLE, SKU_coinpack3);
        OpenIAB.mapSku(SKU_coinpack4, OpenIAB_Android.STORE_GOOGLE, SKU_coinpack4);
        OpenIAB.mapSku(SKU_coinpack5, OpenIAB_Android.STORE_GOOGLE, SKU_coinpack5);
        OpenIAB.mapSku(SKU_coinpack6, OpenIAB_Android.STORE_GOOGLE, SKU_coinpack6);
        OpenIAB.mapSku(SKU_gempack1, OpenIAB_Android.STORE_GOOGLE, SKU_gempack1);
        OpenIAB.mapSku(SKU_gempack2, OpenIAB_Android.STORE_GOOGLE, SKU_gempack2);
        OpenIAB.mapSku(SKU_gempack3, OpenIAB_Android.STORE_GOOGLE, SKU_gempack3);
        OpenIAB.mapSku(SKU_gempack4, OpenIAB_Android.STORE_GOOGLE, SKU_gempack4);
        OpenIAB.mapSku(SKU_gempack5, OpenIAB_Android.STORE_GOOGLE, SKU_gempack5);
        OpenIAB.mapSku(SKU_gempack6, OpenIAB_Android.STORE_GOOGLE, SKU_gempack6);
        OpenIAB.mapSku(SKU_combo_pack, OpenIAB_Android.STORE_GOOGLE, SKU_combo_pack);
        OpenIAB.mapSku(SKU_starter_coin_pack, OpenIAB_Android.STORE_GOOGLE, SKU_starter_coin_pack);
        OpenIAB.mapSku(SKU_starter_gem_pack, OpenIAB_Android.STORE_GOOGLE, SKU_starter_gem_pack);
        OpenIAB.mapSku(SKU_starter_coin_pack1, OpenIAB_Android.STORE_GOOGLE, SKU_starter_coin_pack1);
        OpenIAB.mapSku(SKU_starter_gem_pack1, OpenIAB_Android.STORE_GOOGLE, SKU_starter_gem_pack1);
        OpenIAB.mapSku(SKU_offer_coin_pack1, OpenIAB_Android.STORE_GOOGLE, SKU_offer_coin_pack1);
        OpenIAB.mapSku(SKU_offer_coin_pack2, OpenIAB_Android.STORE_GOOGLE, SKU_offer_coin_pack2);
        OpenIAB.mapSku(SKU_offer_gem_pack1, OpenIAB_Android.STORE_GOOGLE, SKU_offer_gem_pack1);
        OpenIAB.mapSku(SKU_offer_gem_pack2, OpenIAB_Android.STORE_GOOGLE, SKU_offer_gem_pack2);
       


        options.storeKeys.Add(OpenIAB_Android.STORE_GOOGLE, publicKey);

        // With VERIFY_ONLY_KNOWN, OpenIAB verifies purchases only for stores that have a key in
        // storeKeys, which here is the Google store alone.
        options.verifyMode = OptionsVerifyMode.VERIFY_ONLY_KNOWN;
        // The store that installed the app is tried first, and otherwise the best matching
        // available store.
        options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;

        OpenIAB.init(options);

    }

    /// <summary>
    /// Coin button entry point. It clears "Added" before the store flow starts; only
    /// purchaseSucceededEvent sets it back to true. A purchase that never reaches that handler is
    /// therefore replayed by the next inventory query.
    /// </summary>
    public void PurchaseCoinItem(int itemIndex)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        PlayerPrefsX.SetBool("Added", false);
        StartCoroutine(CoinItemPurchaseEventTriggered(itemIndex));
    }


    /// <summary>
    /// Gem button entry point. The "Added" handling is identical to PurchaseCoinItem.
    /// </summary>
    public void PurchaseGemItem(int itemIndex)
    {
        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
        PlayerPrefsX.SetBool("Added", false);
        StartCoroutine(GemItemPurchaseEventTriggered(itemIndex));
    }

    /// <summary>
    /// Resolves a coin button index to a SKU and fills Param3 with the coins and gems it reports.
    /// Indexes 2-4 depend on offer state. With an offer live and the starter timer running, index 2
    /// buys starter_coin_pack1 (slot 7); after the timer ends, indexes 3 and 4 buy the offer packs
    /// (slots 8 and 9).
    /// </summary>
    IEnumerator CoinItemPurchaseEventTriggered(int index)
    {
        // WaitUntil polls each frame, so the store dialog opens only after the tap sound stops
        // playing.
        yield return new WaitUntil(() => !SoundManager.instance.sfxSource.isPlaying);
        try
        {
            switch (index) // Selecting Item Index
            {
                case 0: // Index 1 - 0
                    productSKU = SKU_coinpack1;
                    Param3.sKUGCValue = purchaseValueForCoinPack[0].coins.ToString();
                    Param3.sKUPCValue = "0";
                    break;
                case 1: // Index 2 - 1
                    productSKU = SKU_coinpack2;
                    Param3.sKUGCValue = purchaseValueForCoinPack[1].coins.ToString();
                    Param3.sKUPCValue = "0";
                    break;
                case 2: // Index 3 - 2
                    if (PitchSystem.IsOfferAvailable && !PitchSystem.IsStarterPackTimerEnded)
                    {
                        productSKU = SKU_starter_coin_pack1;
                        Param3.sKUGCValue = purchaseValueForCoinPack[7].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    else
                    {
                        productSKU = SKU_coinpack3;
                        Param3.sKUGCValue = purchaseValueForCoinPack[2].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    break;
                case 3: // Index 4 - 3
                    if (PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
                    {
                        productSKU = SKU_offer_coin_pack1;
                        Param3.sKUGCValue = purchaseValueForCoinPack[8].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    else
                    {
                        productSKU = SKU_coinpack4;
                        Param3.sKUGCValue = purchaseValueForCoinPack[3].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    break;
                case 4: // Index 5 - 4
                    if (PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
                    {
                        productSKU = SKU_offer_coin_pack2;
                        Param3.sKUGCValue = purchaseValueForCoinPack[9].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }
                    else
                    {
                        productSKU = SKU_coinpack5;
                        Param3.sKUGCValue = purchaseValueForCoinPack[4].coins.ToString();
                        Param3.sKUPCValue = "0";
                    }

                    break;
                case 5:
                    productSKU = SKU_combo_pack;
                    // Combo reports double slot 5's coins and gems, matching the doubled credit in
                    // UpdateCoinsAndGoldAfterAnim. With 1000 coins in slot 5, "2000" is reported.
                    Param3.sKUGCValue = (purchaseValueForCoinPack[5].coins * 2).ToString();
                    Param3.sKUPCValue = (purchaseValueForCoinPack[5].gems * 2).ToString();
                    break;
                case 6:
                    productSKU = SKU_coinpack6;
                    Param3.sKUGCValue = (purchaseValueForCoinPack[6].coins).ToString();
                    Param3.sKUPCValue = "0";
                    break;
            }

            // Kept in tapItemSKU so the success handler knows the SKU even when the store's
            // Purchase carries none.
            tapItemSKU = productSKU;

            // Both events are sent before the store dialog opens, so a purchase later cancelled or
            // failed still counts as initiated.
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
            if (PitchSystem.IsOfferAvailable)
            {
                iAPClickedWhenOfferAvailable = true;
            }
            else
            {
                iAPClickedWhenOfferAvailable = false;
            }

            // Returns before the outcome is known. The result arrives later through
            // purchaseSucceededEvent or purchaseFailedEvent.
            OpenIAB.purchaseProduct(productSKU, ""); // Purchase Item...
        }
        catch (Exception e)
        {
            // Only exceptions thrown synchronously above reach this catch, such as an
            // IndexOutOfRangeException from a short value table. The message is appended to
            // Param2.ReturnStatus.
            Debug.Log("There's an error while purchasing the item :" + e.Message);
            Param2.ReturnStatus = "StoreScreenIAPProcess_Failed_" + e.Message;
        }
    }


    /// <summary>
    /// Gem-button counterpart of the coin coroutine, with the same index and offer rules but gem
    /// slots. The reported coins are "0" except for the combo at index 5, which reads coin slot 5
    /// like the coin path does.
    /// </summary>
    IEnumerator GemItemPurchaseEventTriggered(int index)
    {
        yield return new WaitUntil(() => !SoundManager.instance.sfxSource.isPlaying);
        try
        {
            switch (index) // Selecting Item Index
            {
                case 0: // Index 1 - 0
                    productSKU = SKU_gempack1;
                    Param3.sKUGCValue = "0";
                    Param3.sKUPCValue = purchaseValueForGemPack[0].gems.ToString();
                    break;
                case 1:
                    productSKU = SKU_gempack2;
                    Param3.sKUGCValue = "0";
                    Param3.sKUPCValue = purchaseValueForGemPack[1].gems.ToString();
                    break;
                case 2:
                    if (PitchSystem.IsOfferAvailable && !PitchSystem.IsStarterPackTimerEnded)
                    {
                        productSKU = SKU_starter_gem_pack1;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[7].gems.ToString();
                    }
                    else
                    {
                        productSKU = SKU_gempack3;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[2].gems.ToString();
                    }
                    break;
                case 3:
                    if (PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
                    {
                        productSKU = SKU_offer_gem_pack1;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[8].gems.ToString();
                    }
                    else
                    {
                        productSKU = SKU_gempack4;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[3].gems.ToString();
                    }
                    break;
                case 4:
                    if (PitchSystem.IsOfferAvailable && PitchSystem.IsStarterPackTimerEnded)
                    {
                        productSKU = SKU_offer_gem_pack2;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[9].gems.ToString();
                    }
                    else
                    {
                        productSKU = SKU_gempack5;
                        Param3.sKUGCValue = "0";
                        Param3.sKUPCValue = purchaseValueForGemPack[4].gems.ToString();
                    }
                    break;
                case 5:
                    productSKU = SKU_combo_pack;
                    Param3.sKUGCValue = (purchaseValueForCoinPack[5].coins * 2).ToString();
                    Param3.sKUPCValue = (purchaseValueForCoinPack[5].gems * 2).ToString();
                    break;
                case 6:
                    productSKU = SKU_gempack6;
                    Param3.sKUGCValue = "0";
                    Param3.sKUPCValue = (purchaseValueForGemPack[6].gems).ToString();
                    break;
            }
            tapItemSKU = productSKU;



            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_initated);
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.store_iap_cta_tapped);
            if (PitchSystem.IsOfferAvailable)
            {
                iAPClickedWhenOfferAvailable = true;
            }
            else
            {
                iAPClickedWhenOfferAvailable = false;
            }

            OpenIAB.purchaseProduct(productSKU, ""); // Purchase Item...

        }
        catch (Exception e)
        {
            Debug.Log("There's an error while purchasing the item :" + e.Message);
            Param2.ReturnStatus = "StoreScreenIAPProcess_Failed_" + e.Message;
        }
    }


    void billingSupportedEvent()
    {
        // Requests details and purchases for every mapped SKU. The order doesn't matter, because
        // results are matched by SKU string.
        OpenIAB.queryInventory(new string[] { SKU_coinpack2, SKU_coinpack3, SKU_coinpack4, SKU_coinpack5, SKU_coinpack1, SKU_coinpack6, SKU_gempack1, SKU_gempack2, SKU_gempack3, SKU_gempack5, SKU_gempack4, SKU_gempack6, SKU_combo_pack, SKU_starter_coin_pack, SKU_starter_gem_pack, SKU_starter_coin_pack1, SKU_starter_gem_pack1, SKU_offer_coin_pack1, SKU_offer_coin_pack2, SKU_offer_gem_pack1, SKU_offer_gem_pack2 });
        Debug.Log("billingSupportedEvent");
    }

    /// <summary>
    /// Only logged. No inventory query follows, so prices stay "null" and labels keep their scene
    /// text.
    /// </summary>
    void billingNotSupportedEvent(string error)
    {
        Debug.Log("billingNotSupportedEvent: " + error);
    }

    /// <summary>
    /// Runs three steps in order: replay an unhandled purchase, fill the price table once, then
    /// consume owned purchases.
    /// </summary>
    void queryInventorySucceededEvent(Inventory inventory)
    {
        Debug.Log("queryInventorySucceededEvent: " + inventory);
        List<Purchase> purchases = new List<Purchase>();
        if (inventory != null)
        {


            purchases = inventory.GetAllPurchases();
            /*Check for any missing verification or consumption on re-launch */
            if (PlayerPrefsX.GetBool("Added") == false)
            {
                foreach (Purchase purchase in purchases)
                {
                    purchaseSucceededEvent(purchase);
                    break;
                }
            }


            // The table is filled only while slot 0 is still "null". If the store returned no
            // details for SKU_coinpack1, the whole loop runs again on the next query.
            if (localizedPriceValue[0] == "null")
            {
                // The store lists details in its own order, and each is matched by SKU string to
                // its fixed slot. starter_coin_pack and starter_gem_pack have no branch and get no
                // slot.
                skuDetailList = inventory.GetAllAvailableSkus();
                for (int i = 0; i < skuDetailList.Count; i++)
                {
                    if (skuDetailList[i].Sku == SKU_coinpack1)
                    {

                        localizedPriceValue[0] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_coinpack2)
                    {

                        localizedPriceValue[1] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_coinpack3)
                    {

                        localizedPriceValue[2] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_coinpack4)
                    {

                        localizedPriceValue[3] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_coinpack5)
                    {

                        localizedPriceValue[4] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_coinpack6)
                    {

                        localizedPriceValue[6] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_gempack1)
                    {

                        localizedPriceValue[7] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_gempack2)
                    {

                        localizedPriceValue[8] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_gempack3)
                    {

                        localizedPriceValue[9] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_gempack4)
                    {

                        localizedPriceValue[10] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_gempack5)
                    {

                        localizedPriceValue[11] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_gempack6)
                    {

                        localizedPriceValue[13] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_combo_pack)
                    {
                        // The combo price fills both slot 5 and slot 12. Its currency code becomes
                        // the one used for all revenue reporting.
                        localizedPriceValue[5] = skuDetailList[i].Price;
                        localizedPriceValue[12] = skuDetailList[i].Price;

                        currencyCodeValue = skuDetailList[i].CurrencyCode;
                    }
                    else if (skuDetailList[i].Sku == SKU_starter_coin_pack1)
                    {
                        localizedPriceValue[14] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_starter_gem_pack1)
                    {
                        localizedPriceValue[15] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_offer_coin_pack1)
                    {
                        localizedPriceValue[16] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_offer_coin_pack2)
                    {
                        localizedPriceValue[17] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_offer_gem_pack1)
                    {
                        localizedPriceValue[18] = skuDetailList[i].Price;
                    }
                    else if (skuDetailList[i].Sku == SKU_offer_gem_pack2)
                    {
                        localizedPriceValue[19] = skuDetailList[i].Price;
                    }

                }
                // Published even when it is still "null". LocalizePrices then pushes the new
                // prices into the current labels.
                Global.IAPCurrencyCode = currencyCodeValue;
                LocalizePrices();
            }



            for (int i = 0; i < purchases.Count; i++)
            {
                // Consumes each owned purchase whose state is 0 (purchased, in Google Play
                // purchase data) so consumable packs can be bought again. A replayed purchase is
                // also consumed inside purchaseSucceededEvent.
                if (purchases[i].PurchaseState == 0)
                {
                    OpenIAB.consumeProduct(purchases[i]);
                }
            }

        }


    }

    void queryInventoryFailedEvent(string error)
    {
        // Only logged. Prices stay as they are, and the next successful query can still fill them.
        Debug.Log("queryInventoryFailedEvent: " + error);
    }


    /// <summary>
    /// The success path is reached from the store or from the inventory replay. It records source
    /// and pitch ids, fills Global's analytics fields per SKU, sets packRequested and starts the
    /// reward animation. Currency is credited later in UpdateCoinsAndGoldAfterAnim. Afterwards it
    /// consumes the purchase, starts AppsFlyer validation, sends spender segments, saves and clears
    /// tapItemSKU.
    /// </summary>
    void purchaseSucceededEvent(Purchase purchase)
    {

        // Stored for the Amazon monetization event sent after receipt validation.
        storeName = purchase.AppstoreName;
        Debug.Log("storeName\t" + storeName)
;
        // A Purchase that names its SKU overrides the one chosen at tap time, so a replayed
        // purchase is handled as the product actually owned.
        if (purchase.Sku != null)
        {
            tapItemSKU = purchase.Sku;
        }


        // Marks the purchase as handled so the next inventory query doesn't replay it.
        PlayerPrefsX.SetBool("Added", true);

        Global.sourceType = "StoreIAPPurchase";
        // sourceName is "SKU_" plus the product id, for example "SKU_combo_pack".
        Global.sourceName = "SKU_" + tapItemSKU;
        Global.IAPCurrencyCode = currencyCodeValue;
        Debug.Log("currency code value\t" + Global.IAPCurrencyCode);

        GenerateCollectableCoins.instance.isMenuHUD = true;

        // Pitch id follows the current screen: city select, store, or any City1-City12 scene.
        // Other scenes keep the previous pitchID. CitySelectionState.instance and
        // StoreMenuState.instance must be set for these checks.
        if (CitySelectionState.instance.enabled)
        {
            Global.pitchID = "city_select";
        }
        else if (StoreMenuState.instance.enabled)
        {
            Global.pitchID = "store";
        }
        else
        {
            switch (SceneManager.GetActiveScene().name)
            {

                case "City1":
                case "City2":
                case "City3":
                case "City4":
                case "City5":
                case "City6":
                case "City7":
                case "City8":
                case "City9":
                case "City10":
                case "City11":
                case "City12":
                    Global.pitchID = "level_select";
                    break;
            }
        }



        if (tapItemSKU != null)
        {
            switch (tapItemSKU)
            {


                // Awards coin slot 1's contents, the same slot the starter texts display, and
                // marks the starter pack as bought.
                case SKU_starter_coin_pack:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForCoinPack[1].coins.ToString();
                    Global.pcSourced = purchaseValueForCoinPack[1].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForCoinPack[1].coins);
                    Global.pcSourcedDouble = (purchaseValueForCoinPack[1].gems);
                    Global.noOfPurchasesDone++;
                    Global.IAPPrice = localizedPriceValue[12];
                    packRequested = PackRequested.starter_coin_pack;
                    PitchSystem.IsPurchasedStarterPack = true;
                    Global.skuOfProduct = tapItemSKU;
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    break;
                case SKU_coinpack1:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForCoinPack[0].coins.ToString();
                    Global.pcSourced = purchaseValueForCoinPack[0].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForCoinPack[0].coins);
                    Global.pcSourcedDouble = (purchaseValueForCoinPack[0].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.coinpack1;
                    Global.IAPPrice = localizedPriceValue[0];
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    // PurchasedIAP_ID only rises and keeps the highest id bought so far: 0-5 coin
                    // packs, 6-11 gem packs, 12 combo. With 8 stored, buying coin pack 2 (id 1)
                    // leaves 8.
                    if (PitchSystem.PurchasedIAP_ID < 0)
                    {
                        PitchSystem.PurchasedIAP_ID = 0;
                    }
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, true, false);
                    break;
                case SKU_coinpack2:


                    isInApp = true;
                    Global.gcSourced = purchaseValueForCoinPack[1].coins.ToString();
                    Global.pcSourced = purchaseValueForCoinPack[1].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForCoinPack[1].coins);
                    Global.pcSourcedDouble = (purchaseValueForCoinPack[1].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.coinpack2;
                    if (PitchSystem.PurchasedIAP_ID < 1)
                    {
                        PitchSystem.PurchasedIAP_ID = 1;
                    }
                    Global.IAPPrice = localizedPriceValue[1];
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, true, false);
                    break;
                case SKU_coinpack3:

                    isInApp = true;
                    Global.gcSourced = purchaseValueForCoinPack[2].coins.ToString();
                    Global.pcSourced = purchaseValueForCoinPack[2].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForCoinPack[2].coins);
                    Global.pcSourcedDouble = (purchaseValueForCoinPack[2].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.coinpack3;
                    // IsPurchasedHigherThanStarterPack is set by coin packs 3-6, gem packs 4-6 and
                    // the combo. Coin packs 1-2 and gem packs 1-3 leave it unchanged.
                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    if (PitchSystem.PurchasedIAP_ID < 2)
                    {
                        PitchSystem.PurchasedIAP_ID = 2;
                    }
                    Global.IAPPrice = localizedPriceValue[2];
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
                    break;
                case SKU_coinpack4:

                    isInApp = true;
                    Global.gcSourced = purchaseValueForCoinPack[3].coins.ToString();
                    Global.pcSourced = purchaseValueForCoinPack[3].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForCoinPack[3].coins);
                    Global.pcSourcedDouble = (purchaseValueForCoinPack[3].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.coinpack4;
                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    if (PitchSystem.PurchasedIAP_ID < 3)
                    {
                        PitchSystem.PurchasedIAP_ID = 3;
                    }
                    Global.IAPPrice = localizedPriceValue[3];
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
                    break;
                case SKU_coinpack5:

                    isInApp = true;
                    Global.gcSourced = purchaseValueForCoinPack[4].coins.ToString();
                    Global.pcSourced = purchaseValueForCoinPack[4].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForCoinPack[4].coins);
                    Global.pcSourcedDouble = (purchaseValueForCoinPack[4].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.coinpack5;
                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    if (PitchSystem.PurchasedIAP_ID < 4)
                    {
                        PitchSystem.PurchasedIAP_ID = 4;
                    }
                    Global.IAPPrice = localizedPriceValue[4];
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
                    break;

                case SKU_coinpack6:

                    isInApp = true;
                    Global.gcSourced = purchaseValueForCoinPack[6].coins.ToString();
                    Global.pcSourced = purchaseValueForCoinPack[6].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForCoinPack[6].coins);
                    Global.pcSourcedDouble = (purchaseValueForCoinPack[6].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.coinpack6;
                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    if (PitchSystem.PurchasedIAP_ID < 5)
                    {
                        PitchSystem.PurchasedIAP_ID = 5;
                    }
                    Global.IAPPrice = localizedPriceValue[6];
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, true, false);
                    break;
                case SKU_starter_gem_pack:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForGemPack[2].coins.ToString();
                    Global.pcSourced = purchaseValueForGemPack[2].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForGemPack[2].coins);
                    Global.pcSourcedDouble = (purchaseValueForGemPack[2].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.starter_gem_pack;
                    PitchSystem.IsPurchasedStarterPack = true;
                    Global.IAPPrice = localizedPriceValue[13];
                    Global.skuOfProduct = tapItemSKU;
                    // Pitch fields are set only while the starter timer runs and only for
                    // pitch_action_taken. They go back to "null" right after the animation call.
                    if (!PitchSystem.IsStarterPackTimerEnded)
                    {
                        Global.pitchResult = "purchase_successful";
                        Global.offerID = "double";
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                    }
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                    Global.offerID = "null";
                    Global.pitchResult = "null";

                    break;
                case SKU_gempack1:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForGemPack[0].coins.ToString();
                    Global.pcSourced = purchaseValueForGemPack[0].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForGemPack[0].coins);
                    Global.pcSourcedDouble = (purchaseValueForGemPack[0].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.gempack1;
                    if (PitchSystem.PurchasedIAP_ID < 6)
                    {
                        PitchSystem.PurchasedIAP_ID = 6;
                    }
                    Global.IAPPrice = localizedPriceValue[7];
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[0].position, false, true);
                    break;
                case SKU_gempack2:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForGemPack[1].coins.ToString();
                    Global.pcSourced = purchaseValueForGemPack[1].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForGemPack[1].coins);
                    Global.pcSourcedDouble = (purchaseValueForGemPack[1].gems);
                    Global.noOfPurchasesDone++;
                    Global.IAPPrice = localizedPriceValue[8];
                    packRequested = PackRequested.gempack2;
                    if (PitchSystem.PurchasedIAP_ID < 7)
                    {
                        PitchSystem.PurchasedIAP_ID = 7;
                    }
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[1].position, false, true);
                    break;
                case SKU_gempack3:

                    isInApp = true;
                    Global.gcSourced = purchaseValueForGemPack[2].coins.ToString();
                    Global.pcSourced = purchaseValueForGemPack[2].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForGemPack[2].coins);
                    Global.pcSourcedDouble = (purchaseValueForGemPack[2].gems);
                    Global.noOfPurchasesDone++;
                    Global.IAPPrice = localizedPriceValue[9];
                    packRequested = PackRequested.gempack3;
                    if (PitchSystem.PurchasedIAP_ID < 8)
                    {
                        PitchSystem.PurchasedIAP_ID = 8;
                    }
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                    break;
                case SKU_gempack4:

                    isInApp = true;
                    Global.gcSourced = purchaseValueForGemPack[3].coins.ToString();
                    Global.pcSourced = purchaseValueForGemPack[3].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForGemPack[3].coins);
                    Global.pcSourcedDouble = (purchaseValueForGemPack[3].gems);
                    Global.noOfPurchasesDone++;
                    Global.IAPPrice = localizedPriceValue[10];
                    packRequested = PackRequested.gempack4;
                    PitchSystem.IsPurchasedHigherThanStarterPack = true;

                    if (PitchSystem.PurchasedIAP_ID < 9)
                    {
                        PitchSystem.PurchasedIAP_ID = 9;
                    }
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
                    break;
                case SKU_gempack5:

                    isInApp = true;
                    Global.gcSourced = purchaseValueForGemPack[4].coins.ToString();
                    Global.pcSourced = purchaseValueForGemPack[4].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForGemPack[4].coins);
                    Global.pcSourcedDouble = (purchaseValueForGemPack[4].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.gempack5;
                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    if (PitchSystem.PurchasedIAP_ID < 10)
                    {
                        PitchSystem.PurchasedIAP_ID = 10;
                    }
                    Global.IAPPrice = localizedPriceValue[11];
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
                    break;
                case SKU_gempack6:


                    isInApp = true;
                    Global.gcSourced = purchaseValueForGemPack[6].coins.ToString();
                    Global.pcSourced = purchaseValueForGemPack[6].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForGemPack[6].coins);
                    Global.pcSourcedDouble = (purchaseValueForGemPack[6].gems);
                    Global.noOfPurchasesDone++;
                    Global.IAPPrice = localizedPriceValue[13];
                    packRequested = PackRequested.gempack6;
                    PitchSystem.IsPurchasedHigherThanStarterPack = true;

                    if (PitchSystem.PurchasedIAP_ID < 11)
                    {
                        PitchSystem.PurchasedIAP_ID = 11;
                    }
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[6].position, false, true);
                    break;
                case SKU_combo_pack:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForCoinPack[5].coins.ToString();
                    Global.pcSourced = purchaseValueForCoinPack[5].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForCoinPack[5].coins);
                    Global.pcSourcedDouble = (purchaseValueForCoinPack[5].gems);
                    Global.noOfPurchasesDone++;
                    Global.IAPPrice = localizedPriceValue[5];
                    packRequested = PackRequested.combopack1;
                    PitchSystem.IsPurchasedHigherThanStarterPack = true;
                    if (PitchSystem.PurchasedIAP_ID < 12)
                    {
                        PitchSystem.PurchasedIAP_ID = 12;
                    }
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    // Both flags are true, so outside the MainMenu offer branch CoinLerpAnim
                    // ignores this startPos and uses coinStartPoswithGold for both animations.
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, true);
                    break;
                case SKU_starter_coin_pack1:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForCoinPack[7].coins.ToString();
                    Global.pcSourced = purchaseValueForCoinPack[7].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForCoinPack[7].coins);
                    Global.pcSourcedDouble = (purchaseValueForCoinPack[7].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.starter_coin_pack1;
                    PitchSystem.IsPurchasedStarterPack = true;
                    Global.IAPPrice = localizedPriceValue[14];
                    Global.skuOfProduct = tapItemSKU;
                    // For the newer starter and offer packs, the pitch event fires only while the
                    // matching PitchSystem popup is active. A buy from the regular store isn't
                    // counted as a pitch action.
                    if (PitchSystem.instance != null && PitchSystem.instance.starterPack.activeSelf)
                    {
                        Global.pitchResult = "purchase_successful";
                        Global.offerID = "double";
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                    }
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, true, false);
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    break;
                case SKU_offer_coin_pack1:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForCoinPack[8].coins.ToString();
                    Global.pcSourced = purchaseValueForCoinPack[8].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForCoinPack[8].coins);
                    Global.pcSourcedDouble = (purchaseValueForCoinPack[8].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.offer_coin_pack1;
                    PitchSystem.IsPurchasedStarterPack = true;
                    Global.IAPPrice = localizedPriceValue[16];
                    Global.skuOfProduct = tapItemSKU;
                    if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
                    {
                        Global.pitchResult = "purchase_successful";
                        Global.offerID = "double";
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                    }
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, true, false);
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    break;
                case SKU_offer_coin_pack2:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForCoinPack[9].coins.ToString();
                    Global.pcSourced = purchaseValueForCoinPack[9].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForCoinPack[9].coins);
                    Global.pcSourcedDouble = (purchaseValueForCoinPack[9].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.offer_coin_pack2;
                    PitchSystem.IsPurchasedStarterPack = true;
                    Global.IAPPrice = localizedPriceValue[17];
                    Global.skuOfProduct = tapItemSKU;
                    if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
                    {
                        Global.pitchResult = "purchase_successful";
                        Global.offerID = "double";
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                    }
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, true, false);
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    break;
                case SKU_offer_gem_pack1:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForGemPack[8].coins.ToString();
                    Global.pcSourced = purchaseValueForGemPack[8].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForGemPack[8].coins);
                    Global.pcSourcedDouble = (purchaseValueForGemPack[8].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.offer_gem_pack1;
                    PitchSystem.IsPurchasedStarterPack = true;
                    Global.IAPPrice = localizedPriceValue[18];
                    Global.skuOfProduct = tapItemSKU;
                    if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
                    {
                        Global.pitchResult = "purchase_successful";
                        Global.offerID = "double";
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                    }
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[3].position, false, true);
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    break;
                case SKU_offer_gem_pack2:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForGemPack[9].coins.ToString();
                    Global.pcSourced = purchaseValueForGemPack[9].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForGemPack[9].coins);
                    Global.pcSourcedDouble = (purchaseValueForGemPack[9].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.offer_gem_pack2;
                    PitchSystem.IsPurchasedStarterPack = true;
                    Global.IAPPrice = localizedPriceValue[19];
                    Global.skuOfProduct = tapItemSKU;
                    if (PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
                    {
                        Global.pitchResult = "purchase_successful";
                        Global.offerID = "double";
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                    }
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[4].position, false, true);
                    Global.offerID = "null";
                    Global.pitchResult = "null";
                    break;
                case SKU_starter_gem_pack1:
                    isInApp = true;
                    Global.gcSourced = purchaseValueForGemPack[7].coins.ToString();
                    Global.pcSourced = purchaseValueForGemPack[7].gems.ToString();
                    Global.gcSourcedDouble = (purchaseValueForGemPack[7].coins);
                    Global.pcSourcedDouble = (purchaseValueForGemPack[7].gems);
                    Global.noOfPurchasesDone++;
                    packRequested = PackRequested.starter_gem_pack1;
                    PitchSystem.IsPurchasedStarterPack = true;
                    Global.IAPPrice = localizedPriceValue[15];
                    Global.skuOfProduct = tapItemSKU;
                    if (PitchSystem.instance != null && PitchSystem.instance.starterPack.activeSelf)
                    {
                        Global.pitchResult = "purchase_successful";
                        Global.offerID = "double";
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
                    }
                    CoinLerpAnim(iAPMenuUIElements.coinStartPos[2].position, false, true);
                    Global.offerID = "null";
                    Global.pitchResult = "null";

                    break;
            }

            // Cleared again after the switch, so even an unmatched SKU leaves the pitch fields at
            // "null".
            Global.offerID = "null";
            Global.pitchResult = "null";
            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_transaction_succesful);
            Debug.Log("iap_gp_transaction_succesful");

            // Consumed right after granting so the same consumable SKU can be bought again. The
            // consume result handlers do nothing.
            OpenIAB.consumeProduct(purchase);
            // Validation needs a parseable price, so it is skipped when the price slot was never
            // filled.
            if (!string.IsNullOrEmpty(Global.IAPPrice) && !Global.IAPPrice.Equals("null"))
            {
                try
                {
                    // Drops the first character of the localized price and parses the rest with
                    // the current culture, so "$4.99" gives 4.99. Text the culture can't read
                    // throws, the catch logs it, and no AppsFlyer validation starts for this
                    // purchase.
                    double num = double.Parse(Global.IAPPrice.Substring(1).Trim(), NumberStyles.Float | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture);
                    Dictionary<string, string> dictionary = new Dictionary<string, string>();
                    dictionary.Add("Sku", purchase.Sku);
                    dictionary.Add("OrderID", purchase.OrderId);
                    // Stored here so the validation callback can read the product and order ids of
                    // this purchase.
                    originalJson = purchase.OriginalJson;
                    // AppsFlyer reports back to the named object and methods. This class hears the
                    // outcome through the AppsFlyerTrackerCallbacks events subscribed in OnEnable.
                    AppsFlyer.createValidateInAppListener("AppsFlyerTrackerCallbacks", "didFinishValidateReceipt", "didFinishValidateReceiptWithError");
                    // The price goes as num.ToString() in the current culture's format, together
                    // with the stored currency code and the purchase signature.
                    AppsFlyer.validateReceipt(publicKey, purchase.OriginalJson, purchase.Signature, num.ToString(), Global.IAPCurrencyCode, null);
                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_initiated);
                    Debug.Log("iap_gp_double_verification_initiated");

                }
                catch (Exception exception)
                {
                    Debug.Log("Catched 7:\t" + exception.Message);
                }
            }


            // noOfPurchasesDone was already incremented by the matching case. The first, second
            // and fifth purchase send the spender, repeat-spender and big-spender segments, and
            // seg_container stops each from being sent twice. Counts 3, 4 and above 5 send
            // nothing.
            switch (Global.noOfPurchasesDone)
            {
                case 1:
                    if (Global.seg_container[15] == false)
                    {
                        Global.seg_container[15] = true;
                        Global.seg_temp_container[15] = true;
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_spender);
                    }
                    break;

                case 2:
                    if (Global.seg_container[16] == false)
                    {
                        Global.seg_container[16] = true;
                        Global.seg_temp_container[16] = true;
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_repeatSpender);
                    }
                    break;

                case 5:
                    if (Global.seg_container[17] == false)
                    {
                        Global.seg_container[17] = true;
                        Global.seg_temp_container[17] = true;
                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_playerType_bigSpender);
                    }
                    break;
                default:
                    break;
            }


        }



        // Runs for every call, even when no SKU case matched.
        SoundManager.instance.PlaySFX(SoundState.SFX_ITEM_PURCHASE_SUCCESS);

        MainMenuState.instance.UpdateTreasury();
        GoogleCloudSave.instance.OnClickSaveDataButton();

        // The next purchase must set tapItemSKU again, either from a tap or from the Purchase's
        // Sku.
        tapItemSKU = string.Empty;
    }


    /// <summary>
    /// Runs after AppsFlyer accepts the receipt. Product and order ids come from originalJson
    /// rather than from response, and revenue uses the same first-character-drop parse as the
    /// validation call. It tracks af_purchase, sends verification and currency_sourced events, adds
    /// the pack to the monetized totals and records an Amazon monetization event.
    /// </summary>
    public void AppsFlyerRecieptValidatedSuccessfully(string response)
    {
        // Relies on originalJson still holding the purchase being validated; a newer success in
        // between replaces it.
        SetResponseIds1 set = JsonUtility.FromJson<SetResponseIds1>(originalJson);
        string productId = set.productId;
        string orderIDString = set.orderId;
        if (!string.IsNullOrEmpty(Global.IAPPrice) && !Global.IAPPrice.Equals("null"))
        {
            try
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                double num2 = double.Parse(Global.IAPPrice.Substring(1).Trim(), NumberStyles.Float | NumberStyles.AllowDecimalPoint, CultureInfo.CurrentCulture);
                // af_revenue is the parsed price as text in the current culture's format, and the
                // quantity is fixed at 1.
                dictionary.Add("af_currency", Global.IAPCurrencyCode);
                dictionary.Add("af_revenue", num2.ToString());
                dictionary.Add("af_quantity", "1");
                AppsFlyer.trackRichEvent("af_purchase", dictionary);

                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_succesful);
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

                // Same SKU-to-slot map as the success handler. The combo adds slot 5 twice, so
                // 1000 coins there add 2000. An unlisted id adds nothing, but the Amazon event
                // still fires.
                switch (productId)
                {
                    case SKU_starter_coin_pack:
                        Global.monetizedGCCollection += (purchaseValueForCoinPack[1].coins);
                        Global.monetizedPCCollection += (purchaseValueForCoinPack[1].gems);
                        break;

                    case SKU_coinpack1:
                        Global.monetizedGCCollection += (purchaseValueForCoinPack[0].coins);
                        Global.monetizedPCCollection += (purchaseValueForCoinPack[0].gems);
                        break;
                    case SKU_coinpack2:
                        Global.monetizedGCCollection += (purchaseValueForCoinPack[1].coins);
                        Global.monetizedPCCollection += (purchaseValueForCoinPack[1].gems);
                        break;
                    case SKU_coinpack3:
                        Global.monetizedGCCollection += (purchaseValueForCoinPack[2].coins);
                        Global.monetizedPCCollection += (purchaseValueForCoinPack[2].gems);
                        break;
                    case SKU_coinpack4:
                        Global.monetizedGCCollection += (purchaseValueForCoinPack[3].coins);
                        Global.monetizedPCCollection += (purchaseValueForCoinPack[3].gems);
                        break;
                    case SKU_coinpack5:
                        Global.monetizedGCCollection += (purchaseValueForCoinPack[4].coins);
                        Global.monetizedPCCollection += (purchaseValueForCoinPack[4].gems);
                        break;
                    case SKU_coinpack6:
                        Global.monetizedGCCollection += (purchaseValueForCoinPack[6].coins);
                        Global.monetizedPCCollection += (purchaseValueForCoinPack[6].gems);
                        break;
                    case SKU_starter_gem_pack:
                        Global.monetizedGCCollection += (purchaseValueForGemPack[2].coins);
                        Global.monetizedPCCollection += (purchaseValueForGemPack[2].gems);
                        break;
                    case SKU_gempack1:
                        Global.monetizedGCCollection += (purchaseValueForGemPack[0].coins);
                        Global.monetizedPCCollection += (purchaseValueForGemPack[0].gems);
                        break;
                    case SKU_gempack2:
                        Global.monetizedGCCollection += (purchaseValueForGemPack[1].coins);
                        Global.monetizedPCCollection += (purchaseValueForGemPack[1].gems);
                        break;
                    case SKU_gempack3:
                        Global.monetizedGCCollection += (purchaseValueForGemPack[2].coins);
                        Global.monetizedPCCollection += (purchaseValueForGemPack[2].gems);
                        break;
                    case SKU_gempack4:
                        Global.monetizedGCCollection += (purchaseValueForGemPack[3].coins);
                        Global.monetizedPCCollection += (purchaseValueForGemPack[3].gems);
                        break;
                    case SKU_gempack5:
                        Global.monetizedGCCollection += (purchaseValueForGemPack[4].coins);
                        Global.monetizedPCCollection += (purchaseValueForGemPack[4].gems);
                        break;
                    case SKU_gempack6:
                        Global.monetizedGCCollection += (purchaseValueForGemPack[6].coins);
                        Global.monetizedPCCollection += (purchaseValueForGemPack[6].gems);
                        break;
                    case SKU_combo_pack:
                        Global.monetizedGCCollection += (purchaseValueForCoinPack[5].coins) * 2;
                        Global.monetizedPCCollection += (purchaseValueForCoinPack[5].gems) * 2;
                        break;
                    case SKU_starter_coin_pack1:
                        Global.monetizedGCCollection += (purchaseValueForCoinPack[7].coins);
                        Global.monetizedPCCollection += (purchaseValueForCoinPack[7].gems);
                        break;
                    case SKU_starter_gem_pack1:
                        Global.monetizedGCCollection += (purchaseValueForGemPack[7].coins);
                        Global.monetizedPCCollection += (purchaseValueForGemPack[7].gems);
                        break;
                    case SKU_offer_coin_pack1:
                        Global.monetizedGCCollection += (purchaseValueForCoinPack[8].coins);
                        Global.monetizedPCCollection += (purchaseValueForCoinPack[8].gems);
                        break;
                    case SKU_offer_coin_pack2:
                        Global.monetizedGCCollection += (purchaseValueForCoinPack[9].coins);
                        Global.monetizedPCCollection += (purchaseValueForCoinPack[9].gems);
                        break;
                    case SKU_offer_gem_pack1:
                        Global.monetizedGCCollection += (purchaseValueForGemPack[8].coins);
                        Global.monetizedPCCollection += (purchaseValueForGemPack[8].gems);
                        break;
                    case SKU_offer_gem_pack2:
                        Global.monetizedGCCollection += (purchaseValueForGemPack[9].coins);
                        Global.monetizedPCCollection += (purchaseValueForGemPack[9].gems);
                        break;
                    default:
                        break;

                }
                // Quantity is 1, itemPrice is the parsed number, and the raw store string goes
                // along as the formatted price.
                AmazonMonitizationEvent(1, num2, productId, Global.IAPPrice, storeName, orderIDString, Global.IAPCurrencyCode);
                Debug.Log("iap_gp_double_verification_succesful");

            }
            catch (Exception exception2)
            {
                Debug.Log("Catched MOnetization:\t" + exception2.Message);
            }


        }
    }

    public void AppsFlyerRecieptValidationFailed(string error)
    {
        // Only sends the failure event; nothing granted in purchaseSucceededEvent is reverted
        // here.
        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.iap_gp_double_verification_failed);
    }

    /// <summary>
    /// Picks where the 10 flying pieces start. In MainMenu with an offer live and the store's IAP
    /// screen hidden, they start from the PitchSystem popup's value text. That is the starter
    /// values while the timer runs, or else the offer value matching packRequested, which must
    /// already be set. Elsewhere a combo starts at coinStartPoswithGold and other packs at
    /// startPos.
    /// </summary>
    public void CoinLerpAnim(Vector3 startPos, bool isCoin, bool isGold)
    {
        if (PitchSystem.IsOfferAvailable)
        {
            if (SceneManager.GetActiveScene().name.Equals("MainMenu") && !MenuSystem.instance.GetComponent<StoreMenuState>().iapScreen.activeSelf)
            {
                if (!PitchSystem.IsStarterPackTimerEnded)
                {
                    if (isCoin)
                    {
                        // The piece count is fixed at 10 regardless of pack size; only the start
                        // and target positions vary.
                        GenerateCollectableCoins.instance.GenerateCoins(10, PitchSystem.instance.starterCoinPackValue.transform.position, coinTargetPos.position);
                    }
                    if (isGold)
                    {
                        GenerateCollectableCoins.instance.GenerateGolds(10, PitchSystem.instance.starterGemPackValue.transform.position, goldTargetPos.position);
                    }
                }
                else
                {
                    // Only the four offer packs have a start point in this branch. Any other pack
                    // bought in this state spawns no pieces but still sets the HUD flags.
                    if (isCoin && packRequested == PackRequested.offer_coin_pack1)
                    {
                        GenerateCollectableCoins.instance.GenerateCoins(10, PitchSystem.instance.offerPackCoinValue[0].transform.position, coinTargetPos.position);
                    }
                    if (isCoin && packRequested == PackRequested.offer_coin_pack2)
                    {
                        GenerateCollectableCoins.instance.GenerateCoins(10, PitchSystem.instance.offerPackCoinValue[1].transform.position, coinTargetPos.position);
                    }
                    if (isGold && packRequested == PackRequested.offer_gem_pack1)
                    {
                        GenerateCollectableCoins.instance.GenerateGolds(10, PitchSystem.instance.offerPackGemValue[0].transform.position, goldTargetPos.position);
                    }
                    if (isGold && packRequested == PackRequested.offer_gem_pack2)
                    {
                        GenerateCollectableCoins.instance.GenerateGolds(10, PitchSystem.instance.offerPackGemValue[1].transform.position, goldTargetPos.position);
                    }
                }
                isGoldHUDAnim = isGold;
                isCoinHUDAnim = isCoin;
                // Returns early so the generic animation below doesn't also play.
                return;
            }
        }
        if (isCoin && isGold)
        {
            GenerateCollectableCoins.instance.GenerateCoins(10, iAPMenuUIElements.coinStartPoswithGold.position, coinTargetPos.position);
            GenerateCollectableCoins.instance.GenerateGolds(10, iAPMenuUIElements.coinStartPoswithGold.position, goldTargetPos.position);
        }
        else
        {
            if (isCoin)
            {
                GenerateCollectableCoins.instance.GenerateCoins(10, startPos, coinTargetPos.position);
            }
            if (isGold)
            {
                GenerateCollectableCoins.instance.GenerateGolds(10, startPos, goldTargetPos.position);
            }
        }

        isGoldHUDAnim = isGold;
        isCoinHUDAnim = isCoin;
    }

    /// <summary>
    /// Credits the pack named by requestID to GameManager.TC/TG and the lifetime totals, then
    /// clears the purchase state and reports success in Param2. For Default or any unlisted value,
    /// only the reset happens.
    /// </summary>
    public void UpdateCoinsAndGoldAfterAnim(PackRequested requestID)
    {
        switch (requestID)
        {
            case PackRequested.starter_coin_pack:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].gems;
                GameManager.TC += (purchaseValueForCoinPack[1].coins);
                GameManager.TG += (purchaseValueForCoinPack[1].gems);
                break;
            case PackRequested.coinpack1:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[0].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[0].gems;
                GameManager.TC += (purchaseValueForCoinPack[0].coins);
                GameManager.TG += (purchaseValueForCoinPack[0].gems);
                break;
            case PackRequested.coinpack2:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[1].gems;
                GameManager.TC += (purchaseValueForCoinPack[1].coins);
                GameManager.TG += (purchaseValueForCoinPack[1].gems);
                break;
            case PackRequested.coinpack3:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[2].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[2].gems;
                GameManager.TC += (purchaseValueForCoinPack[2].coins);
                GameManager.TG += (purchaseValueForCoinPack[2].gems);
                break;
            case PackRequested.coinpack4:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[3].gems;
                GameManager.TC += (purchaseValueForCoinPack[3].coins);
                GameManager.TG += (purchaseValueForCoinPack[3].gems);
                break;
            case PackRequested.coinpack5:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[4].gems;
                GameManager.TC += (purchaseValueForCoinPack[4].coins);
                GameManager.TG += (purchaseValueForCoinPack[4].gems);
                break;
            case PackRequested.coinpack6:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[6].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[6].gems;
                GameManager.TC += (purchaseValueForCoinPack[6].coins);
                GameManager.TG += (purchaseValueForCoinPack[6].gems);
                break;
            case PackRequested.starter_gem_pack:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[2].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[2].gems;
                GameManager.TC += (purchaseValueForGemPack[2].coins);
                GameManager.TG += (purchaseValueForGemPack[2].gems);
                break;
            case PackRequested.gempack1:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[0].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[0].gems;
                GameManager.TC += (purchaseValueForGemPack[0].coins);
                GameManager.TG += (purchaseValueForGemPack[0].gems);
                break;
            case PackRequested.gempack2:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[1].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[1].gems;
                GameManager.TC += (purchaseValueForGemPack[1].coins);
                GameManager.TG += (purchaseValueForGemPack[1].gems);
                break;
            case PackRequested.gempack3:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[2].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[2].gems;
                GameManager.TC += (purchaseValueForGemPack[2].coins);
                GameManager.TG += (purchaseValueForGemPack[2].gems);
                break;
            case PackRequested.gempack4:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[3].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[3].gems;
                GameManager.TC += (purchaseValueForGemPack[3].coins);
                GameManager.TG += (purchaseValueForGemPack[3].gems);
                break;

            case PackRequested.gempack5:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[4].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[4].gems;
                GameManager.TC += (purchaseValueForGemPack[4].coins);
                GameManager.TG += (purchaseValueForGemPack[4].gems);
                break;
            case PackRequested.gempack6:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[6].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[6].gems;
                GameManager.TC += (purchaseValueForGemPack[6].coins);
                GameManager.TG += (purchaseValueForGemPack[6].gems);
                break;
            // The combo block runs twice, so 1000 coins and 50 gems in slot 5 add 2000 and 100.
            // The popup names the single-slot amounts.
            case PackRequested.combopack1:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].gems;
                GameManager.TC += (purchaseValueForCoinPack[5].coins);
                GameManager.TG += (purchaseValueForCoinPack[5].gems);

                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[5].gems;
                GameManager.TC += (purchaseValueForCoinPack[5].coins);
                GameManager.TG += (purchaseValueForCoinPack[5].gems);
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[5].coins + " " + Localization.Get("coins") + " & " + purchaseValueForCoinPack[5].gems + " " + Localization.Get("gems"));
                break;
            case PackRequested.starter_coin_pack1:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[7].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[7].gems;
                GameManager.TC += (purchaseValueForCoinPack[7].coins);
                GameManager.TG += (purchaseValueForCoinPack[7].gems);
                // The popup shows half the credited amount using integer division: 2000 coins
                // credited reads as 1000, and 1999 reads as 999.
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[7].coins /2 + " " + Localization.Get("coins"));
                break;
            case PackRequested.starter_gem_pack1:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[7].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[7].gems;
                GameManager.TC += (purchaseValueForGemPack[7].coins);
                GameManager.TG += (purchaseValueForGemPack[7].gems);
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[7].gems / 2 + " " + Localization.Get("gems"));
                break;
            case PackRequested.offer_coin_pack1:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[8].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[8].gems;
                GameManager.TC += (purchaseValueForCoinPack[8].coins);
                GameManager.TG += (purchaseValueForCoinPack[8].gems);
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[8].coins / 2 + " " + Localization.Get("coins"));
                break;
            case PackRequested.offer_coin_pack2:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForCoinPack[9].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForCoinPack[9].gems;
                GameManager.TC += (purchaseValueForCoinPack[9].coins);
                GameManager.TG += (purchaseValueForCoinPack[9].gems);
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForCoinPack[9].coins / 2 + " " + Localization.Get("coins"));
                break;
            case PackRequested.offer_gem_pack1:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[8].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[8].gems;
                GameManager.TC += (purchaseValueForGemPack[8].coins);
                GameManager.TG += (purchaseValueForGemPack[8].gems);
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[8].gems / 2 + " " + Localization.Get("gems"));
                break;
            case PackRequested.offer_gem_pack2:
                Global.totalCoinsEarnedThroughoutTheGame += purchaseValueForGemPack[9].coins;
                Global.totalGemsEarnedThroughoutTheGame += purchaseValueForGemPack[9].gems;
                GameManager.TC += (purchaseValueForGemPack[9].coins);
                GameManager.TG += (purchaseValueForGemPack[9].gems);
                MainMenuState.instance.DisplayNotificationPopUp(true, Localization.Get("awesome"), Localization.Get("tyForPurchasing") + " " + purchaseValueForGemPack[9].gems / 2 + " " + Localization.Get("gems"));
                break;
            default:
                break;
        }

        MainMenuState.instance.UpdateTreasury();

        // Reset so the next purchase starts from Default, and the HUD flags are cleared for the
        // next CoinLerpAnim.
        isInApp = false;
        packRequested = PackRequested.Default;
        isGoldHUDAnim = false;
        isCoinHUDAnim = false;

        // Success status is written only here, after crediting, not when the store first reports
        // success.
        Param2.ReturnStatus = "StoreScreenIAPProcess_Success";
    }

    /// <summary>
    /// Handles a failed or cancelled purchase. It plays the disabled-tap sound and, while the
    /// starter timer runs, sends a purchase_failed pitch event if the starter or offer popup is
    /// showing. The error goes to Param2.ReturnStatus. "Added" stays false, so the next inventory
    /// query still replays any owned purchase.
    /// </summary>
    void purchaseFailedEvent(int errorCode, string errorMessage)
    {
        Debug.Log("purchaseFailedEvent: " + errorMessage);

        SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
        Global.skuOfProduct = "null";
        if (!PitchSystem.IsStarterPackTimerEnded)
        {


            if (CitySelectionState.instance.enabled)
            {
                Global.pitchID = "city_select";
            }
            else if (StoreMenuState.instance.enabled)
            {
                Global.pitchID = "store";
            }
            else
            {
                switch (SceneManager.GetActiveScene().name)
                {

                    case "City1":
                    case "City2":
                    case "City3":
                    case "City4":
                    case "City5":
                    case "City6":
                    case "City7":
                    case "City8":
                    case "City9":
                    case "City10":
                    case "City11":
                    case "City12":
                        Global.pitchID = "level_select";
                        break;
                }
            }
            // && binds tighter than ||, so this reads as (instance set and starter popup active)
            // or (instance set and offer popup active).
            if (PitchSystem.instance != null && PitchSystem.instance.starterPack.activeSelf || PitchSystem.instance != null && PitchSystem.instance.offerPopup.activeSelf)
            {
                Global.pitchResult = "purchase_failed";
                Global.offerID = "double";
                Global.skuOfProduct = "null";
                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.pitch_action_taken);
            }
        }
        // The status carries the code and message; code 1 with message "x" gives
        // "StoreScreenIAPProcess_Failed_ErrorCode_1_x".
        Param2.ReturnStatus = "StoreScreenIAPProcess_Failed_ErrorCode_" + errorCode + "_" + errorMessage;
        // Pitch ids are reset after every failure, whether or not a pitch event was sent.
        Global.pitchID = "null";
        Global.offerID = "null";
        Global.pitchResult = "null";
    }

    /// <summary>
    /// Consume and restore callbacks are subscribed but do nothing; the code doesn't act on their
    /// results.
    /// </summary>
    void consumePurchaseSucceededEvent(Purchase purchase)
    {
    }

    void consumePurchaseFailedEvent(string error)
    {
    }

    void OnTransactionRestored(string sku)
    {
    }

    void OnRestoreSucceeded()
    {
    }

    void OnRestoreFailed(string error)
    {
    }


    /// <summary>
    /// Builds both pack tables from a JSON object whose "IAP" array holds one object per slot. It
    /// runs only while both tables are null, so later calls keep the first data.
    /// </summary>
    public static void ParseIAPData(string jsonString)
    {
        // If jsonString isn't a JSON object, dict is null and the next index throws. A missing
        // "IAP" key throws KeyNotFoundException from the Dictionary indexer.
        Dictionary<string, object> dict = Json.Deserialize(jsonString) as Dictionary<string, object>;
        List<object> IAPList = new List<object>(); ;

        if ((purchaseValueForCoinPack == null) && (purchaseValueForGemPack == null))
        {
            if (dict["IAP"] != null)
            {
                IAPList = dict["IAP"] as List<object>;
            }

            // Each table gets one slot per array entry. Other methods read slots up to 9, so the
            // array needs at least 10 entries.
            purchaseValueForCoinPack = new PurchaseValue[IAPList.Count];
            purchaseValueForGemPack = new PurchaseValue[IAPList.Count];

            int i = 0;
            if (dict["IAP"] != null)
            {
                foreach (object item in IAPList)
                {
                    Dictionary<string, object> dict1 = item as Dictionary<string, object>;
                    foreach (KeyValuePair<string, object> pair in dict1)
                    {
                        switch (pair.Key)
                        {
                            // coinpack_coins creates both slot objects, so it must be enumerated
                            // before the other three keys of its object; a key met earlier hits a
                            // null slot. For example,
                            // {"coinpack_coins":1000,"coinpack_gems":0,"gempack_coins":0,"gempack_gems":50}
                            // at position 0 gives coin slot 0 1000 coins and gem slot 0 50 gems.
                            case "coinpack_coins":
                                purchaseValueForCoinPack[i] = new PurchaseValue();
                                purchaseValueForGemPack[i] = new PurchaseValue();
                                // int.Parse throws on non-integer text such as "1.5". The tables
                                // are then left partly built, and since they are no longer null,
                                // later calls won't rebuild them.
                                purchaseValueForCoinPack[i].coins = int.Parse(pair.Value.ToString());
                                break;
                            case "coinpack_gems":
                                purchaseValueForCoinPack[i].gems = int.Parse(pair.Value.ToString());
                                break;
                            case "gempack_coins":
                                purchaseValueForGemPack[i].coins = int.Parse(pair.Value.ToString());
                                break;
                            case "gempack_gems":
                                purchaseValueForGemPack[i].gems = int.Parse(pair.Value.ToString());
                                break;
                        }
                    }
                    // Advances once per array entry. An entry without coinpack_coins leaves null
                    // slots that later readers would dereference.
                    i++;
                }

            }

        }

    }


    /// <summary>
    /// Wraps one purchase in a MobileAnalyticsManager.MonetizationEvent and records it through the
    /// analytics manager held by AWSAnalytics.instance. itemPrice is the parsed number and
    /// itemPriceFormatted the store's price string.
    /// </summary>
    void AmazonMonitizationEvent(double quantity, double itemPrice, string productID, string itemPriceFormatted, string storeName,
                                string transactionID, string currency)
    {

        // Create an instance of MonetizationEvent
        MobileAnalyticsManager.MonetizationEvent monetizationEvent = new MobileAnalyticsManager.MonetizationEvent();

        // Set properties of the custom event.
        monetizationEvent.Quantity = quantity;
        monetizationEvent.ItemPrice = itemPrice;
        monetizationEvent.ProductId = productID;
        monetizationEvent.ItemPriceFormatted = itemPriceFormatted;
        monetizationEvent.Store = storeName;
        monetizationEvent.TransactionId = transactionID;
        monetizationEvent.Currency = currency;

        AWSAnalytics.instance.analyticsManager.RecordEvent(monetizationEvent);
    }

}
