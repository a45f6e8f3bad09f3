/// <summary>
/// Mission identifiers grouped into twelve numbered enums, one per mission set, with each member
/// naming a task by its text. Members carry no data. Each integer value is the member's position
/// from zero, so inserting or reordering members shifts the value of every later one. Separate
/// enums may repeat a name, such as the tabletop-filling task, without clashing.
/// </summary>
public enum Mission1Ids
{
    /// <summary>
    /// Mission1Ids holds 18 members, valued 0 to 17. Numbers inside names such as
    /// serve50RedSaucePastas are only part of the identifier; nothing here stores or checks counts
    /// or timings.
    /// </summary>
    serve50RedSaucePastas,
    serve50WhiteSaucePastas,
    goToStoreFreeSectionAndEarnFreeCoins,
    fullyUpgradeRedSaucePan,
    fullyUpgradeWhiteSaucePan,
    upgradeRedPastaSaucePanAtleastOnce,
    upgradeWhitePastaSaucePanAtleastOnce,
    serve40CupsOfCoffee,
    upgradeCoffeeAtleastOnce,
    fullyUpgradeTheOven,
    fullyUpgradeGarlicBread,
    serve2CupsOfCoffeeIn3Seconds,
    serve3CupsOfCoffeeIn5Seconds,
    upgradePlatesAtleastOnce,
    burnRedPastaSauceAtleastOnce,
    upgradeAllKitchenAppliancesAtleastOnce,
    fullyUpgradeAllPastaPlates,
    placePastasOnAllthePlateAtOnce
}

/// <summary>
/// Twenty members, valued 0 to 19. Names here start lower-case, as in Mission1Ids and Mission3Ids,
/// while Mission4Ids onward start upper-case, so any name-based lookup must match each enum's
/// casing.
/// </summary>
public enum Mission2Ids
{
    upgradeIcedTeaDispensertolevel1,
    purchaseAnExtraspaceOnTheTabletop,
    serve2Pizzasin10seconds,
    upgradeEveryApplianceToLevel1,
    upgradeRoundPizzaBaseToLevel1,
    serve2LemonIcedTeasIn7Seconds,
    serve140LemonIcedTeas,
    purchase3IngredientUpgrades,
    purchaseAnUpgradeWorthAtLeast4000Coins,
    purchase10IngredientUpgrades,
    upgradeyourDeepFryerToLevel3,
    purchaseAnUpgradeThatOnlyIncreasesTippingTime,
    purchaseAllTheSpacesOnTheTableTop,
    fillTheTabletopWithDifferentDishes,
    serve5ChickenWingsIn8Seconds,
    upgradeLemonIcedTeaToLevel3,
    serve400ChickenWings,
    treatEveryInterestingCustomerWithATruffleInALevel,
    serve4PizzasIn5Seconds,
    upgradeEveryTipIncreasingItemToLevel2
}

/// <summary>
/// The largest set: 24 members, valued 0 to 23.
/// </summary>
public enum Mission3Ids
{
    collectTipFromEveryCustomer,
    upgradeSmoothieDispenserToLevel1,
    upgradeQuesadillaPanToLevel1,
    purchaseAnExtraTableTopSpace,
    serve2QuesadillasIn4Seconds,
    upgradeChickenSteakPanToLevel1,
    dontLeaveAnyDishOrIngredientBehindAtEndOfLevel,
    serve2SmoothiesIn7Seconds,
    upgradeChickenSteakAndQuesadillaToLevel1,
    collectMoneyOf4PeopleFromLeftToRight,
    upgradeStrawberrySmoothieToLevel1,
    serve4QuesadillasIn10Seconds,
    fillTheTabletopWithDifferentDishes,
    upgradePlatesToLevel1,
    serve4ChimichangaIn6Seconds,
    serve500Customers,
    upgradeEveryIngredientToLevel1,
    serve10Churros,
    makeEverySingleDish,
    purchase7UpgradesThatIncreasesTips,
    upgradeCornGrillToLevel2,
    serve100CornDishes,
    upgradeEveryExteriorItemToLevel1,
    serve1000MainDishes
}

/// <summary>
/// Nineteen members. UpgradeEveryApplianceToLevel1 is 0 here, but upgradeEveryApplianceToLevel1 is
/// 3 in Mission2Ids and UpgradeEveryApplianceToLevel1 is 5 in Mission5Ids, so equal names do not
/// mean equal numbers across enums.
/// </summary>
public enum Mission4Ids
{
    UpgradeEveryApplianceToLevel1,
    Serve2CakesIn5Seconds,
    UpgradeYourHotChocolateDispenserToLevel2,
    Serve2GlassesOfHotChocolateIn5seconds,
    DontMakeASingleCustomerSadThroughOutTheLevel,
    UpgradeGreenButterCreamToLevel1,
    Serve4KidsInaRow,
    DontLeaveaSingleDishOrIngredientBehindAtTheEndOfaLevel,
    Serve100Waffles,
    Make200Cakes,
    KeepASpotOnTheWaffleServingTableOccupiedForAsLongAsPossible,
    CollectTheMoneyOf4CustomersAtOnceFromRightToLeft,
    Serve4CakesIn8Seconds,
    UpgradeBothCakeMouldsToLevel1,
    RepeatALevelRightAfterPlayingIt,
    FillTheTabletopWithDifferentCakes,
    UpgradeYourIngredients7Times,
    UpgradeEveryExteriorItemToLevel1,
    Serve150CakesWithCherryOnIt
}

