// The scenes the game loads, as the code shows them: each builder creates the GameObjects and the
// game's components living there and sets the references between the game's own components that a
// scene holds. Every other unassigned reference is left to EngineHost.FillPlaceholders (missing art).
// Templates that the code instantiates (prefabs) are active objects under one inactive holder.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	static bool registered;

	// Splash is build index 0, MainMenu 1, City1..City8 2..9; registered once per process.
	public static void Register ()
	{
		if (registered)
			return;
		registered = true;
		EngineHost.RegisterScene ("Splash", () => Build (Splash, true));
		EngineHost.RegisterScene ("MainMenu", () => Build (() => Menu (-1), false));
		for (int i = 0; i < 8; i++) {
			int city = i;
			EngineHost.RegisterScene ("City" + (i + 1), () => Build (() => City (city), false));
		}
	}

	// Blanks (named after their field) that the code reads by their last children (childCount - n).
	static readonly string[] withParts = { "itemInfo", "indicators", "claimIndicators", "unlockLevelText" };

	// Runs a builder, fills the missing references, then puts each blank inside a blank frame of its
	// own, since the code reaches a widget's frame (x.transform.parent). Splash's blanks belong to
	// objects that live through every scene, and live as long.
	static void Build (Action build, bool persistent)
	{
		int first = EngineHost.objects.Count;
		build ();
		foreach (GameObject root in EngineHost.objects.Skip (first).Where (go => go.transform.parent == null).ToList ())
			EngineHost.FillPlaceholders (root);
		foreach (GameObject blank in EngineHost.objects.Skip (first).Where (go => go.isPlaceholder && go.transform.parent == null).ToList ()) {
			GameObject frame = Blank (blank.name + " Frame", null);
			blank.transform.SetParent (frame.transform, false);
			if (persistent)
				UnityEngine.Object.DontDestroyOnLoad (frame);
			if (withParts.Contains (blank.name))
				blank.transform.GetChild (1);
		}
	}

	// ---- helpers ----

	static GameObject Make (string name, Transform parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent, false);
		if (!active)
			go.SetActive (false);
		return go;
	}

	// An object standing for missing art: it answers for engine components and children it lacks
	// (a UI one with RectTransforms, so a child it makes up is already laid out as UI).
	static GameObject Blank (string name, Transform parent, bool active = true, bool ui = false)
	{
		GameObject go = Make (name, parent, active);
		if (ui)
			Add<RectTransform> (go);
		go.isPlaceholder = true;
		return go;
	}

	static T Add<T> (GameObject go) where T : Component
	{
		return go.AddComponent<T> ();
	}

	static T Make<T> (string name, Transform parent = null, bool active = true) where T : Component
	{
		return Add<T> (Make (name, parent, active));
	}

	static T[] Many<T> (int count, Func<int, T> make)
	{
		T[] items = new T[count];
		for (int i = 0; i < count; i++)
			items[i] = make (i);
		return items;
	}

	// A localised label: UiLocalize beside its Text, under a parent as CheckLocalization needs.
	static UiLocalize Label (string name, Transform parent)
	{
		GameObject go = Make (name, Make (name + " Parent", parent).transform);
		Add<Text> (go);
		return Add<UiLocalize> (go);
	}

	static string[] Tips ()
	{
		return Many (10, i => Localization.Get ("tip" + (i + 1)));
	}

	// ---- Splash: the objects that live through every scene, and the configuration loader ----

	static void Splash ()
	{
		GameObject save = Make ("GoogleCloudSave");
		Add<GoogleCloudSave> (save);
		Add<GameData> (save);
		Make<GooglePlayServices> ("GooglePlayServices");
		Make<NukePermissionGranter> ("NukePermissionGranter");
		Make<SessionHandler> ("SessionHandler");
		Make<AnalyticsManager> ("AnalyticsManager");
		Make<FirebaseAnalyticsEvents> ("FirebaseAnalyticsEvents");
		Make<FacebookAnalytics> ("FacebookAnalytics");
		Make<AppsFlyerAnalyticsManager> ("AppsFlyerAnalyticsManager");
		Make<iosGameCenter> ("iosGameCenter");
		Make<AWSAnalytics> ("AWSAnalytics");
		Make<SoundManager> ("SoundManager");
		Make<InitPlugins> ("InitPlugins");
		Make<UpgradeManager> ("UpgradeManager");
		Make<GPAchievementManager> ("GPAchievementManager");
		Make<ServerDataHandler> ("ServerDataHandler");
	}

	// ---- MainMenu and the cities: one MenuSystem object with every screen and its helpers ----

	static MenuSystem Menu (int city)
	{
		GameObject root = Make ("MenuSystem");
		Transform t = root.transform;
		MenuSystem menu = Add<MenuSystem> (root);
		MainMenuState mainMenu = Add<MainMenuState> (root);
		CitySelectionState citySelection = Add<CitySelectionState> (root);
		LevelSelection levelSelection = Add<LevelSelection> (root);
		UpgradeMenuState upgrade = Add<UpgradeMenuState> (root);
		ExteriorUpgradeState exterior = Add<ExteriorUpgradeState> (root);
		InGameState inGame = Add<InGameState> (root);
		PauseMenuState pause = Add<PauseMenuState> (root);
		LevelResultState result = Add<LevelResultState> (root);
		StoreMenuState store = Add<StoreMenuState> (root);
		AchievementsState achievements = Add<AchievementsState> (root);
		CareerState career = Add<CareerState> (root);
		SlotMachineState slotState = Add<SlotMachineState> (root);
		menu.states = new System.Collections.Generic.List<MenuState> { mainMenu, citySelection, levelSelection, upgrade, exterior,
			inGame, pause, result, store, achievements, career, slotState };
		Add<SettingScript> (root);
		Add<ScriptLocalize> (root);
		Add<OnBoarding> (root);
		Add<MissionSystemManager> (root);
		Add<CustomAchievementsManager> (root);
		Add<GenerateCollectableCoins> (root);
		Add<PitchSystem> (root);
		Add<DailyRewardSystem> (root);
		FacebookManager facebook = Add<FacebookManager> (root);
		Add<FacebookFriendDisplaySorter> (root);
		Add<Game> (root);
		Add<AndroidNative> (root);
		InAppPurchaseScript purchase = Add<InAppPurchaseScript> (root);
		NotificationManager notifications = Add<NotificationManager> (root);

		// One onboarding prompt per InGameBoardingIDs value, shown when its step comes; the drag
		// hand sits in a frame that Awake hides.
		OnBoarding onBoarding = root.GetComponent<OnBoarding> ();
		Transform prompts = Make ("OnBoarding", t).transform;
		onBoarding.inGameOnBoardingObjs = Many (Enum.GetValues (typeof (InGameBoardingIDs)).Length,
			i => Blank (((InGameBoardingIDs)i).ToString (), prompts, false, true));
		onBoarding.dragAnimator = Add<Animator> (Blank ("DragHand", Make ("DragHandFrame", prompts).transform));

		facebook.storeMenu = store;
		citySelection.notificationManager = notifications;
		root.GetComponent<SettingScript> ().notificationManager = notifications;

		// The cloud curtain whose animation events move between screens and scenes.
		GameObject clouds = Make ("Clouds", t);
		Add<AnimationEvents> (clouds);
		menu.cloudObject = clouds;
		menu.cloudAnimator = Add<Animator> (clouds);
		CloudLoadingTextScript loading = Make<CloudLoadingTextScript> ("Loading", t, false);
		loading.loadingTextData = new CloudLoadingTextScript.LoadingText { Tips = Tips () };
		menu.loadingObj = loading.gameObject;
		mainMenu.loadingTextData = new CloudLoadingTextScript.LoadingText { Tips = Tips () };

		// Shop: the pack labels sit on the shop screen, which the offer pitch and billing share.
		IAPMenuUIElements shop = Make<IAPMenuUIElements> ("IAPScreen", t, false);
		store.iapScreen = shop.gameObject;
		// The free packs (0 Facebook login ... 5 Google Play sign-in) and their rewards.
		store.freePacks = Many (6, i => new FreePacks ());
		store.freePackCoinValues = new[] { 200, 200, 200, 200, 200, 200 };
		store.freePackGemValues = new[] { 2, 2, 2, 2, 2, 2 };
		purchase.iAPMenuUIElements = shop;
		root.GetComponent<PitchSystem> ().iAPMenuUIElements = shop;

		UpgradeLists (upgrade, city < 0 ? Global.cityID : city);
		mainMenu.enableCityBanner = Make<EnableCityBanner> ("CityBanner", t);
		mainMenu.nextRewardText = Label ("NextRewardText", t);

		// City map: one card per street (Global.citiesUnlocked's length).
		Transform map = Make ("CityMap", t).transform;
		citySelection.cities = Many (8, i => new Cities {
			lockedCityName = Label ("LockedCityName" + i, map), lockedStreetName = Label ("LockedStreetName" + i, map),
			unlockedCityName = Label ("UnlockedCityName" + i, map), unlockedStreetName = Label ("UnlockedStreetName" + i, map)
		});
		citySelection.discountTagOffText = Label ("DiscountTagOffText", map);

		// Level map: a button per level, found by tag, each under a "Level_n" parent.
		Transform levels = Make ("LevelMap", t).transform;
		levelSelection.levelDetails = Many (40, i => new LevelDetails ());
		levelSelection.challengeLevelDetails = Many (40, i => new LevelDetails ());
		for (int i = 1; i <= 40; i++) {
			GameObject button = Make ("Button", Make ("Level_" + i, levels).transform);
			button.tag = "Level Button City 1";
			Add<Image> (button);
			Add<SelectLevel> (button);
			GameObject challenge = Make ("Button", Make ("ChallengeLevel_" + i, levels).transform);
			challenge.tag = "Challange Level Button City 1";
			Add<Image> (challenge);
			Add<SelectLevel> (challenge);
		}

		// Casino: the reels are built from the cell template when the machine starts.
		Transform prefabs = Make ("Prefabs", t, false).transform;
		SlotMachine slots = Make<SlotMachine> ("SlotMachineManager", t, false);
		slotState.slotMachineManager = slots.gameObject;
		slotState.slotMachineManagerScript = slots;
		GameObject cell = Make ("Cell", prefabs);
		Add<SpriteRenderer> (cell);
		Add<Tile> (cell);
		slots.cellItemPrefab = cell;

		// Flying coins, gems and XP.
		GenerateCollectableCoins collectables = root.GetComponent<GenerateCollectableCoins> ();
		collectables.parentObj = Make ("Collectables", t).transform;
		collectables.coinObj = Collectable ("Coin", prefabs);
		collectables.coinObjInGame = Collectable ("CoinInGame", prefabs);
		collectables.goldObj = Collectable ("Gem", prefabs);
		collectables.xpObj = Collectable ("XP", prefabs);
		collectables.coinObjFortuneWheel = Collectable ("CoinFortuneWheel", prefabs);
		collectables.goldObjFortuneWheel = Collectable ("GemFortuneWheel", prefabs);
		return menu;
	}

	// The kitchen upgrade screen: one entry per appliance, ingredient and product of the city, in the
	// configuration's order, with a text key per upgrade level.
	static void UpgradeLists (UpgradeMenuState upgrade, int city)
	{
		if (UpgradeManager.applianceUpgradePerCity == null)
			return;
		Func<int, string[]> levels = max => Many (Math.Max (4, max + 1), i => "");
		ApplianceUpgrade[] appliances = UpgradeManager.applianceUpgradePerCity[city].applianceUpgrade;
		IngredientUpgrade[] ingredients = UpgradeManager.ingredientUpgardePerCity[city].ingredientUpgrade;
		ProductUpgrade[] products = UpgradeManager.productUpgradePerCity[city].productUpgrade;
		upgrade.kitchenUpgradeDetails = new[] { new KitchenUpgradeDetails { upgradeDetailsForKitchen = Many (appliances.Length, i => new UpgradeDetailsForKitchen {
			id = i, priority = i, name = appliances[i].applianceName,
			itemInfoString = levels (appliances[i].maxUpgradeLevel), itemDescription = levels (appliances[i].maxUpgradeLevel) }) } };
		upgrade.ingredientUpgradeDetails = new[] { new IngredientUpgradeDetails { upgradeDetailsForIngredients = Many (ingredients.Length, i => new UpgradeDetailsForIngredients {
			id = i, priority = i, name = ingredients[i].ingredientName, itemInfoString = levels (ingredients[i].maxUpgradeLevel) }) } };
		upgrade.productUpgradeDetails = new[] { new ProductUpgradeDetails { upgradeDetailsForProduct = Many (products.Length, i => new UpgradeDetailsForProduct {
			id = i, priority = i, name = products[i].productName, itemInfoString = levels (products[i].maxUpgradeLevel) }) } };
	}

	static GameObject Collectable (string name, Transform holder)
	{
		GameObject go = Blank (name, holder);
		Add<Rigidbody2D> (go);
		Add<MoveCollectable> (go);
		return go;
	}

	// ---- a city: the menu screens plus the kitchen, hidden until a level is played ----

	static void City (int city)
	{
		MenuSystem menu = Menu (city);
		InGameState inGame = menu.GetComponent<InGameState> ();
		GameObject gamePlay = Make ("GamePlay", null, false);
		Transform play = gamePlay.transform;
		inGame.gamePlay = gamePlay;
		menu.GetComponent<StoreMenuState> ().gamePlay = gamePlay;

		// Seats, each with its coin pile as first child.
		CustomerSpawnHandler seats = Make<CustomerSpawnHandler> ("CustomerSpawnHandler", play);
		const int seatCount = 4;
		seats.placeDetails = Many (seatCount, i => new PlaceDetails { PlaceTransform = Make ("Place" + (i + 1), seats.transform).transform });
		seats.coinObj = Many (seatCount, i => {
			GameObject coin = Blank ("Coins", seats.placeDetails[i].PlaceTransform);
			Add<CoinValue> (coin);
			return coin;
		});

		// Customers: a pool of one per character layer, each with the fixed children that
		// CustomerHandler.customerDefaultChildCount counts (one more in cities 3 and 4).
		Transform[] customers = Many (Global.defaultCharacterLayer.Length, i => Customer ("Customer" + (i + 1), play, city == 3 || city == 4));

		GameManager manager = Make<GameManager> ("GameManager", play, false);
		manager.levelResultState = menu.GetComponent<LevelResultState> ();
		manager.customersObj = Array.ConvertAll (customers, c => c.gameObject);
		manager.customerSpriteHandler = Many (customers.Length, i => new CustomerSpriteHandler ());
		manager.coins = seats.coinObj;
		inGame.gameManager = manager.gameObject;

		CustomerHandler handler = Make<CustomerHandler> ("CustomerHandler", play, false);
		handler.Customers = customers;
		inGame.customerHandler = handler.gameObject;
		OnBoarding onBoarding = menu.GetComponent<OnBoarding> ();
		onBoarding.gameManager = manager.gameObject;
		onBoarding.customerHandler = handler.gameObject;

		GameObject kitchen = Make ("Kitchen", play);
		switch (city) {
		case 0: Add<KitchenManager> (kitchen); break;
		case 1: Add<PizzaKitchenManager> (kitchen); Add<PizzaOven> (Make ("Oven", kitchen.transform)); break;
		case 2: Add<MaxiconKitchenManager> (kitchen); break;
		case 3: Add<BakeryKitchenManager> (kitchen); Add<PizzaOven> (Make ("Oven", kitchen.transform)); break;
		case 4: Add<SandwichKitchenManager> (kitchen); break;
		case 5: Add<AsianKitchenManager> (kitchen); break;
		case 6: Add<BBQKitchenManager> (kitchen); break;
		default: Add<BreakfastKitchenManager> (kitchen); break;
		}
		Add<SpecialItem1> (Make ("SpecialItem1", play));
		Add<SpecialItem2> (Make ("SpecialItem2", play));
	}

	static Transform Customer (string name, Transform parent, bool extraChild)
	{
		GameObject go = Make (name, parent, false);
		go.tag = "Customer";
		Add<BoxCollider> (go);
		Add<CustomerID> (go);
		Add<CustomerCharacterstics> (go);
		MoveCustomer move = Add<MoveCustomer> (go);
		foreach (string child in new[] { "ItemPlace", "WaitingBar", "SpecialItemWaitingBar", "Item Pos", "Special Item Pos", "Body", "Shadow" })
			Blank (child, go.transform);
		if (extraChild)
			Blank ("Plate", go.transform);
		move.customerAnimator = Add<Animator> (go.transform.Find ("Body").gameObject);
		return go.transform;
	}
}
