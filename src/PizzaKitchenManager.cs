/*
 * Handles an item dropped on a customer by comparing it with each order bubble under the
 * customer's transform. On a match it destroys the bubble, adds price and XP to the customer's
 * records, updates the remaining order and resets whatever held the item. Items with a
 * ProductManager (which carry a prepared flag) and items with only a ProductDetails (bubble IDs
 * 23, 24 and 25) go down separate branches that share most serve-and-bill steps. When the order is
 * emptied, the customer is either kept for a special-item order or sent walking away, and tips,
 * achievements, tutorial steps and analytics globals are updated. Per-customer data is written to
 * two parallel records: customerDetails, which counts down, and customerDetailsForTotal, which
 * keeps full totals; later steps compare the two.
 */
using UnityEngine;

public partial class PizzaKitchenManager : MonoBehaviour
{

    // Check if item is same as customer order
    void CheckProduct(Transform customer, Transform item)
    {
        // Children up to customerDefaultChildCount belong to the customer itself, and any extra
        // children are order bubbles whose ProductDetails.ID names the ordered product. With no
        // extra children the loop is skipped and only the matched check at the end runs. The item
        // is matched against bubble IDs, not against the customer's ItemID list; that list is only
        // updated after a bubble has matched.
        if (customer.childCount > CustomerHandler.customerDefaultChildCount)
        {

            // Walks the order bubbles from the last child down to index customerDefaultChildCount.
            // Going backwards matters because a matching bubble is destroyed, and the loop keeps
            // going after most matches, so later bubbles can still be compared against the same item.
            for (int i = customer.childCount - 1; i > CustomerHandler.customerDefaultChildCount - 1; i--)
            {
                // Check if item is same as customer order
                int tempID;
                // price, XP and tipMoney start at zero for every bubble visited. A tip therefore
                // only exists when this very serve empties the order, and the totals added in a
                // pass come from this one item alone.
                int price = 0;
                int XP = 0;
                int tipMoney = 0;
                // Each bubble must carry a ProductDetails, or this read throws. Destroy below only
                // takes effect after the current frame, so childCount does not shrink during this
                // call, and the lower indices still to be visited are never disturbed by a
                // removal.
                tempID = customer.GetChild(i).GetComponent<ProductDetails>().ID;
                // The ProductDetails branch further down is tried only when this component is
                // absent, so an item carrying both components is always judged here.
                if (item.GetComponent<ProductManager>())
                {
                    // A match needs the same ID and isItemPrepared both true; an unprepared item
                    // with the right ID leaves this bubble untouched and goes on to the next one.
                    // Unlike the drink and side cases below, a match here does not force the loop
                    // to end.
                    if (item.GetComponent<ProductManager>().productID == tempID && item.GetComponent<ProductManager>().isItemPrepared) {
                        // Frees whatever the served item sat on: a PlateDetails parent is cleared
                        // with ResetPlate, otherwise a PizzaOven parent gets
                        // ResetAfterPuttingInRightPlace. Every listed case, IDs 12 to 22 and 26 to
                        // 38, has this same body. Any other ID, or a parent with neither
                        // component, leaves the holder as it is, so a new product that must free
                        // its plate or oven needs a case added here.
                        switch (tempID)
                        {
                            case 12:
                                {
                                    // item.parent must not be null in any listed case, since
                                    // GetComponent is called on it directly.
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 13:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 14:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 15:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 16:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 17:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 18:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 19:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 20:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 21:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 22:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();

                                    }
                                }
                                break;
                            // The list skips from 22 to 26, so a ProductManager item whose ID is
                            // 23, 24 or 25 is billed and served without any holder being reset.
                            case 26:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 27:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 28:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 29:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 30:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 31:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 32:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 33:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 34:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 35:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 36:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 37:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;
                            case 38:
                                {
                                    if (item.parent.GetComponent<PlateDetails>())
                                    {
                                        item.parent.GetComponent<PlateDetails>().ResetPlate ();
                                    }else if(item.parent.GetComponent<PizzaOven>())
                                    {
                                        item.parent.GetComponent<PizzaOven>().ResetAfterPuttingInRightPlace ();
                                    }
                                }
                                break;

                        }
                           // Analytics data  --total pasta served
                            switch (tempID)
                            {
                                // Only IDs 0 to 3, 5 and 6 touch these counters. IDs 1 and 3 add
                                // to both the red and the cheese totals, while 5 and 6 add only to
                                // the white total. itemServed is written only for 0 to 3, so for
                                // any other ID it keeps whatever the previous serve left in it.
                                case 0:
                                    Global.itemServed = "pasta_redsauce";
                                    Global.totalNoOfRedPastaServed++;
                                    break;
                                case 1:
                                    Global.totalNoOfCheesePastaServed++;
                                    Global.totalNoOfRedPastaServed++;
                                    Global.itemServed = "pasta_redsauce_cheese";
                                    break;
                                case 2:
                                    Global.totalNoOfRedPastaServed++;
                                    Global.itemServed = "pasta_redsauce_olive";
                                    break;
                                case 3:
                                    Global.totalNoOfRedPastaServed++;
                                    Global.totalNoOfCheesePastaServed++;
                                    Global.itemServed = "pasta_redsauce_olive_cheese";
                                    break;
                                case 5:
                                    Global.totalNoOfWhitePastaServed++;
                                    break;
                                case 6:
                                    Global.totalNoOfWhitePastaServed++;
                                    break;
                            }
                            // Rolling-window counters. The first serve while a counter is zero
                            // schedules the named check 5 or 10 seconds later, and later serves
                            // only increment. This method never sets the counters back to zero, so
                            // a new window starts only once something else does. Invoke finds the
                            // method by its string name on this component, so renaming
                            // ChecknoOfPizzaServedIn5Seconds or CheckNoOfPizzaServedIn10Seconds
                            // without changing these strings stops the checks from running.
                            if (Global.noOfPizzaServedIn5Seconds == 0)
                            {
                                Invoke("ChecknoOfPizzaServedIn5Seconds", 5.0f);
                            }
                            if (Global.noOfPizzaServedIn10Seconds == 0)
                            {
                                Invoke("CheckNoOfPizzaServedIn10Seconds", 10.0f);
                            }
                            Global.noOfPizzaServedIn5Seconds++;
                            Global.noOfPizzaServedIn10Seconds++;
                        // CustomerID.ID is the index into both customerDetails and
                        // customerDetailsForTotal and must be valid for each.
                        int customerID = customer.GetComponent<CustomerID>().ID;
                        price = item.GetComponent<ProductManager>().productPrice;
                        XP = item.GetComponent<ProductManager>().XP;
                        // Price and XP are added to both records, so BillAmount and XP stay equal
                        // between them. WaitingTime, NumberOfItemOrdered and ItemID, by contrast,
                        // change only in customerDetails.
                        CustomerHandler.instance.customerDetails[customerID].BillAmount += price;
                        CustomerHandler.instance.customerDetails[customerID].XP += XP;
                        CustomerHandler.instance.customerDetailsForTotal[customerID].BillAmount += price;
                        CustomerHandler.instance.customerDetailsForTotal[customerID].XP += XP;
                        // The delivery sound plays on every matching serve, not only the last.
                        SoundManager.instance.PlaySFX(SoundState.SFX_FOOD_DELIVERY);

                        //Remove item ID from list when served
                        int itemsLeft = CustomerHandler.instance.customerDetails[customerID].NumberOfItemOrdered;
                        // Only the first ItemID entry equal to tempID is removed, so with two
                        // identical orders one serve clears one entry. The scan reads indices
                        // below NumberOfItemOrdered, so ItemID must hold at least that many
                        // entries. If the ID is not found, nothing is removed, but the count still
                        // drops by one below.
                        if (itemsLeft > 0 )
                        {
                            for (int j = 0; j < itemsLeft; j++)
                            {
                                if (CustomerHandler.instance.customerDetails[customerID].ItemID[j] == tempID)
                                {
                                    CustomerHandler.instance.customerDetails[customerID].ItemID.RemoveAt(j);
                                    break;
                                }
                            }
                            itemsLeft -= 1;
                            // While items remain, the customer gets extra patience taken from
                            // increaseWaitingTime at the index of the count still owed. For
                            // example, three items ordered and one served leaves itemsLeft at 2,
                            // so increaseWaitingTime[2] is added. The array therefore needs an
                            // entry for every possible remaining count.
                            if (itemsLeft != 0)
                            {
                                CustomerHandler.instance.customerDetails[customerID].WaitingTime += increaseWaitingTime[itemsLeft];
                                // MoveCustomer gets the same bonus scaled by its decreamentAmount;
                                // a bonus of 10 with a decreamentAmount of 0.5 gives an increaseBy
                                // of 5.
                                customer.GetComponent<MoveCustomer>().increaseBy = increaseWaitingTime[itemsLeft] * customer.GetComponent<MoveCustomer>().decreamentAmount;
                                // Caps patience at the customer's full waiting time from the
                                // totals record. With a full time of 60, a current 55 plus a bonus
                                // of 10 would give 65, so it is set back to 60.
                                if (CustomerHandler.instance.customerDetails[customerID].WaitingTime > CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime)
                                {
                                    CustomerHandler.instance.customerDetails[customerID].WaitingTime = CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime;
                                }

                            }
                            // The decremented count is written back only inside this block. If
                            // NumberOfItemOrdered was already zero on entry, it stays zero, and
                            // the fully-served block below runs again for this serve.
                            CustomerHandler.instance.customerDetails[customerID].NumberOfItemOrdered = itemsLeft;
                        }
                        // Everything from here to the matching close brace runs only for the serve
                        // that empties the order: the served count, achievements, tip, voice,
                        // tutorial steps, the special-item offer or departure, and delivery
                        // analytics.
                        if (itemsLeft == 0)
                        {
                            Global.totalNoOfCustomersServed++;
                            // The customer count is raised before the achievement checks so that
                            // they see the new total.
                            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serveACustomers);
                            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve700Customers);
                            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve1500Customers);
                            // Give tip if served within half the waiting time
                            if ((CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime / 2) < CustomerHandler.instance.customerDetails[customerID].WaitingTime)
                            {
                                int tempTip = 4;
                                tipMoney = tempTip;
                            }

                            // IsServed and TipAmount go into both records so that code reading
                            // either one sees the same final state.
                            CustomerHandler.instance.customerDetails[customerID].IsServed = true;
                            CustomerHandler.instance.customerDetailsForTotal[customerID].IsServed = true;
                            CustomerHandler.instance.customerDetails[customerID].TipAmount = tipMoney;
                            CustomerHandler.instance.customerDetailsForTotal[customerID].TipAmount = tipMoney;
                             // Analytics Data

                             Global.tipEarnedInCurrentLevel += tipMoney;
                             // Level and lifetime totals both receive tipMoney, which is zero when
                             // the speed test above failed; only a non-zero tip counts a tipping
                             // customer.
                             Global.noOfCustomersServedInCurrentLevel++;
                             Global.totalTipsEarned += tipMoney;

                             if (tipMoney > 0)
                             {
                                 Global.noOfCustomerWhoPayedTipInALevel++;
                             }

                         // These lines are still inside the fully-served block. Only the price of
                         // the item that completes the order reaches
                         // totalNoOfCoinsEarnedFromServingPasta, because earlier items of the same
                         // order never get here. The coin achievements are checked after the
                         // totals are updated.
                         Global.totalTipRecievedInALevel += tipMoney;
                         Global.totalNoOfCoinsEarnedFromServingPasta += price;
                         GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn1000CoinsInTips);
                         GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn3000CoinsInTips);
                         GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn20000Coins);

                            // Play voices   
                            MoveCustomer tempCster = customer.GetComponent<MoveCustomer>();
                            
                            // On half of serves, decided by GameManager.RandomBoolean, the
                            // customer speaks. It plays voice 4 when layer 0 of its animator is in
                            // the Normal or NoExpression state, and voice 5 for any other state.
                            // customerVoices needs at least six entries.
                            if (GameManager.instance.RandomBoolean() == true)
                            {
                                if (tempCster.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Normal") || tempCster.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("NoExpression"))
                                {
                                    SoundManager.instance.PlayCustomerVoice(tempCster.customerVoices[4]);
                                }
                                else
                                {
                                    SoundManager.instance.PlayCustomerVoice(tempCster.customerVoices[5]);
                                }
                            }
                        // Records this delivery as correct in the field shared with the rest of
                        // the class.
                        wrongDelivery = false;
                            // First-pizza tutorial step, which runs only while onboarding is
                            // playing and pizzaOrderedFirstTime is set.
                            if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.pizzaOrderedFirstTime == true)
                            {
                                // Unless the previous step was the place-it-on-the-table message,
                                // the ready-to-serve hint is swapped for the collect-money hint
                                // and the drag animation is toggled. In that case the tutorial
                                // stays active.
                                if (OnBoarding.instance.previousBoardingID != InGameBoardingIDs.pizzaInAdvancePlaceItOnTheTableTopMsg)
                                {
                                    OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.roundPizzaReadyToServeMsg);
                                    OnBoarding.instance.ToggleDragAnimation();
                                    OnBoarding.instance.DisplayInGameOnBoarding(InGameBoardingIDs.roundPizzacollectMoneyMsg);
                                    // The FTUE flag makes this analytics event fire only once
                                    // while the flag stays true.
                                    if (Global.IsFTUE035_L2_FTUEPizzaServeToCustomer_Done == false)
                                    {
                                        Global.IsFTUE035_L2_FTUEPizzaServeToCustomer_Done = true;
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l2_pizza_serve_to_customer_done);
                                    }
                                }
                                else
                                {
                                    // Reaching this branch, after the place-it-on-the-table step,
                                    // ends the tutorial. The timer and normal spawning resume, the
                                    // dustbin collider is turned back on, and the tutorial flags
                                    // and previousBoardingID are cleared so that neither tutorial
                                    // block runs on later serves.
                                    OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.pizzaInAdvanceAnotherCustomerMsg);
                                    OnBoarding.instance.disableTimer = false;
                                    OnBoarding.instance.spawnSecondCustomerForOnBoarding = false;
                                    Global.isPizzaFirstOrderOnBoardingDone = true;
                                    OnBoarding.instance.onBoardingPlaying = false;
                                    OnBoarding.instance.pizzaOrderedFirstTime = false;
                                    dustbin.GetComponent<BoxCollider>().enabled = true;
                                    OnBoarding.instance.previousBoardingID = InGameBoardingIDs.defaultID;
                                    // Back-dates the level start so that elapsed time counts only
                                    // the time played before the tutorial plus two seconds. At a
                                    // Time.time of 100 and a timeBeforeOnBoarding of 30, startTime
                                    // becomes 68, and Time.time minus startTime is 32.
                                    CustomerHandler.instance.startTime = Time.time - OnBoarding.instance.timeBeforeOnBoarding - 2.0f;
                                    if (Global.IsFTUE048_L2_FTUEPizza2ServeToCustomer_Done == false)
                                    {
                                        Global.IsFTUE048_L2_FTUEPizza2ServeToCustomer_Done = true;
                                        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l2_pizza2_serve_to_customer_done);
                                    }
                                }
                            }
                            // The olive-pizza tutorial ends on a serve only while it is the
                            // current step at the tomato-sauce serve message. It then undoes the
                            // same state as the first-pizza tutorial, including the dustbin
                            // collider and the back-dated start time.
                            if (OnBoarding.instance.onBoardingPlaying && OnBoarding.instance.pizzaBakeWithOliveTutorial && OnBoarding.instance.currentBoardingID == InGameBoardingIDs.tomatoSaucePizzaServeToTheCustomerMsg)
                            {
                                isPizzaWithOliveServedToCustomer = true;
                                OnBoarding.instance.HideInGameOnBoarding(InGameBoardingIDs.tomatoSaucePizzaServeToTheCustomerMsg);
                                OnBoarding.instance.disableTimer = false;                                
                                Global.isPizzaBakeWithOliveOnBoardingDone = true;
                                OnBoarding.instance.onBoardingPlaying = false;
                                OnBoarding.instance.pizzaBakeWithOliveTutorial = false;
                                dustbin.GetComponent<BoxCollider>().enabled = true;
                                OnBoarding.instance.previousBoardingID = InGameBoardingIDs.defaultID;
                                CustomerHandler.instance.startTime = Time.time - OnBoarding.instance.timeBeforeOnBoarding - 2.0f;
                                if (Global.IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done == false)
                                {
                                    Global.IsFTUE055_L2_FTUEPizzaServeToCustomer3_Done = true;
                                    // Besides the once-only event, slot 3 of ftue_temp_container
                                    // is marked.
                                    Global.ftue_temp_container[3] = true;
                                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l2_pizzaservetocustomer3_done);
                                }
                            }
							// A customer with a special-item list is not sent away here and does
							// not count toward the 3-second served counter. Otherwise, the else
							// branch below starts the walk away.
							if(tempCster.customerOrderedSpecialItem != null)
                            {
								// Only element 0 is read, so a non-null list must hold at least
								// one entry.
								SpecialItemDetail tempSpecialItem = tempCster.customerOrderedSpecialItem[0];
                                // The test passes unless the special item has both timed out and
                                // been served; an item that timed out unserved still passes. If it
                                // has not been ordered yet, the matching item (10, 11 or 25) is
                                // put on the customer through MoveCustomer, and any other ItemId
                                // puts nothing.
                                if (!(tempSpecialItem.IsTimeOver && tempSpecialItem.IsServed))
                                {
                                    if (tempSpecialItem.IsOrdered == false)
                                    {
                                        switch (tempSpecialItem.ItemId)
                                        {
                                            case 10:
                                                tempCster.InstantiateBruschetta();
                                                break;
                                            case 11:
                                                tempCster.InstantiateCheeseCake();
                                                break;
                                            case 25:
                                                tempCster.InstantiateChocolateTruffle();
                                                break;
                                        }
                                    }
                                }
                                // Analytics Data
                                if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                {
                                    Global.noOfCustomerServedWearingGlasses++;
                                }
							}
							else
							{
								// Random.Range with integer bounds excludes the upper bound, so
								// gointIndex is 0 or 1, and customerGoingTarget needs two entries.
								int gointIndex = Random.Range (0, 2);
								tempCster.isGoing = true;
                                // Same rolling-window pattern as the pizza counters, with a
                                // 3-second check.
                                if (Global.noOfCustomerServedIn3Seconds == 0)
                                {
                                    Invoke("CheckNoOfCustomerServedIn3Secs", 3.0f);
                                }
                                Global.noOfCustomerServedIn3Seconds++;
                                // Analytics Data
                                if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                {
                                    Global.noOfCustomerServedWearingGlasses++;
                                }
                                // Puts every sprite of this customer's character back on its
                                // default sorting layer. Both customerSpriteHandler and
                                // Global.defaultCharacterLayer are indexed by customerNumber.
                                for (int z = 0; z < GameManager.instance.customerSpriteHandler[tempCster.customerNumber].sprites.Length; z++)
                                {
                                    GameManager.instance.customerSpriteHandler[tempCster.customerNumber].sprites[z].sortingLayerName = Global.defaultCharacterLayer[tempCster.customerNumber];
                                }
								// Setting the target after isGoing hands the customer one of the
								// two exit points.
								tempCster.target = tempCster.customerGoingTarget [gointIndex];
							}

                            //For Analytics
						CheckAllCoinsCollected();
                            // delayInDelivery is the waiting time used up: a full time of 60 with
                            // 35 left records 25. Any patience bonuses granted earlier shrink this
                            // figure.
                            Global.delayInDelivery = CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime - CustomerHandler.instance.customerDetails[customerID].WaitingTime;
                            Global.tipAmount = tipMoney;
                        }

                        //Analytics
                        Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[customerID].NumberOfItemOrdered;
                        // Recomputed after every matching serve, not only the last. With 3 ordered
                        // and 1 left, totalItemsServed is 2. When the order is emptied, it equals
                        // totalItemsOrdered.
                        Global.totalItemsServed = CustomerHandler.instance.customerDetailsForTotal[customerID].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[customerID].NumberOfItemOrdered;
                        Global.orderedItemsList = CustomerHandler.instance.customerDetails[customerID].ItemName;

                        // The item object is kept and reactivated, and its ProductManager state is
                        // cleared by Reset at the end of this block; only the bubble is destroyed.
                        item.gameObject.SetActive(true);
                        ResetCustomerOrderScale();
                        // Removes the matched bubble. Unity carries out the destruction after the
                        // current frame's update.
                        Destroy(customer.GetChild(i).transform.gameObject);
                        isItemSelected = false;

                        // selectedObject gets its stored scaleX and scaleY back just before it is
                        // destroyed. The stored values are then zeroed and doScale is set to true
                        // for the next selection.
                        if (selectedObject != null)
                        {
                            selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);
                            Destroy(selectedObject);
                            scaleX = 0.0f;
                            scaleY = 0.0f;
                            doScale = true;
                            selectedObject = null;
                        }
                        // matched drives the customer-scale reset after the loop. This method only
                        // ever sets it to true.
                        matched = true;
                        item.GetComponent<ProductManager>().Reset();
                    }
                }
                else if (item.GetComponent<ProductDetails>())
                {
                    // Items without a ProductManager are matched through their own
                    // ProductDetails.ID. Only bubble IDs 23, 24 and 25 are handled, and each case
                    // checks that the item has that same ID, so any other pairing is skipped with
                    // nothing changed.
                    switch (tempID)
                    {
                        case 23:
                            if (item.GetComponent<ProductDetails>().ID == 23)
                            {
                                // Same billing into both records as the prepared-item branch, but
                                // price and XP come from ProductDetails and no plate or oven is
                                // reset.
                                int customerID = customer.GetComponent<CustomerID>().ID;
                                price = item.GetComponent<ProductDetails>().price;
                                XP = item.GetComponent<ProductDetails>().XP;
                                CustomerHandler.instance.customerDetails[customerID].BillAmount += price;
                                CustomerHandler.instance.customerDetailsForTotal[customerID].BillAmount += price;
                                CustomerHandler.instance.customerDetails[customerID].XP += XP;
                                CustomerHandler.instance.customerDetailsForTotal[customerID].XP += XP;
                                // Analytics Data
                                Global.totalNoOfDrinksServed++;
                                Global.TotalNoOfPeachIcedTeaServed++;
                                // 7-second window with the same pattern as the other rolling
                                // counters.
                                if (Global.noOfLemonIcedTeaServedIn7Seconds == 0)
                                {
                                    Invoke("ChecknoOfLemonIcedTeaServedIn7Seconds", 7.0f);
                                }
                                Global.noOfLemonIcedTeaServedIn7Seconds++;

                                SoundManager.instance.PlaySFX(SoundState.SFX_SIDE_BEVERAGE_SELECT);
                                //Remove item ID from list when served
                                int itemsLeft = CustomerHandler.instance.customerDetails[customerID].NumberOfItemOrdered;
                                if(itemsLeft > 0)
                                {
                                    for (int j = 0; j < itemsLeft; j++)
                                    {
                                        if (CustomerHandler.instance.customerDetails[customerID].ItemID[j] == 23)
                                        {
                                            CustomerHandler.instance.customerDetails[customerID].ItemID.RemoveAt(j);
                                            break;
                                        }
                                    }
                                    itemsLeft -= 1;
                                    if (itemsLeft != 0)
                                    {
                                        CustomerHandler.instance.customerDetails[customerID].WaitingTime += increaseWaitingTime[itemsLeft];
                                        customer.GetComponent<MoveCustomer>().increaseBy = increaseWaitingTime[itemsLeft] * customer.GetComponent<MoveCustomer>().decreamentAmount;
                                        if (CustomerHandler.instance.customerDetails[customerID].WaitingTime > CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime)
                                        {
                                            CustomerHandler.instance.customerDetails[customerID].WaitingTime = CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime;
                                        }
                                    }
                                    CustomerHandler.instance.customerDetails[customerID].NumberOfItemOrdered = itemsLeft;
                                }
                                if (itemsLeft == 0)
                                {
                                    // Same fully-served steps as the prepared-item branch, except
                                    // that no serving-coins total is added and no tutorial step
                                    // runs.
                                    Global.totalNoOfCustomersServed++;
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serveACustomers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve700Customers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve1500Customers);
                                    // Give tip if served within half the waiting time
                                    if ((CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime / 2) < CustomerHandler.instance.customerDetails[customerID].WaitingTime)
                                    {
                                        int tempTip = 4;
                                        tipMoney = tempTip;
                                    }

                                    CustomerHandler.instance.customerDetails[customerID].IsServed = true;
                                    CustomerHandler.instance.customerDetailsForTotal[customerID].IsServed = true;
                                    CustomerHandler.instance.customerDetails[customerID].TipAmount = tipMoney;
                                    CustomerHandler.instance.customerDetailsForTotal[customerID].TipAmount = tipMoney;
                                    // Analytics Data
                                    Global.tipEarnedInCurrentLevel += tipMoney;
                                    Global.noOfCustomersServedInCurrentLevel++;
                                    Global.totalTipsEarned += tipMoney;

                                    if (tipMoney > 0)
                                    {
                                        Global.noOfCustomerWhoPayedTipInALevel++;
                                    }
                                    Global.totalTipRecievedInALevel += tipMoney;
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn1000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn3000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn20000Coins);

                                    // Play voices   
                                    MoveCustomer tempCster = customer.GetComponent<MoveCustomer>();

                                    if (GameManager.instance.RandomBoolean() == true)
                                    {
                                        if (tempCster.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Normal") || tempCster.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("NoExpression"))
                                        {
                                            SoundManager.instance.PlayCustomerVoice(tempCster.customerVoices[4]);
                                        }
                                        else
                                        {
                                            SoundManager.instance.PlayCustomerVoice(tempCster.customerVoices[5]);
                                        }
                                    }
                                wrongDelivery = false;
                                    
                                    // Same special-item-or-leave choice as the prepared-item
                                    // branch.
                                    if (tempCster.customerOrderedSpecialItem != null)
                                    {
                                        SpecialItemDetail tempSpecialItem = tempCster.customerOrderedSpecialItem[0];
                                        if (!(tempSpecialItem.IsTimeOver && tempSpecialItem.IsServed))
                                        {
                                            if (tempSpecialItem.IsOrdered == false)
                                            {
                                                switch (tempSpecialItem.ItemId)
                                                {
                                                    case 10:
                                                        tempCster.InstantiateBruschetta();
                                                        break;
                                                    case 11:
                                                        tempCster.InstantiateCheeseCake();
                                                        break;
                                                    case 25:
                                                        tempCster.InstantiateChocolateTruffle();
                                                        break;
                                                }
                                            }
                                        }
                                        // Analytics Data
                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses++;
                                        }
                                    }
                                    else
                                    {
                                        int gointIndex = Random.Range(0, 2);
                                        tempCster.isGoing = true;
                                        if (Global.noOfCustomerServedIn3Seconds == 0)
                                        {
                                            Invoke("CheckNoOfCustomerServedIn3Secs", 3.0f);
                                        }
                                        Global.noOfCustomerServedIn3Seconds++;
                                        // Analytics Data
                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses++;
                                        }
                                        for (int z = 0; z < GameManager.instance.customerSpriteHandler[tempCster.customerNumber].sprites.Length; z++)
                                        {
                                            GameManager.instance.customerSpriteHandler[tempCster.customerNumber].sprites[z].sortingLayerName = Global.defaultCharacterLayer[tempCster.customerNumber];
                                        }
                                        tempCster.target = tempCster.customerGoingTarget[gointIndex];
                                    }

                                    //For Analytics
                                    CheckAllCoinsCollected();
                                    Global.delayInDelivery = CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime - CustomerHandler.instance.customerDetails[customerID].WaitingTime;
                                    Global.tipAmount = tipMoney;
                                }
                                
                                //Analytics
                                Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[customerID].NumberOfItemOrdered;
                                Global.totalItemsServed = CustomerHandler.instance.customerDetailsForTotal[customerID].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[customerID].NumberOfItemOrdered;
                                Global.orderedItemsList = CustomerHandler.instance.customerDetails[customerID].ItemName;
                                // itemServed is set here for every drink serve, after the shared
                                // analytics fields.
                                Global.itemServed = "lemon_iced_tea";
                                item.gameObject.SetActive(true);
                                ResetCustomerOrderScale();
                                Destroy(customer.GetChild(i).transform.gameObject);
                                isItemSelected = false;

                                // itemSelected carries a BeverageDispenser. Its grandparent's
                                // BeverageManager is told which dispenser ID was delivered, then
                                // the object and its sprite are shown again. The order matters,
                                // because the ID is read from itemSelected before the field is
                                // cleared.
                                if (itemSelected != null)
                                {
                                    itemSelected.transform.parent.parent.GetComponent<BeverageManager>().ResetAfterRightDelivery(itemSelected.GetComponent<BeverageDispenser>().ID);
                                    itemSelected.SetActive(true);
                                    itemSelected.GetComponent<SpriteRenderer>().enabled = true;
                                    itemSelected = null;
                                }

                                if (selectedObject != null)
                                {
                                    selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);
                                    Destroy(selectedObject);
                                    scaleX = 0.0f;
                                    scaleY = 0.0f;
                                    doScale = true;
                                    selectedObject = null;
                                }
                                // Setting i here makes the next decrement fail the loop test, so
                                // no other bubble is checked against this drink.
                                matched = true;
                                // One drink fills one bubble: end the bubble loop here.
                                i = CustomerHandler.customerDefaultChildCount;
                                // Sets the FTUE flag once; no event is sent from here.
                                if (!Global.IsFTUECustomer02CoffeeDragSuccessEventRegistered)
                                {
                                    Global.IsFTUECustomer02CoffeeDragSuccessEventRegistered = true;
                                }
                            }
                            break;
                        case 24:
                            // Same flow as case 23, with ID 24, the 8-second counter and a
                            // different delivery sound.
                            if (item.GetComponent<ProductDetails>().ID == 24)
                            {
                                int customerID = customer.GetComponent<CustomerID>().ID;
                                price = item.GetComponent<ProductDetails>().price;
                                XP = item.GetComponent<ProductDetails>().XP;
                                CustomerHandler.instance.customerDetails[customerID].BillAmount += price;
                                CustomerHandler.instance.customerDetailsForTotal[customerID].BillAmount += price;
                                CustomerHandler.instance.customerDetails[customerID].XP += XP;
                                CustomerHandler.instance.customerDetailsForTotal[customerID].XP += XP;
                                // Analytics Data
                                Global.totalNoOfChickenWingsServed++;
                                if (Global.noOfChickenWingsServedIn8Seconds == 0)
                                {
                                    Invoke("ChecknoOfChickenWingsServedIn8Seconds", 8.0f);
                                }
                                Global.noOfChickenWingsServedIn8Seconds++;

                                SoundManager.instance.PlaySFX(SoundState.SFX_MAIN_BEVERAGE_DELIVERY);
                                //Remove item ID from list when served
                                int itemsLeft = CustomerHandler.instance.customerDetails[customerID].NumberOfItemOrdered;
                                if (itemsLeft > 0)
                                {
                                    for (int j = 0; j < itemsLeft; j++)
                                    {
                                        if (CustomerHandler.instance.customerDetails[customerID].ItemID[j] == 24)
                                        {
                                            CustomerHandler.instance.customerDetails[customerID].ItemID.RemoveAt(j);
                                            break;
                                        }
                                    }
                                    itemsLeft -= 1;
                                    if (itemsLeft != 0)
                                    {
                                        CustomerHandler.instance.customerDetails[customerID].WaitingTime += increaseWaitingTime[itemsLeft];
                                        customer.GetComponent<MoveCustomer>().increaseBy = increaseWaitingTime[itemsLeft] * customer.GetComponent<MoveCustomer>().decreamentAmount;
                                        if (CustomerHandler.instance.customerDetails[customerID].WaitingTime > CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime)
                                        {
                                            CustomerHandler.instance.customerDetails[customerID].WaitingTime = CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime;
                                        }
                                    }
                                    CustomerHandler.instance.customerDetails[customerID].NumberOfItemOrdered = itemsLeft;
                                }
                                if (itemsLeft == 0)
                                {
                                    // The fully-served block repeats the drink branch step for
                                    // step.
                                    Global.totalNoOfCustomersServed++;
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serveACustomers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve700Customers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve1500Customers);
                                    // Give tip if served within half the waiting time
                                    if ((CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime / 2) < CustomerHandler.instance.customerDetails[customerID].WaitingTime)
                                    {
                                        int tempTip = 4;
                                        tipMoney = tempTip;
                                    }

                                    CustomerHandler.instance.customerDetails[customerID].IsServed = true;
                                    CustomerHandler.instance.customerDetailsForTotal[customerID].IsServed = true;
                                    CustomerHandler.instance.customerDetails[customerID].TipAmount = tipMoney;
                                    CustomerHandler.instance.customerDetailsForTotal[customerID].TipAmount = tipMoney;
                                    // Analytics Data
                                    Global.tipEarnedInCurrentLevel += tipMoney;
                                    Global.noOfCustomersServedInCurrentLevel++;
                                    Global.totalTipsEarned += tipMoney;

                                    if (tipMoney > 0)
                                    {
                                        Global.noOfCustomerWhoPayedTipInALevel++;
                                    }
                                    Global.totalTipRecievedInALevel += tipMoney;
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn1000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn3000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn20000Coins);

                                    // Play voices   
                                    MoveCustomer tempCster = customer.GetComponent<MoveCustomer>();

                                    if (GameManager.instance.RandomBoolean() == true)
                                    {
                                        if (tempCster.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Normal") || tempCster.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("NoExpression"))
                                        {
                                            SoundManager.instance.PlayCustomerVoice(tempCster.customerVoices[4]);
                                        }
                                        else
                                        {
                                            SoundManager.instance.PlayCustomerVoice(tempCster.customerVoices[5]);
                                        }
                                    }
                                    wrongDelivery = false;
                                    if (tempCster.customerOrderedSpecialItem != null)
                                    {
                                        SpecialItemDetail tempSpecialItem = tempCster.customerOrderedSpecialItem[0];
                                        if (!(tempSpecialItem.IsTimeOver && tempSpecialItem.IsServed))
                                        {
                                            if (tempSpecialItem.IsOrdered == false)
                                            {
                                                switch (tempSpecialItem.ItemId)
                                                {
                                                    case 10:
                                                        tempCster.InstantiateBruschetta();
                                                        break;
                                                    case 11:
                                                        tempCster.InstantiateCheeseCake();
                                                        break;
                                                    case 25:
                                                        tempCster.InstantiateChocolateTruffle();
                                                        break;
                                                }
                                            }
                                        }
                                        // Analytics Data
                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses++;
                                        }
                                    }
                                    else
                                    {
                                        int gointIndex = Random.Range(0, 2);
                                        tempCster.isGoing = true;
                                        if (Global.noOfCustomerServedIn3Seconds == 0)
                                        {
                                            Invoke("CheckNoOfCustomerServedIn3Secs", 3.0f);
                                        }
                                        Global.noOfCustomerServedIn3Seconds++;
                                        // Analytics Data
                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses++;
                                        }
                                        for (int z = 0; z < GameManager.instance.customerSpriteHandler[tempCster.customerNumber].sprites.Length; z++)
                                        {
                                            GameManager.instance.customerSpriteHandler[tempCster.customerNumber].sprites[z].sortingLayerName = Global.defaultCharacterLayer[tempCster.customerNumber];
                                        }
                                        tempCster.target = tempCster.customerGoingTarget[gointIndex];
                                    }

                                    //For Analytics
                                    CheckAllCoinsCollected();
                                    Global.delayInDelivery = CustomerHandler.instance.customerDetailsForTotal[customerID].WaitingTime - CustomerHandler.instance.customerDetails[customerID].WaitingTime;
                                    Global.tipAmount = tipMoney;
                                }
                                
                                //Analytics
                                Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[customerID].NumberOfItemOrdered;
                                Global.totalItemsServed = CustomerHandler.instance.customerDetailsForTotal[customerID].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[customerID].NumberOfItemOrdered;
                                Global.orderedItemsList = CustomerHandler.instance.customerDetails[customerID].ItemName;
                                // itemServed is recorded for this side as in the drink case, after
                                // the shared analytics fields.
                                Global.itemServed = "garlic_bread";
                                item.gameObject.SetActive(true);
                                ResetCustomerOrderScale();
                                Destroy(customer.GetChild(i).transform.gameObject);
                                isItemSelected = false;

                                // Unlike the drink case, itemSelected is hidden rather than shown,
                                // a PotatoWedgesManager on its grandparent is reset, and the
                                // sprite turned back on belongs to itemSelected's parent.
                                if (itemSelected != null)
                                {
                                    itemSelected.SetActive(false);
                                    itemSelected.transform.parent.transform.parent.GetComponent<PotatoWedgesManager>().ResetAfterRightDelivery();
                                    itemSelected.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
                                    itemSelected = null;
                                }

                                if (selectedObject != null)
                                {
                                    selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);
                                    Destroy(selectedObject);
                                    scaleX = 0.0f;
                                    scaleY = 0.0f;
                                    doScale = true;
                                    selectedObject = null;
                                }
                                // Ends the loop the same way as the drink case;
                                // ResetCustomerOrderScale then runs a second time for this serve.
                                matched = true;
                                // One side fills one bubble: end the bubble loop here.
                                i = CustomerHandler.customerDefaultChildCount;
                                ResetCustomerOrderScale();
                            }
                            break;
                        case 25:
                            // Bubble 25 is the special item and follows its own rules instead of
                            // the regular order list.
                            if(item.GetComponent<ProductDetails>().ID == 25)
                            {
                                MoveCustomer customerMovement = customer.GetComponent<MoveCustomer>();
                                // The item is billed only when the customer's first special-item
                                // entry exists, has been ordered and has not timed out. Otherwise
                                // nothing is billed or marked served, but the item and selection
                                // below are still reset and matched is still set.
                                if(customerMovement.customerOrderedSpecialItem != null && customerMovement.customerOrderedSpecialItem[0].IsOrdered && (!customerMovement.customerOrderedSpecialItem[0].IsTimeOver))
                                {
                                    // Served state is written in three places: the special entry
                                    // itself and IsServedSpecialItem in both records. The records
                                    // are indexed here by MoveCustomer.customerID, while billing
                                    // below uses the CustomerID component, so both must name the
                                    // same customer.
                                    customerMovement.customerOrderedSpecialItem[0].IsServed = true;
                                    CustomerHandler.instance.customerDetails[customerMovement.customerID].IsServedSpecialItem = true;
                                    CustomerHandler.instance.customerDetailsForTotal[customerMovement.customerID].IsServedSpecialItem = true;
                                    Global.totalNoOfChocolateTruffleServed++;
                                    Global.noOfChocolateTruffleServedInALevel++;
									// The mission check runs only when at least one truffle was
									// ordered in this level.
									if (Global.noOfChocolateTruffleOrderedInALevel > 0)
									{
										MissionSystemManager.instance.CheckMissionSet2(Mission2Ids.treatEveryInterestingCustomerWithATruffleInALevel);
									}

                                    // Price and XP are added to both records, as for regular
                                    // items.
                                    int customerID = customer.GetComponent<CustomerID>().ID;
                                    price = item.GetComponent<ProductDetails>().price;
                                    XP = item.GetComponent<ProductDetails>().XP;
                                    CustomerHandler.instance.customerDetails[customerID].BillAmount += price;
                                    CustomerHandler.instance.customerDetailsForTotal[customerID].BillAmount += price;
                                    CustomerHandler.instance.customerDetails[customerID].XP += XP;
                                    CustomerHandler.instance.customerDetailsForTotal[customerID].XP += XP;
                                    wrongDelivery = false;
                                    SoundManager.instance.PlaySFX(SoundState.SFX_SELECT_APPETIZER);
                                    // This path does not change NumberOfItemOrdered or ItemID, and
                                    // does not destroy the bubble itself. DestroySpecialItem on
                                    // MoveCustomer is called instead, and the loop is not ended
                                    // here.
                                    customerMovement.DestroySpecialItem();



                                    //Analytics Data
                                    Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[customerID].NumberOfItemOrdered;
                                    // With no change to the remaining count, totalItemsServed
                                    // reports regular items only.
                                    Global.totalItemsServed = CustomerHandler.instance.customerDetailsForTotal[customerID].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[customerID].NumberOfItemOrdered;
                                    Global.orderedItemsList = CustomerHandler.instance.customerDetails[customerID].ItemName;
                                    Global.itemServed = "chocolate_truffle";


                                }
                                // Runs for any item whose ID is 25, billed or not, so a rejected
                                // truffle is still handed back and deselected.
                                item.gameObject.SetActive(true);
                                ResetCustomerOrderScale();
                                isItemSelected = false;
                                // itemSelected's parent carries the SpecialItem2 that is reset;
                                // the object is hidden and its own sprite re-enabled.
                                if (itemSelected != null)
                                {
                                    itemSelected.SetActive(false);
                                    itemSelected.transform.parent.GetComponent<SpecialItem2>().ResetAfterRightDelivery();
                                    itemSelected.GetComponent<SpriteRenderer>().enabled = true;
                                    itemSelected = null;
                                }

                                // Same restore-then-destroy of selectedObject as in the other
                                // branches.
                                if (selectedObject != null)
                                {
                                    selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);
                                    Destroy(selectedObject);
                                    scaleX = 0.0f;
                                    scaleY = 0.0f;
                                    doScale = true;
                                    selectedObject = null;
                                }
                                matched = true;
                            }
                            break;

                    }
                }
            }
        }
        // Because matched is never cleared here, this block also runs when an earlier call left it
        // true.
        if (matched)
        {
            // Every entry in scaleCustomers is restored to its recorded X and Y scale with Z of 1,
            // not only the customer just served. customerScaledObj is cleared on each pass, and
            // when the array is empty it is left as it is.
            for (int j = 0; j < scaleCustomers.Length; j++)
            {
                scaleCustomers[j].customerobj.localScale = new Vector3(scaleCustomers[j].originalScaleX, scaleCustomers[j].originalScaleY, 1);
                customerScaledObj = null;
            }
            // The bubble scale is reset once more after the customers are restored.
            ResetCustomerOrderScale();
        }
    }
}