/// <summary>
/// Twenty members, valued 0 to 19. DontLeaveASingleCustomerSadDuringALevel is 10 here and 13 in
/// Mission8Ids.
/// </summary>
public enum Mission5Ids
{
    IncreaseYourUsableTabletopSpace,
    DontLeaveTheGrillForMoreThan5SecondsThroughoutALevel,
    Serve100Sandwich,
    UpgradeYourGrillOnce,
    Serve5Kids,
    UpgradeEveryApplianceToLevel1,
    UpgradeBeanBags,
    MakeAnSandwichWithAllOfThePossibleIngredients,
    ImproveTheQualityOfYourOnion,
    Server350SandwichesWithCheese,
    DontLeaveASingleCustomerSadDuringALevel,
    CollectTheMoneyOf4CustomersIn1Second,
    Serve20Cookies,
    UpgradeEveryApplianceToLevel2,
    Serve500Cola,
    FillTheWholeTabletopWithDifferentDishes,
    UpgradeTheChessBoard,
    Serve4SandwichIn3Seconds,
    Serve4Clientsin3Seconds,
    Buy10ExteriorUpgrades
}

/// <summary>
/// Nineteen members, valued 0 to 18. Purchase15ExteriorUpgrades is the last one here at 18, while
/// the same name is 21 in Mission8Ids.
/// </summary>
public enum Mission6Ids
{
    PurchaseAnExtraSpaceOnTheTabletop,
    Serve3TeaCupsIn8Seconds,
    ServeAllTheCustomerInSameMannerAsTheyOrderedThroughOutTheAllOfTheLevel,
    Upgrade3Ingridients,
    BuyYourFoodTruckAMahjong,
    Serve5TofuIn7Seconds,
    UpgradeAsianPuddingToLevel3,
    ClaimATotalOf1000CoinsAsDailyIncomeFromTheStatisticsWindow,
    Serve2PuddingsIn2Seconds,
    MakeEverySingleDish,
    MakeYourFoodTruckmoreEntertaining,
    Serve50Fishes,
    FillTheWholeTabletopWithDifferentDishes,
    FillAnyOfTheUpgradesBarsInStatisticsWindowFull,
    Fill9PansWithFoodAtOnce,
    Serve1000Dishes,
    Serve30PiecesOfPudding,
    Serve1000BowlsOfSoyGravy,
    Purchase15ExteriorUpgrades
}

/// <summary>
/// Twenty members, valued 0 to 19, ending with the two FullyUpgrade tasks at 18 and 19.
/// </summary>
public enum Mission7Ids
{
    DontLoseASingleCustomerInAlevel,
    CollectTipFromEachCustomerInALevel,
    Serve25DishesWithPorkChop,
    UpgradeYourGrillToLevel1,
    UpgradeEveryItemInYourKitchenAtLeastOnce,
    UpgradeAny3DifferentIngredientsAtleastOnce,
    Serve2PortionsOfPorkChopsAndGrilledZucchiniIn10Seconds,
    UpgradeEveryItemInYourExteriorAtleastOnce,
    Serve100DishesWithPorkChop,
    UpgradeYourDartboardToLevel2,
    UpgradeYourRootBeerDispenserToLevel3,
    Serve3RootBeersIn6Seconds,
    DontLoseAnyCustomersFor5LevelsInARow,
    Serve500DishesWithPorkChop,
    UpgradeEveryItemInYourKitchenUpgradesTwice,
    UpgradeEveryItemInYourExteriorUpgradesTwice,
    Serve3CornDogsIn6Seconds,
    Serve3MacnCheeseIn6Seconds,
    FullyUpgradeAllKitchenItems,
    FullyUpgradeAllExteriorItems
}

/// <summary>
/// Twenty-three members, valued 0 to 22.
/// </summary>
public enum Mission8Ids
{
    Serve4WomenInARow,
    Serve2CustomerIn1Sec,
    DontLoseASingleCustomerDuringALevel,
    UpgradeYourEggPanAtleastOnce,
    PurchaseAnExtraTabletopSpace,
    UpgradeYourJuicMixerAtleastOnce,
    Serve2EggIn3Seconds,
    UpgradeYourBaconFryPanAtleastOnce,
    Serve2PancakesIn7Seconds,
    Serve2GlassesOfJuiceIn2Seconds,
    DontLeaveTheEggPanEmptyForMoreThan6SecondsThroughoutLevel,
    KeepSausageOnTheFoodWarmerForExactly5Seconds,
    UpgradeYourSausagePanAtleastOnce,
    DontLeaveASingleCustomerSadDuringALevel,
    UpgradePlatesToAtleastOnce,
    FillTheWholeTabletopWithDifferentDishes,
    Upgrade5Ingredients,
    PurchaseAnUpgradeThatIncreasesTips,
    Serve4SausagesIn6Seconds,
    Serve100Pancakes,
    UseUpto1000Ingredients,
    Purchase15ExteriorUpgrades,
    CollectCoinsFrom5CustomersUnder5Seconds
}

/// <summary>
/// Mission9Ids through Mission12Ids each hold a single member, so 0 is their only named value.
/// </summary>
public enum Mission9Ids
{
    PurchaseAnUpgradeEachTypeOfAppliance
}

public enum Mission10Ids
{
    PurchaseYourFirstAppliance
}

public enum Mission11Ids
{
    DressYourAvatarFrom5CitiesInAllGreenTheme
}

public enum Mission12Ids
{
    DressYourAvatarFrom12CitiesInAllTheDifferentGreenThemesAvilable
}
