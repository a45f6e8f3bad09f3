/*
 * Decides whether an item dropped on a customer fills one of that customer's orders, and books the
 * sale when it does. CheckProduct walks the customer's order children from last to first and
 * compares each order ID with the item. ProductManager items match by productID; ProductDetails
 * items match only in the green tea, dumpling and pudding cases. A match adds price and XP to both
 * CustomerHandler records and removes the order child. Once nothing is owed, it settles the tip,
 * counters, achievements and missions, then spawns a special item or sends the customer out. The
 * shared selection fields are cleared, and matched restores scaled customers.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Linq;
using UnityEngine.UI;
using System;

public partial class AsianKitchenManager : MonoBehaviour
{
    #region Private methods

    /// <summary>
    /// Check Customer and Item matching
    /// </summary>
    /// <param name="customer">Customer transform</param>
    /// <param name="item">Item Transform</param>
    void CheckProduct(Transform customer, Transform item)
    {
        // Children up to customerDefaultChildCount are the customer's own parts, and anything past
        // that index is an order child carrying ProductDetails. A customer with no extra children
        // has nothing to match, so control goes straight to the final matched check.
        if (customer.childCount > CustomerHandler.customerDefaultChildCount)
        {
            // Walks order children from the last one down to the first one after the default
            // children. Example: with customerDefaultChildCount 3 and childCount 5, i takes 4 and
            // then 3. Unity's Destroy is deferred to the end of the frame, so childCount and the
            // child indices stay the same while this loop runs, even after a child is destroyed.
            for (int i = customer.childCount - 1; i > CustomerHandler.customerDefaultChildCount - 1; i--)
            {
                // ID is what this order child asks for. Every branch below compares the dragged
                // item's own ID against it and changes nothing when they differ.
                int ID = customer.GetChild(i).GetComponent<ProductDetails>().ID;
                // tip, price and XP restart at zero for each order child, so a child that does not
                // match adds nothing. tip only becomes nonzero when the customer's whole order is
                // finished with enough waiting time left.
                int tip = 0;
                int price = 0;
                int XP = 0;
                // Items carrying ProductManager take this branch, and the ProductDetails branch is
                // only reached when ProductManager is absent. An object with both components is
                // therefore always handled here.
                if (item.GetComponent<ProductManager>())
                {
                    // Only an exact productID match does anything. On a mismatch this order child
                    // is left alone and the loop moves on to the next one.
                    if (item.GetComponent<ProductManager>().productID == ID)
                    {
                        // For every ID from 189 through 212, the plate that holds the item (its
                        // parent) is reset. Other IDs leave the plate untouched.
                        switch (ID)
                        {
                            case 189:
                            case 190:
                            case 191:
                            case 192:
                            case 193:
                            case 194:
                            case 195:
                            case 196:
                            case 197:
                            case 198:
                            case 199:
                            case 200:
                            case 201:
                            case 202:
                            case 203:
                            case 204:
                            case 205:
                            case 206:
                            case 207:
                            case 208:
                            case 209:
                            case 210:
                            case 211:
                            case 212:
                                item.parent.GetComponent<PlateDetails>().ResetPlate();
                                break;

                        }

                        // IDs in this list feed a timed counter. The delayed
                        // CheckNoOfTofuServedIn7Seconds call is scheduled only while the counter
                        // is zero, so the first serve opens a 7-second window and later serves
                        // inside it only add to the count that call will read.
                        switch (ID)
                        {
                            case 189:
                            case 192:
                            case 193:
                            case 194:
                            case 201:
                            case 202:
                            case 203:
                            case 210:
                                if (Global.noOfTofuServedIn7Seconds == 0)
                                {
                                    Invoke("CheckNoOfTofuServedIn7Seconds", 7);
                                }
                                Global.noOfTofuServedIn7Seconds = Global.noOfTofuServedIn7Seconds + 1;
                                break;
                        }

                        // IDs in this list add one to the fish tally. An ID can appear in several
                        // of these switches and then counts toward each of them.
                        switch (ID)
                        {
                            case 204:
                            case 205:
                            case 206:
                            case 211:
                            case 195:
                            case 196:
                            case 197:
                            case 190:
                                Global.NoOfAsianFishServed++;
                                break;
                        }

                        // IDs in the first group add one to the soy gravy tally. Cases 195 and 196
                        // end in a bare break and change nothing in this switch.
                        switch (ID)
                        {
                            case 200:
                            case 201:
                            case 203:
                            case 204:
                            case 206:
                            case 207:
                            case 209:
                            case 210:
                            case 211:
                            case 212:
                            case 194:
                            case 197:
                                Global.NoOfAsianSoyGravyServed++;
                                break;

                            case 195:
                                break;
                            case 196:
                                break;
                        }


                        // Every matched ProductManager item counts as one main dish, whatever its
                        // ID.
                        Global.NoOfMainDishesServedInAsianStreat++;

                        // custID indexes both customerDetails and customerDetailsForTotal.
                        // customerDetails holds running values that drop as the order is served.
                        // customerDetailsForTotal keeps the totals used below as caps and
                        // baselines.
                        int custID = customer.GetComponent<CustomerID>().ID;
                        // price and XP come from the dragged item rather than the order child.
                        // They are added to both records, so the running bill and the total bill
                        // rise by the same amount.
                        price = item.GetComponent<ProductManager>().productPrice;
                        XP = item.GetComponent<ProductManager>().XP;
                        CustomerHandler.instance.customerDetails[custID].BillAmount +=
                                              price;
                        CustomerHandler.instance.customerDetails[custID].XP +=
                                                                   XP;

                        CustomerHandler.instance.customerDetailsForTotal[custID].BillAmount +=
                            price;
                        CustomerHandler.instance.customerDetailsForTotal[custID].XP +=
                                                                   XP;
                        SoundManager.instance.PlaySFX(SoundState.SFX_FOOD_DELIVERY);
                        // noOfItemOrdered is how many items this customer is still owed before
                        // this serve is counted.
                        int noOfItemOrdered = CustomerHandler.instance.customerDetails[custID].NumberOfItemOrdered;

                        // When nothing is owed, this block is skipped and the count stays zero, so
                        // the customer is treated as fully served below.
                        if (noOfItemOrdered > 0)
                        {
                            // Removes only the first ItemID entry equal to ID, so a customer who
                            // ordered the same thing twice keeps one entry. The loop reads up to
                            // noOfItemOrdered entries, so ItemID must hold at least that many.
                            for (int j = 0; j < noOfItemOrdered; j++)
                            {
                                if (CustomerHandler.instance.customerDetails[custID].ItemID[j] == ID)
                                {
                                    CustomerHandler.instance.customerDetails[custID].ItemID.RemoveAt(j);
                                    break;
                                }
                            }
                            // The count drops by one even when the loop above found no matching
                            // entry to remove.
                            noOfItemOrdered--;
                            // While items remain, the customer gets extra patience looked up by
                            // how many are left. Example: with 3 ordered, serving one leaves 2, so
                            // increaseWaitingTime[2] is added. increaseWaitingTime needs an entry
                            // for every remaining count that can occur.
                            if (noOfItemOrdered != 0)
                            {
                                CustomerHandler.instance.customerDetails[custID].WaitingTime +=
                                increaseWaitingTime[noOfItemOrdered];
                                // increaseBy carries the same bonus multiplied by the customer's
                                // decreamentAmount, so MoveCustomer receives it in its own units.
                                customer.GetComponent<MoveCustomer>().increaseBy =
                                    increaseWaitingTime[noOfItemOrdered] * customer.GetComponent<MoveCustomer>().decreamentAmount;   
                                // Caps the running waiting time at the customer's total. Example:
                                // total 60, running 20 and a bonus of 50 give 70, which is cut
                                // back to 60.
                                if (CustomerHandler.instance.customerDetails[custID].WaitingTime >
                                          CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime)
                                {
                                    CustomerHandler.instance.customerDetails[custID].WaitingTime =
                                        CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime;
                                }

                            }
                            // Stores the new remaining count so the next serve for this customer
                            // starts from it.
                            CustomerHandler.instance.customerDetails[custID].NumberOfItemOrdered = noOfItemOrdered;
                        }

                        // Zero remaining means the whole order is done. Only then do the
                        // served-customer counters, tip, missions and the special item or exit
                        // step run.
                        if (noOfItemOrdered == 0)
                        {
                            Global.totalNoOfCustomersServed++;
                            Global.NoOfCustomersServedInAsiaStreat++;

                            // These achievement checks run after the counters above are
                            // incremented, so they see the new totals.
                            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serveACustomers);
                            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve700Customers);
                            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve1500Customers);

                            // A tip is earned when more than half of the total waiting time is
                            // still left. Example: total 60 and running 35 give 30 < 35, so tip
                            // becomes 4. Running 30 gives no tip, because the comparison is
                            // strict.
                            if (CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime / 2f <
                                CustomerHandler.instance.customerDetails[custID].WaitingTime)
                            {
                                int newTip = 4;
                                tip = newTip;
                                Global.noOfCustomersGaveTipInALevel++;

                                // Once the number of tipping customers reaches the number of
                                // entries in customerDetails, the every-customer flag is set and
                                // the mission is checked. Because the test is greater-or-equal,
                                // this also runs for each later tipping customer.
                                if (Global.noOfCustomersGaveTipInALevel >= CustomerHandler.instance.customerDetails.Count)
                                {
                                    Global.isCollectTipFromEveryCustomerInAsian = true;
                                    MissionSystemManager.instance.CheckMissionSet3(Mission3Ids.collectTipFromEveryCustomer);
                                }
                            }

                            // Both records are marked served and given the same tip, so code
                            // reading either list sees the same outcome.
                            CustomerHandler.instance.customerDetails[custID].IsServed = true;
                            CustomerHandler.instance.customerDetailsForTotal[custID].IsServed = true;
                            CustomerHandler.instance.customerDetails[custID].TipAmount = tip;
                            CustomerHandler.instance.customerDetailsForTotal[custID].TipAmount = tip;
                            // The tip is added to the level and lifetime totals. A zero tip still
                            // counts the customer in noOfCustomersServedInCurrentLevel, but not in
                            // noOfCustomerWhoPayedTipInALevel.
                            Global.tipEarnedInCurrentLevel += tip;
                            Global.noOfCustomersServedInCurrentLevel++;
                            Global.totalTipsEarned += tip;

                            if (tip > 0)
                            {
                                Global.noOfCustomerWhoPayedTipInALevel++;
                            }
                            Global.totalTipRecievedInALevel += tip;
                            // The main dish path is the only one that adds the price to
                            // totalNoOfCoinsEarnedFromServingPasta; the ProductDetails branches
                            // below leave it alone.
                            Global.totalNoOfCoinsEarnedFromServingPasta += price;
                            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn1000CoinsInTips);
                            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn3000CoinsInTips);
                            GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn20000Coins);



                            MoveCustomer moveCustomer = customer.GetComponent<MoveCustomer>();

                            // A voice line plays only when RandomBoolean returns true. Index 4 is
                            // used while base layer 0 of the animator is in the Normal or
                            // NoExpression state, and index 5 otherwise, so customerVoices needs
                            // at least six entries.
                            if(GameManager.instance.RandomBoolean())
                            {
                                if (moveCustomer.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Normal") ||
                                (moveCustomer.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("NoExpression")))
                                {
                                    SoundManager.instance.PlayCustomerVoice(moveCustomer.customerVoices[4]);
                                }
                                else
                                {
                                    SoundManager.instance.PlayCustomerVoice(moveCustomer.customerVoices[5]);
                                }   
                            }


                            // Clearing wrongDelivery records that this serve was correct.
                            wrongDelivery = false;
                            // A customer with a special item list stays on scene instead of being
                            // sent away, and only the first entry of that list is inspected.
                            if (moveCustomer.customerOrderedSpecialItem != null)
                            {
                                SpecialItemDetail specialItemDetail = moveCustomer.customerOrderedSpecialItem[0];

                                // The pudding spawns only if the special item has not been ordered
                                // yet and is not both timed out and served. Any other special
                                // ItemId falls through the switch and spawns nothing.
                                if (!(specialItemDetail.IsTimeOver && specialItemDetail.IsServed))
                                {
                                    if (!specialItemDetail.IsOrdered)
                                    {
                                        int itemID = specialItemDetail.ItemId;
                                        switch (itemID)
                                        {
                                            case Global.ASIAN_PUDDING:
                                                moveCustomer.InstantiatePudding();
                                                break;
                                        }
                                    }
                                }

                                // The glasses counter is bumped in both the staying path and the
                                // leaving path, so each fully served customer wearing glasses is
                                // counted once.
                                if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                {
                                    Global.noOfCustomerServedWearingGlasses++;
                                }
                            }
                            else
                            {
                                // Random.Range with int bounds excludes the upper bound, so range
                                // is 0 or 1 and picks one of the first two entries of
                                // customerGoingTarget.
                                int range = UnityEngine.Random.Range(0, 2);

                                moveCustomer.isGoing = true;

                                if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                {
                                    Global.noOfCustomerServedWearingGlasses++;
                                }
                                // Before the customer walks away, each of its sprites is moved
                                // back to the default sorting layer stored for its customerNumber.
                                for (int j = 0; j < GameManager.instance.customerSpriteHandler[moveCustomer.customerNumber].sprites.Length; j++)
                                {
                                    GameManager.instance.customerSpriteHandler[moveCustomer.customerNumber].sprites[j].sortingLayerName = Global.defaultCharacterLayer[moveCustomer.customerNumber];
                                }

                                moveCustomer.target = moveCustomer.customerGoingTarget[range];
                            }

                            // CheckAllCoinsCollected runs after the customer is marked served, so
                            // it sees the updated state.
                            CheckAllCoinsCollected();

                            // delayInDelivery is the waiting time already used up. Example: total
                            // 60 and running 35 give 25.
                            Global.delayInDelivery = CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime - CustomerHandler.instance.customerDetails[custID].WaitingTime;
                            Global.tipAmount = tip;
                        }

                        // These globals describe the customer just served and are set on every
                        // match, not only when the order completes. totalItemsServed is the total
                        // minus what remains; for example, 3 ordered with 1 left gives 2.
                        Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[custID].NumberOfItemOrdered;
                        Global.totalItemsServed = CustomerHandler.instance.customerDetailsForTotal[custID].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[custID].NumberOfItemOrdered;

                        // orderedItemsList takes the customer's ItemName as it stands after this
                        // serve.
                        Global.orderedItemsList = CustomerHandler.instance.customerDetails[custID].ItemName;

                        // The dragged item is made active and its children are hidden rather than
                        // destroyed, so the same ProductManager object is reused after Reset
                        // below. The ProductDetails branches destroy the children instead.
                        item.gameObject.SetActive(true);

                        ResetCustomerOrderScale();

                        for (int j = 0; j < item.childCount; j++)
                        {
                            item.GetChild(j).gameObject.SetActive(false);
                        }

                        // Removes the matched order child from the customer. Destroy only takes
                        // effect at the end of the frame.
                        Destroy(customer.GetChild(i).transform.gameObject);

                        isItemSelected = false;

                        // selectedObject gets its saved scale back before it is destroyed. scaleX
                        // and scaleY are then zeroed and doScale is set, so the next selection
                        // starts from fresh values.
                        if (selectedObject != null)
                        {
                            selectedObject.transform.localScale = new Vector3(scaleX,scaleY,selectedObject.transform.localScale.z);
                            Destroy(selectedObject);
                            scaleX = 0;
                            scaleY = 0;
                            doScale = true;
                            selectedObject = null;
                        }

                        // Setting matched makes the method restore all scaled customers at its
                        // end.
                        matched = true;

                        // Sends the first-serve analytics event at most once: the flag is set
                        // before sending, so later serves with ID 0 skip it.
                        if(ID == 0 && !Global.IsFTUECustomer01CookedPastaDragSuccessEventRegistered)
                        {
                            Global.IsFTUECustomer01CookedPastaDragSuccessEventRegistered = true;
                            AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_served_to_customer);
                        }
 
                        // Reset runs last, after productPrice, XP and productID have all been read
                        // above.
                        item.GetComponent<ProductManager>().Reset();

                    }
                }
                else if (item.GetComponent<ProductDetails>())
                {
                    // ProductDetails items are matched by switching on the order child's ID. An
                    // order ID outside these three cases falls through with no effect.
                    switch (ID)
                    {
                        case Global.ASIAN_GREEN_TEA:
                            // The case only acts when the dragged item also carries the green tea
                            // ID; otherwise it breaks without changing anything.
                            if (item.GetComponent<ProductDetails>().ID == Global.ASIAN_GREEN_TEA)
                            {
                                int custID = customer.GetComponent<CustomerID>().ID;
                                price = item.GetComponent<ProductDetails>().price;
                                XP = item.GetComponent<ProductDetails>().XP;
                                CustomerHandler.instance.customerDetails[custID].BillAmount +=
                                   price;
                                CustomerHandler.instance.customerDetailsForTotal[custID].BillAmount +=
                                    price;
                                CustomerHandler.instance.customerDetails[custID].XP +=
                                                                           XP;
                                CustomerHandler.instance.customerDetailsForTotal[custID].XP +=
                                                                           XP;
                                // Drinks count toward totalNoOfDrinksServed rather than the main
                                // dish counter used in the ProductManager path.
                                Global.totalNoOfDrinksServed++;

                                // Uses the same counting window as the main dish path, here 8
                                // seconds long and read by CheckNoOfGreenTeaServedIn8Seconds.
                                if (Global.noOfGreenTeaServedIn8Seconds == 0)
                                {
                                    Invoke("CheckNoOfGreenTeaServedIn8Seconds", 8);
                                }
                                Global.noOfGreenTeaServedIn8Seconds = Global.noOfGreenTeaServedIn8Seconds + 1;

                                SoundManager.instance.PlaySFX(SoundState.SFX_MAIN_BEVERAGE_DELIVERY);
                                // The removal from ItemID, the patience bonus and the cap that
                                // follow work exactly as in the main dish path, so the same size
                                // rules on ItemID and increaseWaitingTime apply.
                                int noOfItemOrdered = CustomerHandler.instance.customerDetails[custID].NumberOfItemOrdered;

                                if (noOfItemOrdered > 0)
                                {
                                    for (int j = 0; j < noOfItemOrdered; j++)
                                    {
                                        if (CustomerHandler.instance.customerDetails[custID].ItemID[j] == ID)
                                        {
                                            CustomerHandler.instance.customerDetails[custID].ItemID.RemoveAt(j);
                                            break;
                                        }
                                    }
                                    noOfItemOrdered--;
                                    if (noOfItemOrdered != 0)
                                    {
                                        CustomerHandler.instance.customerDetails[custID].WaitingTime +=
                                       increaseWaitingTime[noOfItemOrdered];
                                        customer.GetComponent<MoveCustomer>().increaseBy =
                                            increaseWaitingTime[noOfItemOrdered] * customer.GetComponent<MoveCustomer>().decreamentAmount;
                                        if (CustomerHandler.instance.customerDetails[custID].WaitingTime >
                                                  CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime)
                                        {
                                            CustomerHandler.instance.customerDetails[custID].WaitingTime =
                                                CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime;
                                        }
                                    }
                                    CustomerHandler.instance.customerDetails[custID].NumberOfItemOrdered = noOfItemOrdered;
                                }

                                // Completing the order through a drink runs the same settlement as
                                // a main dish: counters, tip test, mission check, and then the
                                // special item or exit step.
                                if (noOfItemOrdered == 0)
                                {
                                    Global.totalNoOfCustomersServed++;
                                    Global.NoOfCustomersServedInAsiaStreat++;

                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serveACustomers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve700Customers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve1500Customers);

                                    if (CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime / 2f < CustomerHandler.instance.customerDetails[custID].WaitingTime)
                                    {
                                        int newTip = 4;
                                        tip = newTip;
                                        Global.noOfCustomersGaveTipInALevel++;

                                        if (Global.noOfCustomersGaveTipInALevel >= CustomerHandler.instance.customerDetails.Count)
                                        {
                                            Global.isCollectTipFromEveryCustomerInAsian = true;
                                            MissionSystemManager.instance.CheckMissionSet3(Mission3Ids.collectTipFromEveryCustomer);
                                        }
                                    }

                                    CustomerHandler.instance.customerDetails[custID].IsServed = true;
                                    CustomerHandler.instance.customerDetailsForTotal[custID].IsServed = true;
                                    CustomerHandler.instance.customerDetails[custID].TipAmount = tip;
                                    CustomerHandler.instance.customerDetailsForTotal[custID].TipAmount = tip;
                                    Global.tipEarnedInCurrentLevel += tip;
                                    Global.noOfCustomersServedInCurrentLevel++;
                                    Global.totalTipsEarned += tip;
                                    if (tip > 0)
                                    {
                                        Global.noOfCustomerWhoPayedTipInALevel++;
                                    }

                                    // Unlike the main dish path, the price is not added to
                                    // totalNoOfCoinsEarnedFromServingPasta here.
                                    Global.totalTipRecievedInALevel += tip;
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn1000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn3000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn20000Coins);


                                    MoveCustomer moveCustomer = customer.GetComponent<MoveCustomer>();

                                    if(GameManager.instance.RandomBoolean())
                                    {
                                        if (moveCustomer.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Normal") ||
                                    (moveCustomer.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("NoExpression")))
                                        {
                                            SoundManager.instance.PlayCustomerVoice(moveCustomer.customerVoices[4]);
                                        }
                                        else
                                        {
                                            SoundManager.instance.PlayCustomerVoice(moveCustomer.customerVoices[5]);
                                        } 
                                    }

                                    wrongDelivery = false;
                                    if (moveCustomer.customerOrderedSpecialItem != null)
                                    {
                                        SpecialItemDetail specialItemDetail = moveCustomer.customerOrderedSpecialItem[0];

                                        if (!(specialItemDetail.IsTimeOver && specialItemDetail.IsServed))
                                        {
                                            if (!specialItemDetail.IsOrdered)
                                            {
                                                int itemID = specialItemDetail.ItemId;
                                                switch (itemID)
                                                {
                                                    case Global.ASIAN_PUDDING:
                                                        moveCustomer.InstantiatePudding();
                                                        break;
                                                }
                                            }
                                        }
                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses++;
                                        }
                                    }
                                    else
                                    {
                                        int range = UnityEngine.Random.Range(0, 2);

                                        moveCustomer.isGoing = true;

                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses++;
                                        }
                                        for (int j = 0; j < GameManager.instance.customerSpriteHandler[moveCustomer.customerNumber].sprites.Length; j++)
                                        {
                                            GameManager.instance.customerSpriteHandler[moveCustomer.customerNumber].sprites[j].sortingLayerName = Global.defaultCharacterLayer[moveCustomer.customerNumber];
                                        }
                                        moveCustomer.target = moveCustomer.customerGoingTarget[range];
                                    }
                                    CheckAllCoinsCollected();

                                    // Example: total waiting 45 and running 30 give a
                                    // delayInDelivery of 15.
                                    Global.delayInDelivery = CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime - CustomerHandler.instance.customerDetails[custID].WaitingTime;
                                    Global.tipAmount = tip;
                                }

                                Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[custID].NumberOfItemOrdered;
                                Global.totalItemsServed = CustomerHandler.instance.customerDetailsForTotal[custID].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[custID].NumberOfItemOrdered;

                                Global.orderedItemsList = CustomerHandler.instance.customerDetails[custID].ItemName;

                                // itemServed names the item just delivered, alongside the order
                                // globals set just above.
                                Global.itemServed = "green_tea";

                                item.gameObject.SetActive(true);

                                ResetCustomerOrderScale();

                                // Here the item's children are destroyed rather than hidden,
                                // because the drink object is not reused the way a ProductManager
                                // item is.
                                for (int j = 0; j < item.childCount; j++)
                                {
                                    Destroy(item.GetChild(j).gameObject);
                                }

                                Destroy(customer.GetChild(i).transform.gameObject);

                                isItemSelected = false;

                                // itemSelected is the dispenser object the drink came from. The
                                // BeverageManager two levels up resets the dispenser with that ID,
                                // and the dispenser's sprite is shown again before the reference
                                // is dropped.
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
                                    scaleX = 0;
                                    scaleY = 0;
                                    doScale = true;
                                    selectedObject = null;
                                }

                                matched = true;
                                // One cup fills one order line, so the walk over order children ends here.
                                i = CustomerHandler.customerDefaultChildCount;
                            }
                            break;


                        case Global.ASIAN_DUMPLING:
                            if (item.GetComponent<ProductDetails>().ID == Global.ASIAN_DUMPLING)
                            {
                                int custID = customer.GetComponent<CustomerID>().ID;
                                price = item.GetComponent<ProductDetails>().price;
                                XP = item.GetComponent<ProductDetails>().XP;
                                CustomerHandler.instance.customerDetails[custID].BillAmount +=
                                   price;
                                CustomerHandler.instance.customerDetailsForTotal[custID].BillAmount +=
                                    price;
                                CustomerHandler.instance.customerDetails[custID].XP +=
                                                                           XP;
                                CustomerHandler.instance.customerDetailsForTotal[custID].XP +=
                                                                           XP;
                                // Dumplings add to their own dish counter rather than to the main
                                // dish or drink totals.
                                Global.NoOfDumplingDishesServed++;

                                // The delivery sound here is the dumpling vessel pick effect
                                // rather than the food delivery effect.
                                SoundManager.instance.PlaySFX(SoundState.SFX_ASIAN_DUMPLING_VESSEL_PICK);
                                int noOfItemOrdered = CustomerHandler.instance.customerDetails[custID].NumberOfItemOrdered;

                                if (noOfItemOrdered > 0)
                                {
                                    for (int j = 0; j < noOfItemOrdered; j++)
                                    {
                                        if (CustomerHandler.instance.customerDetails[custID].ItemID[j] == ID)
                                        {
                                            CustomerHandler.instance.customerDetails[custID].ItemID.RemoveAt(j);
                                            break;
                                        }
                                    }
                                    noOfItemOrdered--;
                                    if (noOfItemOrdered != 0)
                                    {
                                        CustomerHandler.instance.customerDetails[custID].WaitingTime +=
                                       increaseWaitingTime[noOfItemOrdered];
                                        customer.GetComponent<MoveCustomer>().increaseBy =
                                            increaseWaitingTime[noOfItemOrdered] * customer.GetComponent<MoveCustomer>().decreamentAmount;
                                        if (CustomerHandler.instance.customerDetails[custID].WaitingTime >
                                                  CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime)
                                        {
                                            CustomerHandler.instance.customerDetails[custID].WaitingTime =
                                                CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime;
                                        }
                                    }
                                    CustomerHandler.instance.customerDetails[custID].NumberOfItemOrdered = noOfItemOrdered;
                                }

                                // A dumpling that completes the order goes through the same
                                // settlement as the other paths, including the tip test against
                                // half the total waiting time.
                                if (noOfItemOrdered == 0)
                                {
                                    Global.totalNoOfCustomersServed++;
                                    Global.NoOfCustomersServedInAsiaStreat++;

                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serveACustomers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve700Customers);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.serve1500Customers);

                                    if (CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime / 2f < CustomerHandler.instance.customerDetails[custID].WaitingTime)
                                    {
                                        int newTip = 4;
                                        tip = newTip;
                                        Global.noOfCustomersGaveTipInALevel++;

                                        if (Global.noOfCustomersGaveTipInALevel >= CustomerHandler.instance.customerDetails.Count)
                                        {
                                            Global.isCollectTipFromEveryCustomerInAsian = true;
                                            MissionSystemManager.instance.CheckMissionSet3(Mission3Ids.collectTipFromEveryCustomer);
                                        }
                                    }

                                    CustomerHandler.instance.customerDetails[custID].IsServed = true;
                                    CustomerHandler.instance.customerDetailsForTotal[custID].IsServed = true;
                                    CustomerHandler.instance.customerDetails[custID].TipAmount = tip;
                                    CustomerHandler.instance.customerDetailsForTotal[custID].TipAmount = tip;
                                    Global.tipEarnedInCurrentLevel += tip;
                                    Global.noOfCustomersServedInCurrentLevel++;
                                    Global.totalTipsEarned += tip;
                                    if (tip > 0)
                                    {
                                        Global.noOfCustomerWhoPayedTipInALevel++;
                                    }

                                    Global.totalTipRecievedInALevel += tip;

                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn1000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.earn3000CoinsInTips);
                                    GPAchievementManager.instance.CheckGPAchievement(GPAchievementID.Earn20000Coins);


                                    MoveCustomer moveCustomer = customer.GetComponent<MoveCustomer>();

                                    if(GameManager.instance.RandomBoolean())
                                    {
                                        if (moveCustomer.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("Normal") ||
                                    (moveCustomer.customerAnimator.GetCurrentAnimatorStateInfo(0).IsName("NoExpression")))
                                        {
                                            SoundManager.instance.PlayCustomerVoice(moveCustomer.customerVoices[4]);
                                        }
                                        else
                                        {
                                            SoundManager.instance.PlayCustomerVoice(moveCustomer.customerVoices[5]);
                                        }   
                                    }

                                    wrongDelivery = false;
                                    if (moveCustomer.customerOrderedSpecialItem != null)
                                    {
                                        SpecialItemDetail specialItemDetail = moveCustomer.customerOrderedSpecialItem[0];

                                        if (!(specialItemDetail.IsTimeOver && specialItemDetail.IsServed))
                                        {
                                            if (!specialItemDetail.IsOrdered)
                                            {
                                                int itemID = specialItemDetail.ItemId;
                                                switch (itemID)
                                                {
                                                    case Global.ASIAN_PUDDING:
                                                        moveCustomer.InstantiatePudding();
                                                        break;
                                                }
                                            }
                                        }

                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses++;
                                        }
                                    }
                                    else
                                    {
                                        int range = UnityEngine.Random.Range(0, 2);

                                        moveCustomer.isGoing = true;

                                        if (customer.GetComponent<CustomerCharacterstics>().isWearingGlasses)
                                        {
                                            Global.noOfCustomerServedWearingGlasses++;
                                        }
                                        for (int j = 0; j < GameManager.instance.customerSpriteHandler[moveCustomer.customerNumber].sprites.Length; j++)
                                        {
                                            GameManager.instance.customerSpriteHandler[moveCustomer.customerNumber].sprites[j].sortingLayerName = Global.defaultCharacterLayer[moveCustomer.customerNumber];
                                        }
                                        moveCustomer.target = moveCustomer.customerGoingTarget[range];
                                    }
                                    CheckAllCoinsCollected();

                                    Global.delayInDelivery = CustomerHandler.instance.customerDetailsForTotal[custID].WaitingTime - CustomerHandler.instance.customerDetails[custID].WaitingTime;
                                    Global.tipAmount = tip;
                                }



                                Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[custID].NumberOfItemOrdered;
                                Global.totalItemsServed = CustomerHandler.instance.customerDetailsForTotal[custID].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[custID].NumberOfItemOrdered;

                                Global.orderedItemsList = CustomerHandler.instance.customerDetails[custID].ItemName;

                                // itemServed records the dumpling for readers of the order
                                // globals.
                                Global.itemServed = "dumpling";

                                item.gameObject.SetActive(true);
                                ResetCustomerOrderScale();

                                for (int j = 0; j < item.childCount; j++)
                                {
                                    Destroy(item.GetChild(j).gameObject);
                                }

                                Destroy(customer.GetChild(i).transform.gameObject);

                                isItemSelected = false;

                                // The selected source is hidden first, then the
                                // PotatoWedgesManager two levels up is reset and the parent's
                                // sprite is shown again, so the vessel reappears empty.
                                if (itemSelected != null)
                                {
                                    itemSelected.SetActive(false);
                                    itemSelected.transform.parent.parent.GetComponent<PotatoWedgesManager>().ResetAfterRightDelivery();

                                    itemSelected.transform.parent.GetComponent<SpriteRenderer>().enabled = true;
                                    itemSelected = null;

                                }

                                if (selectedObject != null)
                                {
                                    selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);
                                    Destroy(selectedObject);
                                    scaleX = 0;
                                    scaleY = 0;
                                    doScale = true;
                                    selectedObject = null;
                                }

                                matched = true;

                                // ResetCustomerOrderScale is called a second time here, after
                                // matched is set.
                                ResetCustomerOrderScale();
                                // One dumpling fills one order line, so the walk over order children ends here.
                                i = CustomerHandler.customerDefaultChildCount;

                            }
                            break;

                        // Pudding is the special item, so this case does not touch
                        // NumberOfItemOrdered or ItemID, and it never completes a customer's
                        // order.
                        case Global.ASIAN_PUDDING:
                            if (item.GetComponent<ProductDetails>().ID == Global.ASIAN_PUDDING)
                            {
                                // Pudding is credited only when the customer has a special item
                                // list whose first entry is ordered and not timed out.
                                MoveCustomer moveCustomer = customer.GetComponent<MoveCustomer>();

                                if (moveCustomer.customerOrderedSpecialItem != null)
                                {
                                    if (moveCustomer.customerOrderedSpecialItem[0].IsOrdered)
                                    {
                                        if (!moveCustomer.customerOrderedSpecialItem[0].IsTimeOver)
                                        {
                                            // The special item and both customer records are
                                            // marked served, so either list reports the pudding as
                                            // delivered.
                                            moveCustomer.customerOrderedSpecialItem[0].IsServed = true;
                                            CustomerHandler.instance.customerDetails[moveCustomer.customerID].IsServedSpecialItem = true;
                                            CustomerHandler.instance.customerDetailsForTotal[moveCustomer.customerID].IsServedSpecialItem = true;

                                            // Uses the same counting window pattern again, here 2
                                            // seconds long and read by
                                            // CheckNoOfPuddingServedIn2Seconds.
                                            if (Global.noOfPuddingServedIn2Seconds == 0)
                                            {
                                                Invoke("CheckNoOfPuddingServedIn2Seconds", 2);
                                            }
                                            Global.noOfPuddingServedIn2Seconds = Global.noOfPuddingServedIn2Seconds + 1;


                                            Global.NoOfAsianPuddingServed++;

                                            // Price and XP are billed to both records only inside
                                            // the credited path; an uncredited pudding adds
                                            // nothing to the bill.
                                            int custID = customer.GetComponent<CustomerID>().ID;
                                            price = item.GetComponent<ProductDetails>().price;
                                            XP = item.GetComponent<ProductDetails>().XP;
                                            CustomerHandler.instance.customerDetails[custID].BillAmount +=
                                               price;
                                            CustomerHandler.instance.customerDetailsForTotal[custID].BillAmount +=
                                                price;
                                            CustomerHandler.instance.customerDetails[custID].XP +=
                                                                                       XP;
                                            CustomerHandler.instance.customerDetailsForTotal[custID].XP +=
                                                                                       XP;

                                            wrongDelivery = false;
                                            SoundManager.instance.PlaySFX(SoundState.SFX_SELECT_APPETIZER);

                                            // DestroySpecialItem is left to MoveCustomer and runs
                                            // after the bill is updated.
                                            moveCustomer.DestroySpecialItem();

                                            Global.totalItemsOrdered = CustomerHandler.instance.customerDetailsForTotal[custID].NumberOfItemOrdered;
                                            // NumberOfItemOrdered is not changed by a pudding, so
                                            // totalItemsServed still counts only the main order.
                                            Global.totalItemsServed = CustomerHandler.instance.customerDetailsForTotal[custID].NumberOfItemOrdered - CustomerHandler.instance.customerDetails[custID].NumberOfItemOrdered;

                                            Global.orderedItemsList = CustomerHandler.instance.customerDetails[custID].ItemName;
                                            Global.itemServed = "pudding";
                                        }
                                    }
                                }

                                // This cleanup runs whether or not the special item checks above
                                // passed, and matched is set either way.
                                item.gameObject.SetActive(true);

                                ResetCustomerOrderScale();

                                for (int j = 0; j < item.childCount; j++)
                                {
                                    Destroy(item.GetChild(j).gameObject);
                                }

                                isItemSelected = false;

                                // The selected pudding source is hidden, the SpecialItem2 on its
                                // parent is reset, and its own sprite is enabled again.
                                if (itemSelected != null)
                                {
                                    itemSelected.SetActive(false);
                                    itemSelected.transform.parent.GetComponent<SpecialItem2>().ResetAfterRightDelivery();
                                    itemSelected.GetComponent<SpriteRenderer>().enabled = true;
                                    itemSelected = null;
                                }

                                if (selectedObject != null)
                                {
                                    selectedObject.transform.localScale = new Vector3(scaleX, scaleY, selectedObject.transform.localScale.z);
                                    Destroy(selectedObject);
                                    scaleX = 0;
                                    scaleY = 0;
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

        // Runs once after the loop whenever matched is true.
        if (matched)
        {
            // Each scaleCustomers entry gets its original x and y scale back with z fixed at 1,
            // and customerScaledObj is cleared.
            for (int i = 0; i < scaleCustomers.Length; i++)
            {
                scaleCustomers[i].customerobj.localScale = new Vector3(scaleCustomers[i].originalScaleX,scaleCustomers[i].originalScaleY,1f);
                customerScaledObj = null;
            }
            ResetCustomerOrderScale();
        }
    }
    #endregion
}
