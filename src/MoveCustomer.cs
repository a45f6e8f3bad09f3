/*
 * Moves one customer GameObject from its spawn point to a seat, runs its patience timer and order
 * bubble while it waits, and walks it to an exit before switching itself off. MoveCustomerUpdate
 * does the work; OnEnable hooks it to MenuSystem.OnUpdate instead of Unity's Update, and it reads
 * element 0 of customerDetail and customerOrderedSpecialItem, which Awake nulls and other
 * components must assign, mirroring several results into CustomerHandler's arrays by customerID.
 * The waiting bar's height picks a mood, and the customerMood setter passes each mood to
 * ChangeCustomerMood for animator triggers and voice clips. On arrival ScaleItemBG, BouncyEffect
 * and EnableItemOrdered pop the order bubble in that order, and a later special item gets its own
 * bar drained by FillObject. When the wait runs out the customer is marked lost and sent to a
 * random exit; while departing it activates the coin at its place, and at the exit it clears its
 * ids and disables itself.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Mood levels chosen from the waiting bar's height, from NORMAL at a full bar to FURIOUS near
/// empty; NULL (-1) matches no case in ChangeCustomerMood, so setting it changes no animation.
/// </summary>
public enum CustomerMoods
{
    NULL = -1,
    NORMAL,
    NOEXPRESSION,
    DISAPPOINTED,
    ANGRY,
    FURIOUS
}

// MoveCustomer holds all the data associated with the customer on the scene.
public partial class MoveCustomer : MonoBehaviour
{
    /// <summary>
    /// Full size the order bubble grows to in ScaleItemBG; BouncyEffect dips 0.2 below it on x and
    /// y and then returns to it.
    /// </summary>
    public Vector3 itemBGScale;
    public Animator customerAnimator;
    /// <summary>
    /// Static, so every MoveCustomer instance shares one stored mood: the customerMood getter
    /// returns whatever any customer last assigned, while the setter animates only the instance it
    /// was called on.
    /// </summary>
    public static CustomerMoods customerMoodStatus;
    public int customerID;
    public int placeID;
    public int customerNumber;
    /// <summary>
    /// Base uniform scale for a spawned special item; cheesecake and truffle take 0.1 off x and y,
    /// churros and danish pastry 0.05, and z always keeps this value.
    /// </summary>
    public float specialItemScale;
    [HideInInspector]
    public int noOfItemsOrdered;
    /// <summary>
    /// Current walk destination; while it is null MoveCustomerUpdate does nothing, and it is nulled
    /// again when the customer reaches its exit.
    /// </summary>
    public Transform target;
    /// <summary>
    /// Exit points; departures pick index 0 or 1 with Random.Range(0, 2), so at least two entries
    /// are needed.
    /// </summary>
    public Transform[] customerGoingTarget;
    /// <summary>
    /// Overwritten in Start with the first child of the "WaitingBar" child; its localScale.y, kept
    /// between 0 and 1, is the remaining patience, and its parent is the object shown and hidden as
    /// the bar.
    /// </summary>
    public Transform waitingBar;
    /// <summary>
    /// Bar for the special item, also found in Start; FillObject shrinks its y scale toward 0.
    /// </summary>
    public Transform specialItemWaitingBar;
    /// <summary>
    /// With a target set, isComing is true while walking to the seat, isGoing while walking to an
    /// exit, and both false means seated.
    /// </summary>
    public bool isComing;
    public bool isGoing;
    /// <summary>
    /// Set when a departing customer's bill is zero; on reaching the exit it releases the place by
    /// clearing placeDetails[placeID].IsBusy.
    /// </summary>
    private bool doFree;
    /// <summary>
    /// ChangeCustomerMood plays clips 0 and 1 for disappointment, 2 for anger and 3 for fury, so at
    /// least four are required.
    /// </summary>
    public AudioClip[] customerVoices;
    /// <summary>
    /// Only element 0 is read; other code assigns it after Awake nulls it.
    /// </summary>
    public List<CustomerDetail> customerDetail;
    /// <summary>
    /// Element 0 describes the customer's one special item; null means none, and DestroySpecialItem
    /// clears and nulls it again.
    /// </summary>
    public List<SpecialItemDetail> customerOrderedSpecialItem;
    BoxCollider customerCollider;
    /// <summary>
    /// Share of the bar removed each 0.3 s tick, set on arrival to (1 / WaitingTime) * 0.3 so the
    /// bar empties as WaitingTime reaches zero.
    /// </summary>
    public float decreamentAmount;
    /// <summary>
    /// One-off amount added to the bar on the next tick; that tick resets it to 0, so each
    /// assignment counts once.
    /// </summary>
    public float increaseBy = 0;
    /// <summary>
    /// Time.time of the last patience tick; the next tick runs once at least decreaseTimeBy seconds
    /// have passed.
    /// </summary>
    float startTime;
    /// <summary>
    /// Time.time of the last 0.2 s step of the special item's WaitingTime.
    /// </summary>
    float startTimeSpecialItem;
    /// <summary>
    /// Tick length in seconds, used both for shrinking the bar and for lowering
    /// customerDetail[0].WaitingTime.
    /// </summary>
    float decreaseTimeBy = 0.3f;
    /// <summary>
    /// Keeps FillObject from being started twice for the same special item; DestroySpecialItem
    /// resets it.
    /// </summary>
    bool isStarted;
    /// <summary>
    /// Handle to the running FillObject so a served or removed special item can stop the drain.
    /// </summary>
    Coroutine fillObjectRoutine;

    /// <summary>
    /// Bar colours: index 0 for the upper bands, 1 for the middle and 2 for the lowest, as used by
    /// HealthBarColor and FillObject, so at least three are needed.
    /// </summary>
    public Color[] color;
    SpriteRenderer specialWaitingBarSpriteRenderer;
    public SpriteRenderer friendsFace;
    public SpriteRenderer itemBG;
    public GameObject specialItemBg;

    /// <summary>
    /// Assigning a mood stores it in the shared static field and immediately drives this customer's
    /// animator through ChangeCustomerMood, even when the mood is unchanged; the animator-state
    /// checks there stop repeated triggers.
    /// </summary>
    public CustomerMoods customerMood
    {
        get
        {
            return customerMoodStatus;
        }
        set
        {
            customerMoodStatus = value;
            ChangeCustomerMood (customerMoodStatus);
        }
	}

    void Awake ()
    {
        // Starts with no order data until another component assigns these lists; any values
        // serialized from the Inspector are discarded.
        customerDetail = null;
        customerOrderedSpecialItem = null;
    }

    void OnEnable ()
    {
        // Resets to NULL, which ChangeCustomerMood ignores, so a re-enabled customer starts with
        // no mood.
        customerMood = CustomerMoods.NULL;
        // Each enable subscribes once and each disable unsubscribes, so deactivating the object at
        // the exit stops its updates.
        MenuSystem.OnUpdate += MoveCustomerUpdate;
    }

    void OnDisable ()
    {
        MenuSystem.OnUpdate -= MoveCustomerUpdate;
    }

    // Use this for initialization
    void Start () 
    {
        // Both timers start now, so the first patience tick and the first special-item step come
        // one interval after Start.
        startTime = Time.time;
        startTimeSpecialItem = Time.time;
        // Caches child renderers and bars by name; MoveCustomerUpdate reads them on every call, so
        // these children must exist.
        itemBG = transform.FindChild ("ItemPlace").GetComponent<SpriteRenderer> ();
        customerCollider = GetComponent<BoxCollider> ();
        waitingBar = transform.FindChild ("WaitingBar").GetChild (0);
        specialItemWaitingBar = transform.FindChild ("SpecialItemWaitingBar").GetChild (0);
        specialWaitingBarSpriteRenderer = specialItemWaitingBar.GetComponent<SpriteRenderer> ();
        isStarted = false;
    }

    /// <summary>
    /// Maps a bar's height to a mood and colour, but only while the customer is not departing;
    /// departing customers get their mood in MoveCustomerUpdate instead. Bands: below 0.07 FURIOUS,
    /// below 0.25 ANGRY, below 0.5 DISAPPOINTED, below 0.7 NOEXPRESSION, else NORMAL; for example
    /// 0.3 gives DISAPPOINTED with color[1].
    /// </summary>
    void HealthBarColor (Transform healthBar)
    {
        if (!isGoing)
        {
            // FURIOUS leaves the colour as it was, which is color[2] when the bar has shrunk
            // through the ANGRY band.
            if (healthBar.localScale.y < 0.07f)
            {
                customerMood = CustomerMoods.FURIOUS;
            }
            else if (healthBar.localScale.y < 0.25f)
            {
                customerMood = CustomerMoods.ANGRY;
                healthBar.GetComponent<SpriteRenderer> ().color = color [2]; // red
            }
            else if (healthBar.localScale.y < 0.5f)
            {
                customerMood = CustomerMoods.DISAPPOINTED;
                healthBar.GetComponent<SpriteRenderer> ().color = color [1]; // yellow
                // Set once the bar drops below half; nothing here clears it again.
                Global.isCustomerWentSad = true;
            }
            else if (healthBar.localScale.y < 0.7f)
            {
                customerMood = CustomerMoods.NOEXPRESSION;
                healthBar.GetComponent<SpriteRenderer> ().color = color [0]; // green
            }
            else
            {
                customerMood = CustomerMoods.NORMAL;
                healthBar.GetComponent<SpriteRenderer> ().color = color [0]; // green
            }
        }
    }

    // Update is called once per frame
    void MoveCustomerUpdate () 
	{
        // No target means the customer is parked and nothing runs.
        if (target != null)
        {
            if (isComing || isGoing)
            {
                // A departing customer's walking face follows the bar height it left with, using
                // the same bands as HealthBarColor but without recolouring; if the handler marks
                // its wait as over it always walks off ANGRY.
                if (isGoing)
                {
                    if (!CustomerHandler.instance.customerDetails [customerID].IsWaitingTimeOver)
                    {
                        if (waitingBar.localScale.y < 0.07f)
                        {
                            customerMood = CustomerMoods.FURIOUS;
                        }
                        else if (waitingBar.localScale.y < 0.25f)
                        {
                            customerMood = CustomerMoods.ANGRY;
                        }
                        else if (waitingBar.localScale.y < 0.5f)
                        {
                            customerMood = CustomerMoods.DISAPPOINTED;
                        }
                        else if (waitingBar.localScale.y < 0.7f)
                        {
                            customerMood = CustomerMoods.NOEXPRESSION;
                        }
                        else
                        {
                            customerMood = CustomerMoods.NORMAL;
                        }
                    }
                    else
                    {
                        customerMood = CustomerMoods.ANGRY;
                    }
                }
                // Friend face is drawn behind while walking and restored to order 0 once seated.
                if (friendsFace)
                    friendsFace.sortingOrder = -1;
                // Collider is off while walking and back on once seated.
                customerCollider.enabled = false;
                
                // MoveTowards advances at most 5 units per second and lands exactly on the target,
                // which the equality check near the end of this method relies on.
                transform.position = Vector3.MoveTowards (transform.position, target.position, 5 * Time.deltaTime);

                // Hides the bubble and bar on the first walking frame; checking itemBG.enabled
                // keeps this from repeating every frame.
                if (itemBG.enabled)
                {
                    waitingBar.parent.gameObject.SetActive (false);
                    itemBG.enabled = false;
                }
            }
            else
            {
                if (friendsFace)
                    friendsFace.sortingOrder = 0;
                customerCollider.enabled = true;
                
                // Indexes customerDetail without a null check, so a seated customer must already
                // have its detail assigned.
                if (customerDetail [0].NumberOfItemOrdered != 0)
                {
                    // Enabling itemBG first makes the pop-in start only once per seating; when the
                    // order count is 0 the bubble and bar are hidden instead.
                    if (!itemBG.enabled)
                    {
                        itemBG.enabled = true;
                        StartCoroutine (ScaleItemBG());
                    }
                }
                else
                {
                    waitingBar.parent.gameObject.SetActive (false);
                    itemBG.enabled = false;
                }
            }	
            
            // Seated and departing customers only; arriving ones skip the order, coin and timer
            // logic.
            if (!isComing && customerDetail != null)
            {
                if (isGoing)
                {
                    // Cleanup waits until the coin object at this place is inactive.
                    if (!CustomerSpawnHandler.instance.coinObj [placeID].activeSelf)
                    {
                        // Children past customerDefaultChildCount are the order pop-ups that
                        // EnableItemOrdered shows. Example: 7 children with a default of 5
                        // destroys indexes 6 and 5.
                        if (transform.childCount > CustomerHandler.customerDefaultChildCount)
                        {
                            for (int i = transform.childCount - 1; i > CustomerHandler.customerDefaultChildCount - 1; i--)
                            {
                                Destroy (transform.GetChild (i).gameObject);
                            }
                        }
                        // Runs on every such frame but only acts while a special item list exists,
                        // since it nulls the list.
                        DestroySpecialItem ();
                    }
                }

			    if (!CustomerSpawnHandler.instance.coinObj[placeID].activeSelf)
			    {
				    if(isGoing) 
				    {
					    if(customerDetail[0].BillAmount != 0)
					    {
						    if(!customerDetail[0].IsCoinCollected)
						    {
							    // The coin is the first child of the place's transform.
							    GameObject Coin = CustomerSpawnHandler.instance.placeDetails[placeID].PlaceTransform.GetChild(0).gameObject;

							    if(!Coin.activeSelf)
                                {
                                    // The drop sound plays only when the coin goes from inactive
                                    // to active.
                                    SoundManager.instance.PlaySFX(SoundState.SFX_COIN_DROP);
                                }

                                Coin.SetActive(true);
							    CoinValue v = Coin.GetComponent<CoinValue>();
                                // A positive tip also earns the upgrade bonus; for example bill
                                // 20, tip 5 and extraTipAmount 2 make 27, while bill 20 and tip 0
                                // make just 20.
                                if (customerDetail[0].TipAmount > 0)
                                {
                                    v.amount = customerDetail[0].BillAmount + (customerDetail[0].TipAmount) + UpgradeManager.extraTipAmount;
                                }
                                else
                                {
                                    v.amount = customerDetail[0].BillAmount + (customerDetail[0].TipAmount);
                                }
                                v.placeID = placeID;
							    v.XP = customerDetail[0].XP;

							    // Counts a happy customer only when the tip object was off, then
							    // turns it on, so later frames do not count the same customer
							    // again.
							    if (customerDetail [0].TipAmount > 0) 
							    {
									if (!CustomerSpawnHandler.instance.tipObj [placeID].activeSelf)
									{
										Global.noOfHappyCustomer++;
									}

                                    CustomerSpawnHandler.instance.tipObj[placeID].SetActive(true);                                   
							    }
						    }
					    }
					    else
					    {
							// A zero bill drops no coin; the place is then freed through doFree
							// when the exit is reached.
							doFree = true;
					    }
				    }
			    }

			    if (customerOrderedSpecialItem != null)
			    {
				    // IsOrdered becomes true when an Instantiate method spawns the item.
				    if (customerOrderedSpecialItem [0].IsOrdered)
				    {
					    float t = customerOrderedSpecialItem [0].WaitingTime;

					    if (!isStarted)
					    {
						    isStarted = true;
						    // Drains the special bar from 1 to 0 over 8 seconds, matching the
						    // 8-second WaitingTime set on arrival.
						    fillObjectRoutine = StartCoroutine (FillObject (8, 1, 0));
					    }
					    else
					    {
						    // Serving stops the drain where it is, so FillObject never reaches its
						    // timeout branch.
						    if (customerOrderedSpecialItem [0].IsServed)
						    {
							    if (fillObjectRoutine != null)
							    {
								    StopCoroutine (fillObjectRoutine);
								    fillObjectRoutine = null;
							    }
						    }
					    }

					    // Lowers the special item's WaitingTime by 0.2 every 0.2 seconds while it
					    // is above 0.
					    if (((startTimeSpecialItem + 0.2f) <= Time.time) && t > 0)
					    {
						    startTimeSpecialItem = Time.time;
						    customerOrderedSpecialItem [0].WaitingTime -= 0.2f;
					    }
				    }
			    }

			    // Read once for both the loss check and the tick below; the tick's decrement shows
			    // up in this variable only on the next call.
			    float customerWaitingTime = customerDetail [0].WaitingTime;
			    if (customerDetail != null)
			    {
				    // Loss is declared when time goes negative or the bar reaches 0, once per
				    // customer, since IsWaitingTimeOver then stays true.
				    if ((customerWaitingTime < 0 || waitingBar.localScale.y <= 0) && !customerDetail [0].IsWaitingTimeOver)
				    {
					    customerDetail [0].IsWaitingTimeOver = true;
					    CustomerHandler.instance.customerDetails [customerID].IsWaitingTimeOver = true;
					    Global.totalNoCustomersLost++;
					    Global.isCustomerLost = true;
					    // Losing any customer resets both no-loss streak counters.
					    Global.noOfLevelsClearedWithoutLosingCustomerConsecutively = 0;
					    Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;
					    Global.noOfCustomersLostInALevel++;

					    // Finds this customer's transform in CustomerHandler.Customers through its
					    // CustomerID component.
					    for (int i = 0; i < CustomerHandler.instance.Customers.Length; i++)
					    {
						    if (CustomerHandler.instance.Customers [i].GetComponent<CustomerID> ().ID == customerID)
						    {
							    // With int arguments the upper bound is excluded, so rand is 0 or
							    // 1.
							    int rand = Random.Range (0, 2);

							    isGoing = true;
							    // Delivery stats are recorded only if items were still
							    // outstanding. Example: total wait 30 and remaining -0.2 give
							    // delayInDelivery 30.2; 3 ordered with 1 left gives 2 served of 3.
							    if (CustomerHandler.instance.customerDetails [customerID].NumberOfItemOrdered > 0)
							    {
								    Global.delayInDelivery = CustomerHandler.instance.customerDetailsForTotal [customerID].WaitingTime - CustomerHandler.instance.customerDetails [customerID].WaitingTime;
								    Global.totalItemsServed = CustomerHandler.instance.customerDetailsForTotal [customerID].NumberOfItemOrdered - CustomerHandler.instance.customerDetails [customerID].NumberOfItemOrdered;
								    Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal [customerID].NumberOfItemOrdered;
							    }

                                for (int j = 0; j < GameManager.instance.customerSpriteHandler[customerNumber].sprites.Length; j++)
                                {
                                    // Puts the customer's sprites back on its default sorting
                                    // layer for the walk out.
                                    GameManager.instance.customerSpriteHandler[customerNumber].sprites[j].sortingLayerName = Global.defaultCharacterLayer[customerNumber];
                                }

							    target = customerGoingTarget [rand];

							    // Same pop-up removal as above, done on the transform found by ID.
							    if (CustomerHandler.instance.Customers [i].childCount > CustomerHandler.customerDefaultChildCount)
							    {
								    for (int j = CustomerHandler.instance.Customers [i].childCount - 1; j > CustomerHandler.customerDefaultChildCount - 1; j--)
									{
										Destroy (CustomerHandler.instance.Customers [i].GetChild (j).gameObject);
								    }
							    }
							    
							    // Marks the handler's record as no longer tied to a live customer.
							    CustomerHandler.instance.customerDetails [customerID].Id = -1;	
						    }
					    }
                     
                        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.loseTotal50Customers);

						// Ends this call so the timer and arrival code below does not run in the
						// frame the customer is lost.
						return;
				    }
			    }

			    // While onboarding has the timer disabled, neither the bar nor WaitingTime
			    // changes.
			    if (!OnBoarding.instance.disableTimer)
			    {
				    // One tick every decreaseTimeBy seconds, and only while WaitingTime is
				    // positive.
				    if (((startTime + decreaseTimeBy) <= Time.time) && customerWaitingTime > 0)
				    {
					    startTime = Time.time;

					    if (customerOrderedSpecialItem != null)
					    {
						    if (customerOrderedSpecialItem [0].IsOrdered == false)
						    {
							    // The special item appears once more than 3 seconds of the total
							    // wait have passed, looking up the total by customerDetail[0].Id.
							    // Example: total 30 and current 26.7 satisfy 26.7 < 27; each spawn
							    // sets IsOrdered, so it happens once.
							    if (customerWaitingTime < (CustomerHandler.instance.customerDetailsForTotal [customerDetail [0].Id].WaitingTime - 3))
							    {
									// Each ItemId has its own spawn method; an ItemId not listed
									// spawns nothing and leaves IsOrdered false, so the check
									// repeats on every tick.
									switch (customerOrderedSpecialItem[0].ItemId)
									{
									    case 10:
										    {
												InstantiateBruschetta();
										    }
										    break;

									    case 11:
										    {
												InstantiateCheeseCake();
										    }
										    break;

									    case 25:
										    {
											    InstantiateChocolateTruffle();
										    }
										    break;

									    case 65:
										    {
											   Instantiatechurros();
										    }
										    break;

									    case 132:
										    {
											   InstantiateDonut();
										    }
										    break;
									    case 188:
										    {
											   InstantiateCookies();
										    }
										    break;
									    case 215:
										    {
											   InstantiatePudding();
										    }
										    break;
									    case 240:
										    {
											   InstantiateKeyLimePie();
										    }
										    break;
									    case 271:
										    {
											   InstantiateDanishPastry();
										    }
										    break;
									}
							    }											 
						    }
					    }

                        // Applies the tick and any one-off boost, clamped to 0–1. Example:
                        // WaitingTime 30 gives decreamentAmount 0.01, so the bar falls 0.01 per
                        // 0.3 s tick and empties after 100 ticks, 30 seconds.
                        waitingBar.localScale = new Vector3 (waitingBar.localScale.x, Mathf.Clamp(waitingBar.localScale.y - decreamentAmount + increaseBy , 0, 1), waitingBar.localScale.z);
					    if (increaseBy != 0)
					    {
						    if (waitingBar.localScale.y > 1)
						    {
							    waitingBar.localScale = new Vector3 (waitingBar.localScale.x, 1, waitingBar.localScale.z);
						    }
					    }

					    // Mood and colour update only while the bar is visible, so a hidden bar
					    // keeps draining without changing the face.
					    if (waitingBar.gameObject.activeInHierarchy)
					    {
					        HealthBarColor (waitingBar);
					    }
						
						increaseBy = 0;
						
					    // WaitingTime drops in step with the bar, which lets the loss check above
					    // fire around the same tick.
					    customerDetail [0].WaitingTime -= decreaseTimeBy; 
				    }
				    else if (customerWaitingTime < 0 && !customerDetail [0].IsWaitingTimeOver)
				    {			
						// Sets the loss flags and counters here with customerDetail[0].Id as the
						// handler index, without sending the customer away.
						customerDetail [0].IsWaitingTimeOver = true;
						CustomerHandler.instance.customerDetails [customerDetail [0].Id].IsWaitingTimeOver = true;
						Global.totalNoCustomersLost++;
						Global.isCustomerLost = true;
						Global.noOfLevelsClearedWithoutLosingCustomerConsecutively = 0;
						Global.noOfLevelsClearedWithoutLosingCustomerConsecutivelyBBQ = 0;
						Global.noOfCustomersLostInALevel++;
                     
                        GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.loseTotal50Customers);

						Debug.Log ("Global.totalNoCustomersLost :\t " + Global.totalNoCustomersLost);
				    }
			    }
            }

			// Unity's Vector3 equality allows a tiny tolerance, and MoveTowards lands exactly on
			// the target, so this fires on the arrival frame.
			if (transform.position == target.position)
			{
				if (isComing)
				{
					// An arriving customer with no detail yet stays isComing and re-checks on
					// later frames.
					if (customerDetail != null)
					{
						isComing = false;
                        // Seated customers draw on the front character layer until they leave.
                        for (int i = 0; i < GameManager.instance.customerSpriteHandler[customerNumber].sprites.Length; i++)
                        {
                            GameManager.instance.customerSpriteHandler[customerNumber].sprites[i].sortingLayerName = Global.characterFrontLayer;
                        }
					   
						if (customerOrderedSpecialItem != null)
						{
							// The special item's timer starts with 8 seconds once the customer is
							// seated.
							customerOrderedSpecialItem [0].SpawnTime = Time.time + 3;
							customerOrderedSpecialItem [0].WaitingTime = 8;
						}

                        // The timer is re-enabled only after every onboarding step for that city
                        // has finished; other cities keep whatever disableTimer already holds.
                        if (Global.cityID == (int)Cities.SPAGHETTIVILLLAGE)
                        {
                            if (Global.isPastaOnBoardingDone && Global.isWhitePastaOnBoardingDone && Global.isBasilUnlockedOnBoardingDone && Global.isCoffeeOnBoardingDone && Global.isGarlicBreadOnBoardingDone && Global.isBurnedPastaOnBoardingDone && Global.isCheeseUnlockedOnBoardingDone && Global.isOlivesUnlockedOnBoardingDone && Global.isLemonTeaOnBoardingDone && Global.isCheeseCakeOnBoardingDone && Global.isRanOutOfCheeseOnBoardingDone && Global.isPeachTeaOnBoardingDone && Global.isBruschettaOnBoardingDone)
                            {
                                OnBoarding.instance.disableTimer = false;
						    }
					    }
                        else if (Global.cityID == (int)Cities.BBQ)
                        {
                            if (Global.isMashPotatoOnBoardingDone && Global.isGrilledCornOnBoardingDone && Global.isMacNCheeseOnBoardingDone && Global.isCornDogOnBoardingDone)
                            {
                            OnBoarding.instance.disableTimer = false;
                            }
                        }

						if (!OnBoarding.instance.disableTimer)
						{
							// Example: WaitingTime 20 gives (1 / 20) * 0.3 = 0.015 per tick. While
							// the timer stays disabled, the previous value is kept.
							decreamentAmount = (1 / customerDetail [0].WaitingTime) * decreaseTimeBy;
                        }
						
						// Both bars start full, and HealthBarColor then sets NORMAL and color[0],
						// since 1 is above 0.7.
						waitingBar.localScale = new Vector3 (waitingBar.localScale.x, 1, waitingBar.localScale.z);
					    specialItemWaitingBar.localScale = new Vector3 (specialItemWaitingBar.localScale.x, 1, specialItemWaitingBar.localScale.z);
					    customerMood = CustomerMoods.NORMAL;
					    HealthBarColor (waitingBar);
					}
				}

				if (isGoing && !isComing)
				{
					// Deactivating runs OnDisable, which unsubscribes this update.
					transform.gameObject.SetActive (false);

                    if (Global.cityID == (int)Cities.ASIANTOWN)
                    {
                        // Tracks whether customers leave served in ID order. Example: customers 0,
                        // 1 and 2 each leave served in turn, moving the counter to 3; if
                        // customerDetailsForTotal holds 3 entries the flag is set. A customer
                        // leaving unserved or out of turn resets the counter to 0.
                        if (CustomerHandler.instance.customerDetails[customerID].IsServed && Global.customersComingOrederInAsianStreat == customerID)
                        {
                            Global.customersComingOrederInAsianStreat = customerID + 1;
                        }
                        else
                        {
                            Global.customersComingOrederInAsianStreat = 0;
                        }

                        if (Global.customersComingOrederInAsianStreat == CustomerHandler.instance.customerDetailsForTotal.Count && Global.IsAllCustermerServedInComingOrder == false)
                        {
                            Global.IsAllCustermerServedInComingOrder = true;
                        }
                    }

					// Releases the place only for zero-bill departures.
					if (doFree)
					{
						doFree = false;
					    CustomerSpawnHandler.instance.placeDetails [placeID].IsBusy = false;
					}
					
					// The -1 ids and null target mark this component as free, and enabled false
					// also stops its updates.
					placeID = -1;
				    customerID = -1;
					target = null;
					isComing = false;
					isGoing = false;
					enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// Shows the onboarding message for an item after a one-second delay. The index is the item ID
	/// passed by EnableItemOrdered, except items 0, 4 and 7, which are passed as 0, 1 and 2; any
	/// other index shows nothing.
	/// </summary>
	IEnumerator ShowOnBoardingMsg (int onBoardingIndex)
	{
		// if onboarding starts instantly then message gets diplayed in middle of movement animation. So 'yield return' is added.

        yield return new WaitForSeconds(1);
        switch (onBoardingIndex)
        {
            case 0:
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.firstCustomerCameMsg);
                break;
            // Besides the message, flags the first coffee order and starts beverage slot 0.
            case 1:
                OnBoarding.instance.orderedCoffeeFirstTime = true;
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.customerWantsCoffeeMsg);
                BeverageManager.instance.StartNow(0);
                break;
            case 2:
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.makeGarlicBreadMsg);
                break;
            // Picks between two pizza messages depending on the previous onboarding message.
            case 12:
                if (OnBoarding.instance.previousBoardingID != InGameBoardingIDs.pizzaInAdvancePlaceItOnTheTableTopMsg)
                {
                    OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.roundPizzatapOnTheBaseMsg);
                }
                else
                {
                    OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.pizzaInAdvanceAnotherCustomerMsg);
                }
                break;
            case 13:
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.tomatoSaucePizzaBaseSelectMsg);
                break;
            case 217:
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.customerOrderMashPotato);
                break;
            case 216:
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.timeToBBQ);
                break;
            case 232:
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.macNCheeseOvenReady);
                break;
            case 231:
                OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.cornDogFryerAvailable);
                break;
        }
	}

	/// <summary>
	/// Removes this customer's special item object, sends the customer away if it was already
	/// served, and resets all special-item state; once the list is null, further calls do nothing.
	/// </summary>
	public void DestroySpecialItem ()
	{
        if (customerOrderedSpecialItem != null)
        {
            // Each city ID has its own special item ID; city 0 has two, named SpecialItem1 and
            // SpecialItem2 by their spawn methods.
            switch (Global.cityID)
            {
                case 0:
                    // Acts only when the special item belongs to this customer's number, and only
                    // if the named child still exists.
                    if (customerOrderedSpecialItem[0].ItemId == 10 && customerNumber == customerOrderedSpecialItem[0].CustomerNumber)
                    {
                        if (CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem1"))
                        {
                            GameObject item = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem1").gameObject;
                            Destroy(item);
                        }
                    }

                    if (customerOrderedSpecialItem[0].ItemId == 11 && customerNumber == customerOrderedSpecialItem[0].CustomerNumber)
                    {
                        if (CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2"))
                        {
                            GameObject item = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2").gameObject;
                            Destroy(item);
                        }
                    }
                    break;

                case 1:
                    if (customerOrderedSpecialItem[0].ItemId == 25 && customerNumber == customerOrderedSpecialItem[0].CustomerNumber)
                    {
                        if (CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2"))
                        {
                            GameObject item = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2").gameObject;
                            Destroy(item);
                        }
                    }
                    break;

                case 2:
                    if (customerOrderedSpecialItem[0].ItemId == 65 && customerNumber == customerOrderedSpecialItem[0].CustomerNumber)
                    {
                        if (CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2"))
                        {
                            GameObject item = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2").gameObject;
                            Destroy(item);
                        }
                    }
                    break;

                case 3:
                    if (customerOrderedSpecialItem[0].ItemId == 132 && customerNumber == customerOrderedSpecialItem[0].CustomerNumber)
                    {
                        if (CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2"))
                        {
                            GameObject item = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2").gameObject;
                            Destroy(item);
                        }
                    }
                    break;

                case 4:
                    if (customerOrderedSpecialItem[0].ItemId == 188 && customerNumber == customerOrderedSpecialItem[0].CustomerNumber)
                    {
                        if (CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2"))
                        {
                            GameObject item = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2").gameObject;
                            Destroy(item);
                        }
                    }
                    break;
                case 5:
                    if (customerOrderedSpecialItem[0].ItemId == 215 && customerNumber == customerOrderedSpecialItem[0].CustomerNumber)
                    {
                        if (CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2"))
                        {
                            GameObject item = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2").gameObject;
                            Destroy(item);
                        }
                    }
                    break;
                case 6:
                    if (customerOrderedSpecialItem[0].ItemId == 240 && customerNumber == customerOrderedSpecialItem[0].CustomerNumber)
                    {
                        if (CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2"))
                        {
                            GameObject item = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2").gameObject;
                            Destroy(item);
                        }
                    }
                    break;
                case 7:
                    if (customerOrderedSpecialItem[0].ItemId == 271 && customerNumber == customerOrderedSpecialItem[0].CustomerNumber)
                    {
                        if (CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2"))
                        {
                            GameObject item = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("SpecialItem2").gameObject;
                            Destroy(item);
                        }
                    }
                    break;
            }

            if (customerDetail != null)
            {
                // A served customer leaves here through the same steps as a lost one: default
                // sorting layer and one of the two exits at random.
                if (customerDetail[0].IsServed)
                {
                    for (int j = 0; j < GameManager.instance.customerSpriteHandler[customerNumber].sprites.Length; j++)
                    {
                        GameManager.instance.customerSpriteHandler[customerNumber].sprites[j].sortingLayerName = Global.defaultCharacterLayer[customerNumber];
                    }

                    int rand = Random.Range(0, 2);

                    isGoing = true;

                    target = customerGoingTarget[rand];
                }
            }

            // Clearing and nulling the list stops the update's special-item logic and makes the
            // next call a no-op.
            customerOrderedSpecialItem.Clear();
            customerOrderedSpecialItem = null;
            isStarted = false;
            // Stops the drain so it cannot reach its timeout after the item is gone.
            if (fillObjectRoutine != null)
            {
                StopCoroutine(fillObjectRoutine);
                fillObjectRoutine = null;
            }
            specialItemWaitingBar.parent.gameObject.SetActive(false);
            specialItemBg.SetActive(false);

        }
	}
	#region Instantiate special item
	
	/// <summary>
	/// Spawns the item at the customer's "Special Item Pos", parents it to the customer transform
	/// chosen by CustomerNumber, and marks it ordered, which starts FillObject on the next update.
	/// The name SpecialItem1 is what DestroySpecialItem looks for in city 0. The other Instantiate
	/// methods follow the same steps with their own prefab, scale and sprite.
	/// </summary>
	public void InstantiateBruschetta()
	{
			GameObject bruschetta = null;
			Vector3 customerPos = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("Special Item Pos").position;

			bruschetta = Instantiate(CustomerHandler.instance.item[10]) as GameObject;
			bruschetta.transform.position = new Vector3 (customerPos.x, customerPos.y, customerPos.z);			
			bruschetta.transform.localScale = new Vector3(specialItemScale, specialItemScale, specialItemScale);
			bruschetta.name = "SpecialItem1";
			bruschetta.transform.parent = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber];
			bruschetta.SetActive (true);
			customerOrderedSpecialItem [0].IsOrdered = true;
            specialItemBg.SetActive(true);
            specialItemWaitingBar.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Named SpecialItem2; its sprite comes from the kitchen's delivery sprites, indexed by the
	/// current city's level of product upgrade 5.
	/// </summary>
	public void InstantiateCheeseCake()
	{
			GameObject cheeseCake = null;
			Vector3 customerPos = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("Special Item Pos").position;

			cheeseCake = Instantiate(CustomerHandler.instance.item[11]) as GameObject;
			cheeseCake.transform.position = new Vector3 (customerPos.x, customerPos.y, customerPos.z);			
			cheeseCake.transform.localScale = new Vector3(specialItemScale - 0.1f, specialItemScale - 0.1f, specialItemScale);
			cheeseCake.name = "SpecialItem2";
		    cheeseCake.transform.GetComponent<SpriteRenderer>().sprite = KitchenManager.instance.cheeseCakeDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[5].upgradeLevel];
            cheeseCake.transform.parent = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber];
			cheeseCake.SetActive (true);
			customerOrderedSpecialItem [0].IsOrdered = true;
            specialItemBg.SetActive(true);
            specialItemWaitingBar.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Uses prefab slot 25 and a sprite from the pizza kitchen's array, indexed by the level of
	/// product upgrade 2.
	/// </summary>
	public void InstantiateChocolateTruffle()
	{
			GameObject chocolateTruffle = null;
			Vector3 customerPos = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("Special Item Pos").position;

			chocolateTruffle = Instantiate(CustomerHandler.instance.item[25]) as GameObject;
			chocolateTruffle.transform.position = new Vector3 (customerPos.x, customerPos.y, customerPos.z);			
			chocolateTruffle.transform.localScale = new Vector3(specialItemScale - 0.1f, specialItemScale - 0.1f, specialItemScale);
			chocolateTruffle.name = "SpecialItem2";
		    chocolateTruffle.transform.GetComponent<SpriteRenderer>().sprite = PizzaKitchenManager.instance.cheeseCakeDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
			chocolateTruffle.transform.parent = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber];
			chocolateTruffle.SetActive (true);
			customerOrderedSpecialItem [0].IsOrdered = true;
            specialItemBg.SetActive(true);
            specialItemWaitingBar.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Uses prefab slot 26, swaps in the churros sprite for the level of product upgrade 2, and
	/// sets a shadow sprite on its first child.
	/// </summary>
	public void Instantiatechurros()
	{
			GameObject churros = null;
			Vector3 customerPos = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("Special Item Pos").position;

			churros = Instantiate(CustomerHandler.instance.item[26]) as GameObject;
			churros.transform.position = new Vector3 (customerPos.x, customerPos.y, customerPos.z);			
			churros.transform.localScale = new Vector3(specialItemScale - 0.05f, specialItemScale - 0.05f, specialItemScale);
			churros.name = "SpecialItem2";
            if (churros.transform.GetChild(0) != null && churros.transform.GetChild(0).GetComponent<SpriteRenderer>() != null)
            {
                churros.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.churrosShadowSprites;
            }
            churros.transform.GetComponent<SpriteRenderer>().sprite = MaxiconKitchenManager.instance.churrosDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            churros.transform.parent = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber];
			churros.SetActive (true);
			customerOrderedSpecialItem [0].IsOrdered = true;
            specialItemBg.SetActive(true);
            specialItemWaitingBar.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Shares prefab slot 26 with churros and danish pastry; the sprite comes from the Asian
	/// kitchen by upgrade level, and the shadow child's sprite is looked up by name in the current
	/// city's sprite dictionary.
	/// </summary>
	public void InstantiatePudding()
	{
			GameObject pudding = null;
			Vector3 customerPos = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("Special Item Pos").position;

			pudding = Instantiate(CustomerHandler.instance.item[26]) as GameObject;
			pudding.transform.position = new Vector3 (customerPos.x, customerPos.y, customerPos.z);			
			pudding.transform.localScale = new Vector3(specialItemScale, specialItemScale, specialItemScale);
			pudding.name = "SpecialItem2";
		    pudding.transform.GetComponent<SpriteRenderer>().sprite = AsianKitchenManager.instance.puddingDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
            pudding.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = Game.spriteDict[Global.cityID][AsianKitchenManager.shadowName];
            pudding.transform.parent = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber];
			pudding.SetActive (true);
			customerOrderedSpecialItem [0].IsOrdered = true;
            specialItemBg.SetActive(true);
            specialItemWaitingBar.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Uses prefab slot 240, with the sprite chosen by the level of product upgrade 0.
	/// </summary>
	public void InstantiateKeyLimePie()
	{
			GameObject keyLimePie = null;
			Vector3 customerPos = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("Special Item Pos").position;

			keyLimePie = Instantiate(CustomerHandler.instance.item[240]) as GameObject;
			keyLimePie.transform.position = new Vector3 (customerPos.x, customerPos.y, customerPos.z);			
			keyLimePie.transform.localScale = new Vector3(specialItemScale, specialItemScale, specialItemScale);
			keyLimePie.name = "SpecialItem2";
		    keyLimePie.transform.GetComponent<SpriteRenderer>().sprite = BBQKitchenManager.instance.keyLimePieDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
			keyLimePie.transform.parent = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber];
			keyLimePie.SetActive (true);
			customerOrderedSpecialItem [0].IsOrdered = true;
            specialItemBg.SetActive(true);
            specialItemWaitingBar.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Uses prefab slot 66 with the bakery's donut sprite for upgrade 2 and its shadow sprite on
	/// the first child.
	/// </summary>
	public void InstantiateDonut()
	{
			GameObject donut = null;
			Vector3 customerPos = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("Special Item Pos").position;

			donut = Instantiate(CustomerHandler.instance.item[66]) as GameObject;
			donut.transform.position = new Vector3 (customerPos.x, customerPos.y, customerPos.z);			
			donut.transform.localScale = new Vector3(specialItemScale, specialItemScale, specialItemScale);
			donut.name = "SpecialItem2";
		    donut.transform.GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.donutDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
		    donut.transform.GetChild(0).GetComponent<SpriteRenderer>().sprite = BakeryKitchenManager.instance.donutShadowSprite;
            donut.transform.parent = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber];
			donut.SetActive (true);
			customerOrderedSpecialItem [0].IsOrdered = true;
            specialItemBg.SetActive(true);
            specialItemWaitingBar.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// Uses prefab slot 188 with the sandwich kitchen's cookie sprite for upgrade 2.
	/// </summary>
	public void InstantiateCookies()
	{
			GameObject cookie = null;
			Vector3 customerPos = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("Special Item Pos").position;

			cookie = Instantiate(CustomerHandler.instance.item[188]) as GameObject; 
			cookie.transform.position = new Vector3 (customerPos.x, customerPos.y, customerPos.z);			
			cookie.transform.localScale = new Vector3(specialItemScale, specialItemScale, specialItemScale);
			cookie.name = "SpecialItem2";
		    cookie.transform.GetComponent<SpriteRenderer>().sprite = SandwichKitchenManager.instance.cookiesDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[2].upgradeLevel];
			cookie.transform.parent = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber];
			cookie.SetActive (true);
			customerOrderedSpecialItem [0].IsOrdered = true;
            specialItemBg.SetActive(true);
            specialItemWaitingBar.parent.gameObject.SetActive(true);
	}

    /// <summary>
    /// Prefab slot 26 again, with the breakfast kitchen's pastry sprite for upgrade 0.
    /// </summary>
    public void InstantiateDanishPastry()
    {
            GameObject danishPastry = null;
            Vector3 customerPos = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber].FindChild("Special Item Pos").position;

            danishPastry = Instantiate(CustomerHandler.instance.item[26]) as GameObject;
            danishPastry.transform.position = new Vector3(customerPos.x, customerPos.y, customerPos.z);
            danishPastry.transform.localScale = new Vector3(specialItemScale-0.05f, specialItemScale-0.05f, specialItemScale);
            danishPastry.name = "SpecialItem2";
            danishPastry.transform.GetComponent<SpriteRenderer>().sprite = BreakfastKitchenManager.instance.danishPastryDeliverySprite[UpgradeManager.productUpgradePerCity[Global.cityID].productUpgrade[0].upgradeLevel];
            danishPastry.transform.parent = CustomerHandler.instance.Customers[customerOrderedSpecialItem[0].CustomerNumber];
            danishPastry.SetActive(true);
            customerOrderedSpecialItem[0].IsOrdered = true;
            specialItemBg.SetActive(true);
            specialItemWaitingBar.parent.gameObject.SetActive(true);
    }

#endregion
    /// <summary>
    /// Turns a mood into an animator trigger, picking the walking variant while the customer moves.
    /// Each trigger fires only when layer 0 is not already in the state of that name, so the
    /// per-frame mood assignments in the update do not restart animations. FURIOUS walks with
    /// AngryWalk, and NULL falls to default and does nothing.
    /// </summary>
    public void ChangeCustomerMood(CustomerMoods mood)
    {
        switch (mood)
        {
            case CustomerMoods.NORMAL:
                // NORMAL is the only mood whose walk state is also used while arriving; the others
                // use their walk variant only when departing.
                if (isComing || isGoing)
                {
                    if (!customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Walk"))
                    {
                        customerAnimator.SetTrigger("Walk");
                    }
                }
                else
                {
                    if (!customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Normal"))
                    {
                        customerAnimator.SetTrigger("Normal");
                    }
                }
                break;
            case CustomerMoods.NOEXPRESSION:
                if (isGoing)
                {
                    if (!customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("NoExpressionWalk"))
                    {
                        customerAnimator.SetTrigger("NoExpressionWalk");
                    }
                }
                else
                {
                    if (!customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("NoExpression"))
                    {
                        customerAnimator.SetTrigger("NoExpression");
                    }
                }
                break;
            case CustomerMoods.DISAPPOINTED:
                if (isGoing)
                {
                    if (!customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("DisappointedWalk"))
                    {
                        customerAnimator.SetTrigger("DisappointedWalk");
                    }
                }
                else
                {
                    if (!customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Disappointed"))
                    {
                        customerAnimator.SetTrigger("Disappointed");
                        // A voice can play only on a frame where the trigger is set, and then only
                        // if RandomBoolean returns true; clip 0 or 1 is chosen at random.
                        if (GameManager.instance.RandomBoolean())
                        {
                            SoundManager.instance.PlayCustomerVoice(customerVoices[Random.Range(0, 2)]);
                        }
                    }
                }
                break;
            case CustomerMoods.ANGRY:
                if (isGoing)
                {
                    if (!customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("AngryWalk"))
                    {
                        customerAnimator.SetTrigger("AngryWalk");
                    }
                }
                else
                {
                    if (!customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Angry"))
                    {
                        customerAnimator.SetTrigger("Angry");
                        if (GameManager.instance.RandomBoolean())
                        {
                            SoundManager.instance.PlayCustomerVoice(customerVoices[2]);
                        }
                    }
                }
                break;
            case CustomerMoods.FURIOUS:
                if (isGoing)
                {
                    if (!customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("AngryWalk"))
                    {
                        customerAnimator.SetTrigger("AngryWalk");
                    }
                    
                }
                else
                {
                    if (!customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Furious"))
                    {
                        customerAnimator.SetTrigger("Furious");
                        // Fury plays clip 3 every time its trigger is set.
                        SoundManager.instance.PlayCustomerVoice(customerVoices[3]);
                    }
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Shrinks the special bar at a constant rate until its y scale is at or below target,
    /// recolouring as it goes; if the item is still unserved at the end, marks its time as over and
    /// removes it. start only sets the rate, since the bar begins from its current scale.
    /// </summary>
    public IEnumerator FillObject (float time, float start, float target)
    {
        // Example: FillObject(8, 1, 0) gives speed 0.125 per second, so a full bar turns color[1]
        // at 0.6 after 3.2 s, color[2] at 0.3 after 5.6 s and reaches 0 after 8 s.
        float distance = Mathf.Abs (start - target);
        float speed = distance / time;
        while (specialItemWaitingBar.localScale.y > target)
        {
            specialItemWaitingBar.localScale = new Vector2 (specialItemWaitingBar.localScale.x, specialItemWaitingBar.localScale.y - speed * Time.deltaTime);
            float yScale = specialItemWaitingBar.localScale.y;

            if (yScale <= 0.3f)
            {
                specialWaitingBarSpriteRenderer.color = color [2];
            }
            else if (yScale <= 0.6f)
            {
                specialWaitingBarSpriteRenderer.color = color [1];
            }
            else
            {
                specialWaitingBarSpriteRenderer.color = color [0];
            }

            // A zero-second wait resumes on a later frame, so the bar moves once per frame by
            // speed times deltaTime.
            yield return new WaitForSeconds(0);
        }

        // DestroySpecialItem may have nulled the list while this coroutine ran, so it is checked
        // before use.
        if (customerOrderedSpecialItem != null && customerOrderedSpecialItem.Count > 0)
        {
            if (specialItemWaitingBar.localScale.y <= target && !customerOrderedSpecialItem[0].IsServed)
            {
                // The timeout is written to the local detail and to both handler lists at
                // customerID before the item is removed.
                customerOrderedSpecialItem[0].IsTimeOver = true;
                customerDetail[0].IsWaitingTimeOverForSpecialItem = true;
                CustomerHandler.instance.customerDetails[customerID].IsWaitingTimeOverForSpecialItem = true;
                CustomerHandler.instance.customerDetailsForTotal[customerID].IsWaitingTimeOverForSpecialItem = true;
                DestroySpecialItem();
            }
        }
    }

    /// <summary>
    /// Grows the order bubble from zero to itemBGScale, then hands over to BouncyEffect.
    /// </summary>
    IEnumerator ScaleItemBG ()
    {
        float speed = 0.3f;
        itemBG.transform.localScale = new Vector3 (0, 0, 0);

        bool run = true;

        while (run)
        {
            yield return new WaitForSeconds (0.01f);

            // Steps 0.3 units of scale distance every 0.01 s; for a target of (1,1,1), about 1.73
            // long, that takes 6 steps. MoveTowards returns the target exactly on the last step,
            // so the exact Equals check ends the loop.
            itemBG.transform.localScale = Vector3.MoveTowards (itemBG.transform.localScale, itemBGScale, speed);
            
            if (itemBG.transform.localScale.Equals (itemBGScale))
            {
                run = false;
            }
        }
        
        StartCoroutine (BouncyEffect ());

    }

	/// <summary>
	/// Dips the bubble 0.2 on x and y and back up, then shows the waiting bar and the order items
	/// through EnableItemOrdered.
	/// </summary>
	IEnumerator BouncyEffect ()
	{
        
        bool run = true;
        
        bool scaleDown = true;
        float reduceFactor = 0.2f;
        // Both targets come from the scale at the start, which is itemBGScale after ScaleItemBG.
        Vector3 scaleDownTarget = new Vector3 (itemBG.transform.localScale.x - reduceFactor, itemBG.transform.localScale.y - reduceFactor, itemBG.transform.localScale.z);
        
        bool scaleUp = false;
        Vector3 scaleUpTarget = itemBG.transform.localScale;
        
        // At 0.2 per frame, the dip of about 0.28 takes two frames each way.
        float speed = 0.2f;

        int count = 0;

		while (run)
		{
			yield return new WaitForEndOfFrame ();

			if (scaleDown)
			{
				itemBG.transform.localScale = Vector3.MoveTowards (itemBG.transform.localScale, scaleDownTarget, speed);

				if (itemBG.transform.localScale.Equals (scaleDownTarget))
				{
					scaleDown = false;
					scaleUp = true;
					
					count++;
				}
			}
			else if (scaleUp)
			{
				itemBG.transform.localScale = Vector3.MoveTowards (itemBG.transform.localScale, scaleUpTarget, speed);

				if (itemBG.transform.localScale.Equals (scaleUpTarget))
				{
					scaleDown = true;
					scaleUp = false;
					
					count++;
				}
			}

			// count reaches 2 after one dip and one return.
			if (count >= 2)
			{
				run = false;
				scaleDown = false;
				scaleUp = false;
				yield return new WaitForSeconds (0.025f);
				waitingBar.parent.gameObject.SetActive (true);
				EnableItemOrdered ();
			}
		}
	}

		
	/// <summary>
	/// Shows the order pop-ups added to this customer beyond its default children, first resetting
	/// their scale through the current city's kitchen manager; nothing happens when there are none.
	/// The first pop-up handled may also start a first-time onboarding step that pauses the
	/// patience timer.
	/// </summary>
	public void EnableItemOrdered ()
	{
		if (transform.childCount > CustomerHandler.customerDefaultChildCount)
		{
			SoundManager.instance.PlaySFX (SoundState.SFX_ORDER_POP);

			switch (Global.cityID)
			{
			    case (int)Cities.SPAGHETTIVILLLAGE:
				    KitchenManager.instance.ResetCustomerOrderScale (customerNumber);
				    break;

				case (int)Cities.PIZZAPLACE:
				    PizzaKitchenManager.instance.ResetCustomerOrderScale (customerNumber);
				    break;

				case (int)Cities.MAXICONCOUNTRYSIDE:
				    MaxiconKitchenManager.instance.ResetCustomerOrderScale (customerNumber);
				    break;

				case (int)Cities.BAKERY:
				    BakeryKitchenManager.instance.ResetCustomerOrderScale (customerNumber);
				    break;

                case (int)Cities.SANDWICHVILLAGE:
                    SandwichKitchenManager.instance.ResetCustomerOrderScale(customerNumber);
                    break;

                case (int)Cities.ASIANTOWN:
                    AsianKitchenManager.instance.ResetCustomerOrderScale(customerNumber);
                    break;

                case (int)Cities.BBQ:
                    BBQKitchenManager.instance.ResetCustomerOrderScale(customerNumber);
                    break;

                case (int)Cities.BREAKFASTLAND:
                    BreakfastKitchenManager.instance.ResetCustomerOrderScale(customerNumber);
                    break;
            }
			
			// Walks from the last child down to index customerDefaultChildCount. Example: 7
			// children with a default of 5 activate indexes 6 then 5.
			int customerDispalyItemPopUpOrderindex = transform.childCount - 1;
			
			while (customerDispalyItemPopUpOrderindex > CustomerHandler.customerDefaultChildCount - 1)
			{
				transform.GetChild (customerDispalyItemPopUpOrderindex).gameObject.SetActive (true);
				
				
				// Onboarding Logic start from here	                                
															
				if (customerDispalyItemPopUpOrderindex == transform.childCount - 1)
				{
				// Only the first pass, on the last child, runs these checks, and they test only
				// the first ordered item, so at most one block matches. Each matching block pauses
				// the timer, starts its message after a second, disables the city's dustbin
				// collider and resets the mood to NORMAL.
				if (customerDetail [0].ItemID [0] == 0 && Global.isPastaOnBoardingDone == false)
				{
					OnBoarding.instance.disableTimer = true;
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.orderedPastaFirstTime = true;
                    StartCoroutine(ShowOnBoardingMsg(0));
                    // Records the customer's SpawnTime on OnBoarding when the pause begins.
                    OnBoarding.instance.timeBeforeOnBoarding = customerDetail[0].SpawnTime;
                    switch (Global.cityID)
                    {
                        case (int)Cities.SPAGHETTIVILLLAGE:
                            KitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                            break;
                        case (int)Cities.PIZZAPLACE:
                            PizzaKitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                            break;
                    }
                    customerMood = CustomerMoods.NORMAL;
				}

                if (customerDetail[0].ItemID[0] == 4 && Global.isCoffeeOnBoardingDone == false)
                {
                    OnBoarding.instance.disableTimer = true;
                    OnBoarding.instance.onBoardingPlaying = true;
                    StartCoroutine(ShowOnBoardingMsg(1));
                    OnBoarding.instance.timeBeforeOnBoarding = customerDetail[0].SpawnTime;
                    switch (Global.cityID)
                    {
                        case (int)Cities.SPAGHETTIVILLLAGE:
                            KitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                            break;
                        case (int)Cities.PIZZAPLACE:
                            PizzaKitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                            break;
                    }
                    customerMood = CustomerMoods.NORMAL;
                }

				if (customerDetail [0].ItemID [0] == 7 && Global.isGarlicBreadOnBoardingDone == false)
				{
					OnBoarding.instance.disableTimer = true;
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.orderedGarlicBreadFirstTime = true;
                    StartCoroutine(ShowOnBoardingMsg(2));
                    OnBoarding.instance.timeBeforeOnBoarding = customerDetail[0].SpawnTime;
                    switch (Global.cityID)
                    {
                        case (int)Cities.SPAGHETTIVILLLAGE:
                            KitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                            break;
                        case (int) Cities.PIZZAPLACE:
                            PizzaKitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                            break;
                    }
                    customerMood = CustomerMoods.NORMAL;
				}

				// The pizza steps set pizza flags, use only the pizza kitchen's dustbin and record
				// no SpawnTime.
				if (customerDetail [0].ItemID [0] == 12 && Global.isPizzaFirstOrderOnBoardingDone == false)
				{
					OnBoarding.instance.disableTimer = true;
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.pizzaOrderedFirstTime = true;
				    Global.pizzaFirstOrder = true;
				    StartCoroutine(ShowOnBoardingMsg(12));                    
                    PizzaKitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                    customerMood = CustomerMoods.NORMAL;
                }

				if (customerDetail [0].ItemID [0] == 13 && Global.isPizzaBakeWithOliveOnBoardingDone == false)
				{
					OnBoarding.instance.disableTimer = true;
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.pizzaBakeWithOliveTutorial = true;
                    StartCoroutine(ShowOnBoardingMsg(13));
                    PizzaKitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                    customerMood = CustomerMoods.NORMAL;
				}

				if (customerDetail [0].ItemID [0] == 217 && Global.isMashPotatoOnBoardingDone == false)
				{
					OnBoarding.instance.disableTimer = true;
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.orderedMashPotatoFirstTime = true;
                    StartCoroutine(ShowOnBoardingMsg(217));
                    OnBoarding.instance.timeBeforeOnBoarding = customerDetail[0].SpawnTime;
                    BBQKitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                    customerMood = CustomerMoods.NORMAL;
				}

				if (customerDetail [0].ItemID [0] == 216 && Global.isMashPotatoOnBoardingDone == false)
				{
					OnBoarding.instance.disableTimer = true;
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.orderedPorkChopsFirstTime = true;
                    StartCoroutine(ShowOnBoardingMsg(216));
                    OnBoarding.instance.timeBeforeOnBoarding = customerDetail[0].SpawnTime;
                    BBQKitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                    customerMood = CustomerMoods.NORMAL;
				}

				if (customerDetail [0].ItemID [0] == 232 && Global.isMacNCheeseOnBoardingDone == false)
				{
					OnBoarding.instance.disableTimer = true;
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.orderedMacCheeseFirstTime = true;
                    StartCoroutine(ShowOnBoardingMsg(232));
                    OnBoarding.instance.timeBeforeOnBoarding = customerDetail[0].SpawnTime;
                    BBQKitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                    customerMood = CustomerMoods.NORMAL;
				}

				if (customerDetail [0].ItemID [0] == 231 && Global.isCornDogOnBoardingDone == false)
				{
					OnBoarding.instance.disableTimer = true;
					OnBoarding.instance.onBoardingPlaying = true;
					OnBoarding.instance.orderedCornDogFirstTime = true;
                    StartCoroutine(ShowOnBoardingMsg(231));
                    OnBoarding.instance.timeBeforeOnBoarding = customerDetail[0].SpawnTime;
                    BBQKitchenManager.instance.dustbin.GetComponent<BoxCollider>().enabled = false;
                    customerMood = CustomerMoods.NORMAL;
				}

				}
				// Onboarding Logic end here
				
				customerDispalyItemPopUpOrderindex--;
			}
		}
    }
}
