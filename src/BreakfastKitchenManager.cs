/*
 * Matches a dragged kitchen item against a customer's pending order entries and, on a match, bills
 * the customer, updates the order and waiting-time records, advances many Global counters and
 * missions, and resets the drag selection. CheckProduct walks the customer's extra children from
 * the last one down. Items carrying ProductManager take one path, and items carrying
 * ProductDetails take a switch on the ordered ID. Every path writes to two parallel
 * CustomerHandler records: customerDetails holds the live remaining state and
 * customerDetailsForTotal the full order, and several reported values are the difference between
 * them. Timed challenges are counted by scheduling a delayed Invoke when a counter goes from zero
 * to one.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;
using UnityEngine.UI;

public partial class BreakfastKitchenManager : MonoBehaviour
{
    /// <summary>
    /// Consumes at most one matching order entry per call. The ProductManager path leaves the loop
    /// with break, and the ProductDetails cases force the loop index past its end. The method only
    /// ever sets matched to true and never clears it, so the closing rescale also runs when matched
    /// was already true before this call.
    /// </summary>
    void CheckProduct(Transform customer, Transform item)
    {
        // Children up to customerDefaultChildCount belong to the customer itself, and every child
        // beyond that count is an order entry. With no extra children the loop is skipped, and
        // only the closing matched check runs.
        if (customer.childCount > CustomerHandler.customerDefaultChildCount)
        {
            // Walks order entries from the last child down to the first one after the default
            // children. For example, with a default count of 3 and 5 children, k takes 4 and then
            // 3.
            for (int k = customer.childCount - 1; k > CustomerHandler.customerDefaultChildCount - 1; k--)
            {
                // Each order entry must carry a ProductDetails component, because its ID is what
                // the customer asked for and what the dragged item is compared with.
                int itemID = customer.GetChild(k).GetComponent<ProductDetails>().ID;
                // price, Xp and tip restart at zero for every order entry, so a finished customer
                // who does not qualify for a tip records a tip of 0.
                int price = 0;
                int Xp = 0;
                int tip = 0;

                // ProductManager is tested first, so an item that carries both components only
                // ever takes this path and never reaches the ProductDetails switch.
                if (item.GetComponent<ProductManager>())
                {
                    // On a mismatch nothing is changed, and the loop moves on to the next lower
                    // order entry.
                    if (item.GetComponent<ProductManager>().productID == itemID)
                    {
                        // For the IDs listed here, the item's parent must carry PlateDetails, and
                        // that plate is reset. Other matching IDs skip this step, so their parent
                        // needs no PlateDetails.
                        switch (itemID)
                        {
                            case 245:
                            case 246:
                            case 247:
                            case 250:
                            case 251:
                            case 252:
                            case 253:
                            case 254:
                            case 255:
                            case 256:
                            case 257:
                            case 258:
                            case 259:
                            case 260:
                            case 261:
                            case 262:
                            case 263:
                            case 264:
                            case 265:
                            case 266:
                            case 267:
                            case 268:
                            case 269:
                            case 270:
                                item.parent.GetComponent<PlateDetails>().ResetPlate();
                                break;
                        }

                        // Two timed counters. Only the first increment schedules the check, and
                        // later serves only raise the count until the check runs. For example, a
                        // serve at t=0 schedules the check for t=4, and a second serve at t=1
                        // raises the count to 2.
                        switch (itemID)
                        {
                            case 250:
                            case 251:
                            case 252:
                            case 253:
                            case 254:
                            case 255:
                            case 256:
                            case 245:
                                if (Global.noOfBreakfast2EggsServeIn3Seconds == 0)
                                {
                                    // Invoke looks the method up by name on this component, so
                                    // renaming the check method silently stops it from running.
                                    Invoke("CheckNoOfBreakfastServe2EggIn3Seconds", 4);
                                }
                                Global.noOfBreakfast2EggsServeIn3Seconds++;
                                break;
                            case 264:
                            case 265:
                            case 266:
                            case 267:
                            case 268:
                            case 269:
                            case 270:
                                // Same pattern as above, for the sausage counter, with a 6-second
                                // delay.
                                if (Global.noOfBreakfast4SausageServeIn6Seconds == 0)
                                {
                                    Invoke("CheckNoOfBreakfastServe4SausageIn6Seconds", 6);
                                }
                                Global.noOfBreakfast4SausageServeIn6Seconds++;
                                break;
                        }


                        // The index into both detail lists comes from the CustomerID component on
                        // the customer, not from MoveCustomer.
                        int customerNumber = customer.GetComponent<CustomerID>().ID;
                        price = item.GetComponent<ProductManager>().productPrice;
                        Xp = item.GetComponent<ProductManager>().XP;

                        // Price and XP go to both records so that the live bill and the total bill
                        // grow together.
                        CustomerHandler.instance.customerDetails[customerNumber].BillAmount += price;
                        CustomerHandler.instance.customerDetails[customerNumber].XP += Xp;
                        CustomerHandler.instance.customerDetailsForTotal[customerNumber].BillAmount += price;
                        CustomerHandler.instance.customerDetailsForTotal[customerNumber].XP += Xp;
                        // The delivery sound plays on every match, including partial orders.
                        SoundManager.instance.PlaySFX(SoundState.SFX_FOOD_DELIVERY);

                        // This is the live count of items still owed to the customer, and the
                        // steps below decrement it.
                        int numberOfItemOrdered = CustomerHandler.instance.customerDetails[customerNumber].NumberOfItemOrdered;
                        if (numberOfItemOrdered > 0)
                        {
                            // Removes only the first entry with this ID among the first
                            // NumberOfItemOrdered entries. If the customer ordered the same ID
                            // twice, the second copy stays for the next serve.
                            for (int ii = 0; ii < numberOfItemOrdered; ii++)
                            {
                                if (CustomerHandler.instance.customerDetails[customerNumber].ItemID[ii] == itemID)
                                {
                                    CustomerHandler.instance.customerDetails[customerNumber].ItemID.RemoveAt(ii);
                                    break;
                                }
                            }

                            // The count drops by one even if no list entry matched the ID.
                            numberOfItemOrdered--;

                            // The extra patience is looked up by the remaining count. For example,
                            // with 3 items ordered and one served, 2 remain and
                            // increaseWaitingTime[2] is added. The array needs an entry for every
                            // remaining count that can occur, and index 0 is never read here.
                            if (numberOfItemOrdered != 0)
                            {
                                CustomerHandler.instance.customerDetails[customerNumber].WaitingTime += increaseWaitingTime[numberOfItemOrdered];
                                // MoveCustomer's increaseBy gets the same bonus scaled by its
                                // decreamentAmount, so the customer's own timer can be raised in
                                // step with the record.
                                customer.GetComponent<MoveCustomer>().increaseBy = (increaseWaitingTime[numberOfItemOrdered] * customer.GetComponent<MoveCustomer>().decreamentAmount);
                                // Clamps the remaining waiting time to the full waiting time. For
                                // example, with a total of 60 and 55 remaining, adding 10 gives
                                // 65, which is cut back to 60.
                                if(CustomerHandler.instance.customerDetails[customerNumber].WaitingTime > CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime)
                                {
                                    CustomerHandler.instance.customerDetails[customerNumber].WaitingTime = CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime;
                                }
                            }
                            // The decremented count is written back only when it started above
                            // zero.
                            CustomerHandler.instance.customerDetails[customerNumber].NumberOfItemOrdered = numberOfItemOrdered;
                        }
                        // This block also runs when the count was already 0 on entry, because the
                        // decrement only happens inside the positive branch above.
                        if (numberOfItemOrdered == 0)
                        {
                            // The finished-customer counters in this path include
                            // NoOfCustomersServedInTexMex.
                            Global.totalNoOfCustomersServed += 1;
                            Global.NoOfCustomersServedInTexMex += 1;
                            // A tip is given only when more than half of the full waiting time is
                            // still left, and the comparison is strict. For example, with a total
                            // of 40, a remaining 25 gives a tip (20 < 25), but a remaining 20 does
                            // not.
                            if ((CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime / 2) < CustomerHandler.instance.customerDetails[customerNumber].WaitingTime)
                            {
                                // The tip is a fixed 4 for every qualifying customer.
                                int _tip = 4;
                                tip = _tip;
                                Global.noOfCustomersGaveTipInALevel += 1;
                                // Compares the number of tipping customers with the size of the
                                // customerDetails list, and sets the every-customer flag once that
                                // size is reached.
                                if (Global.noOfCustomersGaveTipInALevel >= CustomerHandler.instance.customerDetails.Count)
                                {
                                    Global.isCollectTipFromEveryCustomer = true;
                                    MissionSystemManager.instance.CheckMissionSet3(Mission3Ids.collectTipFromEveryCustomer);
                                }
                                // Coin-collection window: the first tipping customer schedules the
                                // check 5 seconds later, and later tippers only increment the
                                // count.
                                if (Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds == 0)
                                {
                                    Invoke("CheckNoOfBreakfastCoinsCollectFrom5CustomerIn5Seconds", 5);
                                }
                                Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds++;
                            }

                            // Served flags and the tip are written to both records, so either list
                            // reports the same outcome.
                            CustomerHandler.instance.customerDetails[customerNumber].IsServed = true;
                            CustomerHandler.instance.customerDetailsForTotal[customerNumber].IsServed = true;
                            CustomerHandler.instance.customerDetails[customerNumber].TipAmount = tip;
                            CustomerHandler.instance.customerDetailsForTotal[customerNumber].TipAmount = tip;
                            // The tip feeds level and lifetime totals. A tip of 0 adds nothing but
                            // still counts the customer as served in this level.
                            Global.tipEarnedInCurrentLevel += tip;
                            Global.noOfCustomersServedInCurrentLevel += 1;
                            Global.totalTipsEarned += tip;
                            if (tip > 0)
                            {
                                // Counted only for a real tip. The line below adds the tip either
                                // way, which has no effect when it is 0.
                                Global.noOfCustomerWhoPayedTipInALevel += 1;
                            }
                            Global.totalTipRecievedInALevel += tip;
                            // Adds only the price of this final delivered item, not the customer's
                            // whole bill.
                            Global.totalNoOfCoinsEarnedFromServingPasta += price;
                            MoveCustomer customerTemp = customer.GetComponent<MoveCustomer>();

                            // Half of the time a voice line plays: entry 4 if the base animator
                            // layer is in "Normal" or "NoExpression", otherwise entry 5.
                            // customerVoices therefore needs at least six entries.
                            if(GameManager.instance.RandomBoolean())
                            {
                                if (customerTemp.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Normal") || customerTemp.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("NoExpression"))
                                {
                                    SoundManager.instance.PlayCustomerVoice(customerTemp.customerVoices[4]);
                                }
                                else
                                {
                                    SoundManager.instance.PlayCustomerVoice(customerTemp.customerVoices[5]);
                                }
                            }

                            // A completed order clears wrongDelivery.
                            wrongDelivery = false;

                            // A customer with a special-item list is not sent away here, and only
                            // the first entry of that list is looked at.
                            if (customerTemp.customerOrderedSpecialItem != null)
                            {
                                // If the special item already timed out and was served, nothing
                                // further happens for it.
                                SpecialItemDetail temp = customerTemp.customerOrderedSpecialItem[0];
                                if (temp.IsTimeOver && temp.IsServed)
                                {
                                   
                                }
                                else if (!temp.IsOrdered)
                                {
                                    // Only an item not yet ordered is offered, and only ID 271
                                    // spawns anything, through InstantiateDanishPastry. Any other
                                    // ID does nothing.
                                    switch (temp.ItemId)
                                    {
                                        case 271:
                                            customerTemp.InstantiateDanishPastry();
                                            break;
                                        default:
                                            break;
                                    }
                                }


                                // Glasses and women counters are updated in both the staying and
                                // the leaving branch, so every finished customer is counted once.
                                if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                {
                                    Global.noOfCustomerServedWearingGlasses += 1;
                                }

                                if (customer.GetComponent<CustomerCharacterstics>().isWoman)
                                {
                                    Global.noOfWomenServedInALevelBreakFast += 1;
                                    // The women mission is re-checked after each woman served.
                                    MissionSystemManager.instance.CheckMissionSet8(Mission8Ids.Serve4WomenInARow);
                                }
                            }
                            else
                            {
                                // The integer Random.Range excludes its upper bound, so
                                // indexNumber is 0 or 1. customerGoingTarget must therefore hold
                                // at least two targets.
                                int indexNumber = Random.Range(0, 2);
                                // Marks the customer as leaving. Its target is set at the end of
                                // this branch.
                                customerTemp.isGoing = true;

                                // Quick-serve window for leaving customers: the first one
                                // schedules the check 2 seconds later.
                                if (Global.noOfBreakfastCustomerServeIn1Seconds == 0)
                                {
                                    Invoke("CheckNoOfBreakfastCustomerServeIn1Seconds", 2);
                                }
                                Global.noOfBreakfastCustomerServeIn1Seconds++;
                                if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                {
                                    Global.noOfCustomerServedWearingGlasses += 1;
                                }

                                if (customer.GetComponent<CustomerCharacterstics>().isWoman)
                                {
                                    Global.noOfWomenServedInALevelBreakFast += 1;
                                    MissionSystemManager.instance.CheckMissionSet8(Mission8Ids.Serve4WomenInARow);
                                }
                                // Restores every sprite of this customer to its default sorting
                                // layer. customerSpriteHandler and defaultCharacterLayer are
                                // indexed by the same customerNumber and must stay aligned.
                                for (int sprNum = 0; sprNum < GameManager.instance.customerSpriteHandler[customerTemp.customerNumber].sprites.Length; sprNum++)
                                {
                                    GameManager.instance.customerSpriteHandler[customerTemp.customerNumber].sprites[sprNum].sortingLayerName = Global.defaultCharacterLayer[customerTemp.customerNumber];
                                }
                                // The exit point chosen above becomes the customer's movement
                                // target.
                                customerTemp.target = customerTemp.customerGoingTarget[indexNumber];
                            }

                            // Runs after all served bookkeeping so that it sees this customer as
                            // served.
                            CheckAllCoinsCollected();

                            // The delay is the part of the full waiting time already used up. For
                            // example, a total of 60 with 45 remaining gives 15.
                            Global.delayInDelivery = (CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime - (CustomerHandler.instance.customerDetails[customerNumber].WaitingTime));
                            // Global.tipAmount takes this customer's tip, which is 0 or 4.
                            Global.tipAmount = tip;
                        }
                        // These run on every match, not only the last one. Items served is the
                        // full count minus the remaining count, so 3 ordered with 1 left gives 2.
                        // This method never changes the total record's count.
                        Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[customerNumber].NumberOfItemOrdered;
                        Global.totalItemsServed = (CustomerHandler.instance.customerDetailsForTotal[customerNumber].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[customerNumber].NumberOfItemOrdered);
                        // Reports the live record's ItemName for the current delivery.
                        Global.orderedItemsList = (CustomerHandler.instance.customerDetails[customerNumber].ItemName);


                        // The dragged item is reactivated and its children are only hidden, so the
                        // item and its children stay in the scene for reuse.
                        item.gameObject.SetActive(true);

                        // Resets the order display's scale right after a successful delivery.
                        ResetCustomerOrderScale();

                        for (int k1 = 0; k1 < (item.childCount); k1++)
                        {
                            item.GetChild(k1).gameObject.SetActive(false);

                        }
                        // Destroys the fulfilled order entry. Unity removes it at the end of the
                        // frame, so the child count stays the same for the rest of this call.
                        Destroy(customer.GetChild(k).transform.gameObject);
                        // The drag is over, so nothing is selected anymore.
                        isItemSelected = false;

                        // Restores the dragged copy's scale from scaleX and scaleY before
                        // destroying it. Then both values are zeroed and doScale is set so that
                        // the next selection scales afresh.
                        if (selectedObject != null)
                        {
                            selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);
                            Destroy(selectedObject);
                            scaleX = 0.0f;
                            scaleY = 0.0f;
                            doScale = true;
                            selectedObject = null;
                        }
                        // Marks a successful match, which triggers the customer rescale after the
                        // loop.
                        matched = true;

                        // Order ID 0 sends a one-time analytics event, guarded by a global flag so
                        // that it fires only once.
                        if(itemID == 0)
                        {
                            if (!Global.IsFTUECustomer01CookedPastaDragSuccessEventRegistered)
                            {
                                Global.IsFTUECustomer01CookedPastaDragSuccessEventRegistered = true;
                                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_served_to_customer);
                            }
                        }

                        // The ProductManager item is reset last, after its children were hidden
                        // above.
                        item.GetComponent<ProductManager>().Reset();
                        // This leaves the for loop, so only one order entry is fulfilled per call.
                        break;

                        
                    }
                }
                else if (item.GetComponent<ProductDetails>())
                {
                    // Switches on the ordered ID. Each case also checks that the dragged item has
                    // the same ID. An unlisted ID or a mismatched pair changes nothing, and the
                    // loop continues to lower entries.
                    switch (itemID)
                    {
                        case 248:
                            if (item.GetComponent<ProductDetails>().ID == 248)
                            {
                                // Juice path: billing and XP follow the same pattern as the
                                // ProductManager path, using price and XP from ProductDetails.
                                int customerNumber = customer.GetComponent<CustomerID>().ID;
                                price = item.GetComponent<ProductDetails>().price;
                                Xp = item.GetComponent<ProductDetails>().XP;

                                CustomerHandler.instance.customerDetails[customerNumber].BillAmount += price;
                                CustomerHandler.instance.customerDetailsForTotal[customerNumber].BillAmount += price;
                                CustomerHandler.instance.customerDetails[customerNumber].XP += Xp;
                                CustomerHandler.instance.customerDetailsForTotal[customerNumber].XP += Xp;
                                // Counts every juice delivered, whether or not it completes the
                                // order.
                                Global.totalNoOfDrinksServed += 1;
                                if (Global.noOfBreakfast2JuiceServeIn2Seconds == 0)
                                {
                                    // 2-second juice window: the first juice schedules the check,
                                    // and later juices only raise the count.
                                    Invoke("CheckNoOfBreakfastServe2JuiceIn2Seconds", 2);
                                }
                                Global.noOfBreakfast2JuiceServeIn2Seconds++;

                                // A separate beverage delivery sound is used instead of the food
                                // delivery sound.
                                SoundManager.instance.PlaySFX(SoundState.SFX_MAIN_BEVERAGE_DELIVERY);

                                // Same bookkeeping for remaining items, list removal, waiting-time
                                // bonus and clamp as in the ProductManager path.
                                int numberOfItemOrdered = CustomerHandler.instance.customerDetails[customerNumber].NumberOfItemOrdered;

                                if (numberOfItemOrdered > 0)
                                {
                                    for (int ii = 0; ii < numberOfItemOrdered; ii++)
                                    {
                                        if (CustomerHandler.instance.customerDetails[customerNumber].ItemID[ii] == itemID)
                                        {
                                            CustomerHandler.instance.customerDetails[customerNumber].ItemID.RemoveAt(ii);
                                            break;
                                        }
                                    }

                                    numberOfItemOrdered--;
                                    if (numberOfItemOrdered != 0)
                                    {
                                        CustomerHandler.instance.customerDetails[customerNumber].WaitingTime += increaseWaitingTime[numberOfItemOrdered];
                                        customer.GetComponent<MoveCustomer>().increaseBy = (increaseWaitingTime[numberOfItemOrdered] * customer.GetComponent<MoveCustomer>().decreamentAmount);
                                        if (CustomerHandler.instance.customerDetails[customerNumber].WaitingTime > CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime)
                                        {
                                            CustomerHandler.instance.customerDetails[customerNumber].WaitingTime = CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime;
                                        }
                                    }
                                    

                                    CustomerHandler.instance.customerDetails[customerNumber].NumberOfItemOrdered = numberOfItemOrdered;
                                }
                                // As before, this block also runs when the count was already 0 on
                                // entry.
                                if (numberOfItemOrdered == 0)
                                {
                                    Global.totalNoOfCustomersServed += 1;
                                    // The juice path increments NoOfCustomersServedInTexMex, while
                                    // the pancake path increments NoOfCustomersServedInBreakfast.
                                    Global.NoOfCustomersServedInTexMex += 1;
                                    // Customer-count achievements are checked here for each
                                    // finished customer. The ProductManager path makes no such
                                    // calls.
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serveACustomers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve700Customers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve1500Customers);

                                    // Same tip rule: more than half of the full waiting time must
                                    // remain for the fixed tip of 4.
                                    if ((CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime / 2) < CustomerHandler.instance.customerDetails[customerNumber].WaitingTime)
                                    {
                                        int _tip = 4;
                                        tip = _tip;
                                        Global.noOfCustomersGaveTipInALevel += 1;
                                        if (Global.noOfCustomersGaveTipInALevel >= CustomerHandler.instance.customerDetails.Count)
                                        {
                                            Global.isCollectTipFromEveryCustomer = true;
                                            MissionSystemManager.instance.CheckMissionSet3(Mission3Ids.collectTipFromEveryCustomer);
                                        }

                                        if (Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds == 0)
                                        {
                                            Invoke("CheckNoOfBreakfastCoinsCollectFrom5CustomerIn5Seconds", 5);
                                        }
                                        Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds++;
                                    }

                                    // Served flags and the tip are written to both records.
                                    CustomerHandler.instance.customerDetails[customerNumber].IsServed = true;
                                    CustomerHandler.instance.customerDetailsForTotal[customerNumber].IsServed = true;
                                    CustomerHandler.instance.customerDetails[customerNumber].TipAmount = tip;
                                    CustomerHandler.instance.customerDetailsForTotal[customerNumber].TipAmount = tip;
                                    Global.tipEarnedInCurrentLevel += tip;
                                    Global.noOfCustomersServedInCurrentLevel += 1;
                                    Global.totalTipsEarned += tip;
                                    if (tip > 0)
                                    {
                                        Global.noOfCustomerWhoPayedTipInALevel += 1;
                                    }
                                    Global.totalTipRecievedInALevel += tip;
                                    // Tip and coin achievements are checked after the level and
                                    // lifetime totals were raised.
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn1000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn3000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn20000Coins);
                                    // The voice, special-item and leaving logic below repeats the
                                    // ProductManager path step for step.
                                    MoveCustomer customerTemp = customer.GetComponent<MoveCustomer>();

                                    if(GameManager.instance.RandomBoolean())
                                    {
                                        if (customerTemp.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Normal") || customerTemp.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("NoExpression"))
                                        {
                                            SoundManager.instance.PlayCustomerVoice(customerTemp.customerVoices[4]);
                                        }
                                        else
                                        {
                                            SoundManager.instance.PlayCustomerVoice(customerTemp.customerVoices[5]);
                                        }
                                    }

                                    wrongDelivery = false;

                                    if (customerTemp.customerOrderedSpecialItem != null)
                                    {
                                        SpecialItemDetail temp = customerTemp.customerOrderedSpecialItem[0];
                                        if (temp.IsTimeOver && temp.IsServed)
                                        {
                                            
                                        }
                                        else if (!temp.IsOrdered)
                                        {
                                            switch (temp.ItemId)
                                            {
                                                case 271:
                                                    customerTemp.InstantiateDanishPastry();
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }

                                        // Glasses and women counters, as in the other paths.
                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses += 1;
                                        }

                                        if (customer.GetComponent<CustomerCharacterstics>().isWoman)
                                        {
                                            Global.noOfWomenServedInALevelBreakFast += 1;
                                            MissionSystemManager.instance.CheckMissionSet8(Mission8Ids.Serve4WomenInARow);
                                        }
                                    }
                                    else
                                    {
                                        // Picks exit target 0 or 1 and sends the customer away.
                                        int indexNumber = Random.Range(0, 2);
                                        customerTemp.isGoing = true;

                                        if (Global.noOfBreakfastCustomerServeIn1Seconds == 0)
                                        {
                                            Invoke("CheckNoOfBreakfastCustomerServeIn1Seconds", 2);
                                        }
                                        Global.noOfBreakfastCustomerServeIn1Seconds++;
                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses += 1;
                                        }

                                        if (customer.GetComponent<CustomerCharacterstics>().isWoman)
                                        {
                                            Global.noOfWomenServedInALevelBreakFast += 1;
                                            MissionSystemManager.instance.CheckMissionSet8(Mission8Ids.Serve4WomenInARow);
                                        }
                                        for (int sprNum = 0; sprNum < GameManager.instance.customerSpriteHandler[customerTemp.customerNumber].sprites.Length; sprNum++)
                                        {
                                            GameManager.instance.customerSpriteHandler[customerTemp.customerNumber].sprites[sprNum].sortingLayerName = Global.defaultCharacterLayer[customerTemp.customerNumber];
                                        }
                                        customerTemp.target = customerTemp.customerGoingTarget[indexNumber];
                                    }

                                    // Called only for a finished customer, after it is marked
                                    // served.
                                    CheckAllCoinsCollected();

                                    
                                    // Delay is the full waiting time minus the remaining time, as
                                    // in the ProductManager path.
                                    Global.delayInDelivery = (CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime - (CustomerHandler.instance.customerDetails[customerNumber].WaitingTime));
                                    Global.tipAmount = tip;
                                }
                                // Order progress is reported on every juice match, not only the
                                // final one.
                                Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[customerNumber].NumberOfItemOrdered;
                                Global.totalItemsServed = (CustomerHandler.instance.customerDetailsForTotal[customerNumber].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[customerNumber].NumberOfItemOrdered);
                                Global.orderedItemsList = CustomerHandler.instance.customerDetails[customerNumber].ItemName;
                                // The juice path names the served item. The ProductManager path
                                // leaves itemServed unchanged.
                                Global.itemServed = "orange_juice";

                                item.gameObject.SetActive(true);
                                ResetCustomerOrderScale();

                                // Unlike the ProductManager path, the item's children are
                                // destroyed here rather than hidden.
                                for (int k1 = 0; k1 < (item.childCount); k1++)
                                {
                                    Destroy(item.GetChild(k1).gameObject);
                                }

                                // Removes the fulfilled order entry at k. Unity completes the
                                // destruction at the end of the frame.
                                Destroy(customer.GetChild(k).transform.gameObject);

                                isItemSelected = false;

                                if (itemSelected != null)
                                {
                                    // The selected juice belongs to a dispenser whose grandparent
                                    // carries BeverageManager. That manager is reset with the
                                    // dispenser's own ID, and then the dispenser is shown again.
                                    itemSelected.transform.parent.parent.GetComponent<BeverageManager>().ResetAfterRightDelivery(itemSelected.GetComponent<BeverageDispenser>().ID);
                                    itemSelected.SetActive(true);
                                    itemSelected.GetComponent<SpriteRenderer>().enabled = true;
                                    itemSelected = null;
                                }

                                // Restores and destroys the dragged copy, then clears the scale
                                // state, exactly as in the ProductManager path.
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
                                // The break below only leaves the switch. Setting k here makes the
                                // loop's k-- drop it to customerDefaultChildCount - 2, which fails
                                // the loop condition and ends the walk after one match.
                                k = CustomerHandler.customerDefaultChildCount - 1;

                            }
                            break;
                        case 249:
                            // Pancake path: the dragged item must also carry ID 249.
                            if (item.GetComponent<ProductDetails>().ID == 249)
                            {
                                int customerNumber = customer.GetComponent<CustomerID>().ID;
                                price = item.GetComponent<ProductDetails>().price;
                                Xp = item.GetComponent<ProductDetails>().XP;

                                CustomerHandler.instance.customerDetails[customerNumber].BillAmount += price;
                                CustomerHandler.instance.customerDetailsForTotal[customerNumber].BillAmount += price;
                                CustomerHandler.instance.customerDetails[customerNumber].XP += Xp;
                                CustomerHandler.instance.customerDetailsForTotal[customerNumber].XP += Xp;
                                // 7-second pancake window, plus a running pancake count.
                                if (Global.noOfBreakfast2PancakeServeIn7Seconds == 0)
                                {
                                    Invoke("CheckNoOfBreakfastServe2PancakeIn7Seconds", 7);
                                }
                                Global.noOfBreakfast2PancakeServeIn7Seconds++;
                                Global.NoOfBreakfastPanCakeServed++;

                                // The pancake path uses the appetizer selection sound for
                                // delivery.
                                SoundManager.instance.PlaySFX(SoundState.SFX_SELECT_APPETIZER);

                                int numberOfItemOrdered = CustomerHandler.instance.customerDetails[customerNumber].NumberOfItemOrdered;

                                // Same remaining-item, removal, waiting-time bonus and clamp steps
                                // as the other paths.
                                if (numberOfItemOrdered > 0)
                                {
                                    for (int ii = 0; ii < numberOfItemOrdered; ii++)
                                    {
                                        if (CustomerHandler.instance.customerDetails[customerNumber].ItemID[ii] == itemID)
                                        {
                                            CustomerHandler.instance.customerDetails[customerNumber].ItemID.RemoveAt(ii);
                                            break;
                                        }
                                    }

                                    numberOfItemOrdered--;
                                    if (numberOfItemOrdered != 0)
                                    {
                                        CustomerHandler.instance.customerDetails[customerNumber].WaitingTime += increaseWaitingTime[numberOfItemOrdered];
                                        customer.GetComponent<MoveCustomer>().increaseBy = (increaseWaitingTime[numberOfItemOrdered] * customer.GetComponent<MoveCustomer>().decreamentAmount);
                                        if (CustomerHandler.instance.customerDetails[customerNumber].WaitingTime > CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime)
                                        {
                                            CustomerHandler.instance.customerDetails[customerNumber].WaitingTime = CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime;
                                        }
                                    }
                                    CustomerHandler.instance.customerDetails[customerNumber].NumberOfItemOrdered = numberOfItemOrdered;
                                }
                                if (numberOfItemOrdered == 0)
                                {
                                    Global.totalNoOfCustomersServed += 1;
                                    // Finished pancake customers raise
                                    // NoOfCustomersServedInBreakfast instead of the TexMex
                                    // counter.
                                    Global.NoOfCustomersServedInBreakfast += 1;
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serveACustomers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve700Customers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve1500Customers);

                                    // Same strict half-of-waiting-time rule for the tip of 4.
                                    if ((CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime / 2) < CustomerHandler.instance.customerDetails[customerNumber].WaitingTime)
                                    {
                                        int _tip = 4;
                                        tip = _tip;
                                        Global.noOfCustomersGaveTipInALevel += 1;
                                        // In this branch reaching the tip count sets the flag and
                                        // checks the mission.
                                        if (Global.noOfCustomersGaveTipInALevel >= CustomerHandler.instance.customerDetails.Count)
                                        {
                                            Global.isCollectTipFromEveryCustomer = true;
                                            MissionSystemManager.instance.CheckMissionSet3(Mission3Ids.collectTipFromEveryCustomer);
                                        }

                                        if (Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds == 0)
                                        {
                                            Invoke("CheckNoOfBreakfastCoinsCollectFrom5CustomerIn5Seconds", 5);
                                        }
                                        Global.noOfBreakfastCoinsCollectFrom5CustomerIn5Seconds++;
                                    }

                                    // Served flags and the tip are written to both records.
                                    CustomerHandler.instance.customerDetails[customerNumber].IsServed = true;
                                    CustomerHandler.instance.customerDetailsForTotal[customerNumber].IsServed = true;
                                    CustomerHandler.instance.customerDetails[customerNumber].TipAmount = tip;
                                    CustomerHandler.instance.customerDetailsForTotal[customerNumber].TipAmount = tip;
                                    Global.tipEarnedInCurrentLevel += tip;
                                    Global.noOfCustomersServedInCurrentLevel += 1;
                                    Global.totalTipsEarned += tip;
                                    if (tip > 0)
                                    {
                                        Global.noOfCustomerWhoPayedTipInALevel += 1;
                                    }
                                    Global.totalTipRecievedInALevel += tip;
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn1000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn3000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn20000Coins);
                                    MoveCustomer customerTemp = customer.GetComponent<MoveCustomer>();

                                    if(GameManager.instance.RandomBoolean())
                                    {
                                        if (customerTemp.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Normal") || customerTemp.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("NoExpression"))
                                        {
                                            SoundManager.instance.PlayCustomerVoice(customerTemp.customerVoices[4]);
                                        }
                                        else
                                        {
                                            SoundManager.instance.PlayCustomerVoice(customerTemp.customerVoices[5]);
                                        }
                                    }

                                    wrongDelivery = false;

                                    // Only the first special item is considered: it is offered if
                                    // not yet ordered, and otherwise the customer stays without
                                    // further action.
                                    if (customerTemp.customerOrderedSpecialItem != null)
                                    {
                                        SpecialItemDetail temp = customerTemp.customerOrderedSpecialItem[0];
                                        if (temp.IsTimeOver && temp.IsServed)
                                        {
                                            
                                        }
                                        else if (!temp.IsOrdered)
                                        {
                                            switch (temp.ItemId)
                                            {
                                                case 271:
                                                    customerTemp.InstantiateDanishPastry();
                                                    break;
                                                default:
                                                    break;
                                            }
                                        }

                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses += 1;
                                        }

                                        if (customer.GetComponent<CustomerCharacterstics>().isWoman)
                                        {
                                            Global.noOfWomenServedInALevelBreakFast += 1;
                                            MissionSystemManager.instance.CheckMissionSet8(Mission8Ids.Serve4WomenInARow);
                                        }
                                    }
                                    else
                                    {
                                        // A customer without a special-item list leaves for exit 0
                                        // or 1.
                                        int indexNumber = Random.Range(0, 2);
                                        customerTemp.isGoing = true;

                                        if (Global.noOfBreakfastCustomerServeIn1Seconds == 0)
                                        {
                                            Invoke("CheckNoOfBreakfastCustomerServeIn1Seconds", 2);
                                        }
                                        Global.noOfBreakfastCustomerServeIn1Seconds++;
                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses += 1;
                                        }

                                        if (customer.GetComponent<CustomerCharacterstics>().isWoman)
                                        {
                                            Global.noOfWomenServedInALevelBreakFast += 1;
                                            MissionSystemManager.instance.CheckMissionSet8(Mission8Ids.Serve4WomenInARow);
                                        }
                                        for (int sprNum = 0; sprNum < GameManager.instance.customerSpriteHandler[customerTemp.customerNumber].sprites.Length; sprNum++)
                                        {
                                            GameManager.instance.customerSpriteHandler[customerTemp.customerNumber].sprites[sprNum].sortingLayerName = Global.defaultCharacterLayer[customerTemp.customerNumber];
                                        }
                                        customerTemp.target = customerTemp.customerGoingTarget[indexNumber];
                                    }

                                    CheckAllCoinsCollected();

                                    // Delay is the full waiting time minus the remaining time.
                                    Global.delayInDelivery = (CustomerHandler.instance.customerDetailsForTotal[customerNumber].WaitingTime - (CustomerHandler.instance.customerDetails[customerNumber].WaitingTime));
                                    Global.tipAmount = tip;
                                }

                                // Progress is reported on every pancake match.
                                Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[customerNumber].NumberOfItemOrdered;
                                Global.totalItemsServed = (CustomerHandler.instance.customerDetailsForTotal[customerNumber].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[customerNumber].NumberOfItemOrdered);
                                Global.orderedItemsList = CustomerHandler.instance.customerDetails[customerNumber].ItemName;
                                Global.itemServed = "pancake";
                                item.gameObject.SetActive(true);
                                ResetCustomerOrderScale();

                                for (int k1 = 0; k1 < (item.childCount); k1++)
                                {
                                    // The item's children are destroyed, as in the juice path.
                                    Destroy(item.GetChild(k1).gameObject);
                                }

                                // Removes the fulfilled order entry.
                                Destroy(customer.GetChild(k).transform.gameObject);

                                isItemSelected = false;


                                // The selection is hidden, the PotatoWedgesManager on its
                                // grandparent is reset, and the parent's renderer is shown again.
                                // Here the parent renderer is enabled, not the selection's own
                                // renderer.
                                if (itemSelected != null)
                                {
                                    itemSelected.SetActive(false);
                                    itemSelected.transform.parent.parent.GetComponent<PotatoWedgesManager>().ResetAfterRightDelivery();
                                    itemSelected.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
                                    itemSelected = null;
                                }

                                // Restores and destroys the dragged copy, then clears the scale
                                // state.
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
                                // Ends the loop in the same way as the juice case.
                                k = CustomerHandler.customerDefaultChildCount - 1;

                                // ResetCustomerOrderScale runs a second time in this case, after
                                // the loop index change.
                                ResetCustomerOrderScale();

                            }
                            break;
                        case 271: //Danish Pastry
                            // The dragged item must carry ID 271 for the pastry to be handled.
                            if (item.GetComponent<ProductDetails>().ID == 271)
                            {
                                // The special-item state lives on MoveCustomer, not in the order
                                // list.
                                MoveCustomer customerTemp = customer.GetComponent<MoveCustomer>();

                                // The pastry is credited only if the customer's first special item
                                // exists, was ordered and has not timed out. A null list skips the
                                // credit entirely.
                                if(customerTemp.customerOrderedSpecialItem != null && customerTemp.customerOrderedSpecialItem[0].IsOrdered && !customerTemp.customerOrderedSpecialItem[0].IsTimeOver)
                                {
                                    // The served flags are set on the special entry and on both
                                    // records, indexed by MoveCustomer.customerID, while the
                                    // billing below uses the CustomerID component's ID.
                                    customerTemp.customerOrderedSpecialItem[0].IsServed = true;
                                    CustomerHandler.instance.customerDetails[customerTemp.customerID].IsServedSpecialItem = true;
                                    CustomerHandler.instance.customerDetailsForTotal[customerTemp.customerID].IsServedSpecialItem = true;

                                    int customerNumber = customer.GetComponent<CustomerID>().ID;
                                    price = item.GetComponent<ProductDetails>().price;
                                    Xp = item.GetComponent<ProductDetails>().XP;

                                    // Only the bill and XP grow here. NumberOfItemOrdered, the tip
                                    // and the customer's exit are left untouched.
                                    CustomerHandler.instance.customerDetails[customerNumber].BillAmount += price;
                                    CustomerHandler.instance.customerDetailsForTotal[customerNumber].BillAmount += price;
                                    CustomerHandler.instance.customerDetails[customerNumber].XP += Xp;
                                    CustomerHandler.instance.customerDetailsForTotal[customerNumber].XP += Xp;
                                    // A credited pastry clears wrongDelivery and removes the
                                    // customer's special item.
                                    wrongDelivery = false;
                                    SoundManager.instance.PlaySFX(SoundState.SFX_SELECT_APPETIZER);
                                    customerTemp.DestroySpecialItem();

                                    // Order progress is reported unchanged by the pastry, and
                                    // itemServed is set to "danish_pastry".
                                    Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[customerNumber].NumberOfItemOrdered;
                                    Global.totalItemsServed = (CustomerHandler.instance.customerDetailsForTotal[customerNumber].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[customerNumber].NumberOfItemOrdered);
                                    Global.orderedItemsList = CustomerHandler.instance.customerDetails[customerNumber].ItemName;
                                    Global.itemServed = "danish_pastry";
                                }

                                // Runs whether or not the pastry was credited. The item is reset,
                                // the selection is cleared, matched is set and the loop ends, even
                                // when the condition above failed.
                                item.gameObject.SetActive(true);
                                ResetCustomerOrderScale();

                                // The pastry's children are destroyed. No order entry of the
                                // customer is destroyed in this case.
                                for (int k1 = 0; k1 < (item.childCount); k1++)
                                {
                                    Destroy(item.GetChild(k1).gameObject);
                                }

                                isItemSelected = false;


                                // The selection is hidden, and the SpecialItem2 on its parent is
                                // reset. The selection's own renderer is then enabled.
                                if (itemSelected != null)
                                {
                                    itemSelected.SetActive(false);
                                    itemSelected.transform.parent.GetComponent<SpecialItem2>().ResetAfterRightDelivery();
                                    itemSelected.GetComponent<SpriteRenderer>().enabled = true;
                                    itemSelected = null;
                                }

                                // Restores and destroys the dragged copy, then clears the scale
                                // state.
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
                                // Ends the loop in the same way as the other ProductDetails cases.
                                k = CustomerHandler.customerDefaultChildCount - 1;
                            }
                            break;
                    }
                }
            }
        }
        // After any match, every entry in scaleCustomers is reset to its stored original X and Y
        // scale, with Z forced to 1. With an empty array, only the order scale reset runs.
        if (matched)
        {
            for (int i = 0; i < scaleCustomers.Length; i++)
            {
                scaleCustomers[i].customerobj.localScale = new Vector3(scaleCustomers[i].originalScaleX, scaleCustomers[i].originalScaleY, 1.0f);
                // Clearing customerScaledObj inside the loop has the same effect as clearing it
                // once.
                customerScaledObj = null;
            }
            // Also resets the order display's scale after the customers are rescaled.
            ResetCustomerOrderScale();
        }
    }
}
