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
		for (int i = 0; i < Global.totalNumberOfCities; i++) {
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

	// A street's art bundle, written beside the player: the names of the sprites its code looks up in
	// Game.spriteDict, one a line (the AssetBundle stand-in holds a blank sprite under each). They are
	// the street's kitchen manager's sprite-name fields, the names that Art gives the Inspector's
	// sprite-name fields, the upgrade screen's auto cooker (streets 2 and 5) and an Asian order's
	// chopsticks. Returns its file:// address.
	static string BlankBundle (int city, UpgradeMenuState upgrade)
	{
		Type cook = new[] { typeof (MaxiconKitchenManager), typeof (BakeryKitchenManager), typeof (SandwichKitchenManager), typeof (AsianKitchenManager) }[city - 2];
		PotatoWedgesManager wedges = new PotatoWedgesManager ();
		BeverageManager beverage = new BeverageManager ();
		SpecialItem2 special = new SpecialItem2 ();
		Art (wedges, beverage, special);
		var names = new System.Collections.Generic.List<string> ();
		foreach (object part in new object[] { Activator.CreateInstance (cook), wedges, beverage, special })
			SpriteNames (part, names, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Static);
		if (city == 2 || city == 5)
			names.AddRange (upgrade.autoCookerUI.Select (a => a.autoCookerSpriteName));
		if (city == 5)
			names.Add ("Chopstick");
		string path = System.IO.Path.Combine (AppContext.BaseDirectory, "bundles", "assetCity" + (city + 1));
		System.IO.Directory.CreateDirectory (System.IO.Path.GetDirectoryName (path));
		System.IO.File.WriteAllLines (path, names.Distinct ());
		return new Uri (path).AbsoluteUri;
	}

	// Adds the values of part's public string fields named "...name..." to names, and those of the
	// game's data classes it holds.
	static void SpriteNames (object part, System.Collections.Generic.List<string> names, System.Reflection.BindingFlags which)
	{
		foreach (System.Reflection.FieldInfo f in part.GetType ().GetFields (System.Reflection.BindingFlags.Public | which)) {
			object value = f.GetValue (part);
			Type type = f.FieldType.IsArray ? f.FieldType.GetElementType () : f.FieldType;
			if (value == null)
				continue;
			if (type == typeof (string) && f.Name.ToLower ().Contains ("name"))
				names.AddRange (value as string[] ?? new[] { (string)value });
			else if (type.IsClass && type.Assembly == typeof (Global).Assembly && !typeof (UnityEngine.Object).IsAssignableFrom (type))
				foreach (object item in value as Array ?? new[] { value })
					SpriteNames (item, names, System.Reflection.BindingFlags.Instance);
		}
	}

	// The names the scenes give the Inspector's sprite-name fields that streets 2 to 5 fill from their
	// bundles, per upgrade level: the fryer's (idle, frying), the side dish tray's, the cola cup's
	// filling stages (empty to full) and special item 2's.
	static void Art (PotatoWedgesManager wedges, BeverageManager beverage, SpecialItem2 special)
	{
		wedges.fryerSprite = Many (4, i => new FryerImages { fryerIdleSpriteName = "FryerIdle_" + i, fryerFryingSpriteName = "FryerFrying_" + i });
		wedges.appetizerUpgrade = Many (4, i => new AppetizerUpgrade { spriteName = "SideDish_" + i });
		beverage.colaSprites = Many (4, i => new BeverageSprites { spriteName = KitchenCommon.SpriteNames ("ColaCup" + i, 3), sprites = new Sprite[3] });
		special.specialItem2UpgradeSprites = new SpecialItem2UpgradeSprites { specialItem2Upgrade = Many (4, i => new SpecialItem2Upgrade { spriteName = "SpecialItem2_" + i }) };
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
		// The upgrade screen's auto cooker picture, which streets 2 and 5 take from their bundles by name.
		upgrade.autoCookerUI = new[] { new AutoCookerForAssetBundle { autoCookerSpriteName = "AutoCooker" } };
		// The download addresses of the streets' art bundles (an Inspector value): blank bundles beside
		// the player, reached by file:// address; offline, the game does not try them.
		Add<Game> (root).bundleURL = Many (6, i => i < 2 ? "" : BlankBundle (i, upgrade));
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
		root.GetComponent<SettingScript> ().mailSubject = "Support request";
		// The reminders' schedule (their texts stay blank): the daily reward a day on, the nudges on
		// days 1, 3, 7, 15, 30 and 50, the unfinished tutorial after 30 minutes.
		int[] nudgeDays = { 1, 3, 7, 15, 30, 50 };
		notifications.dailyRewardNotification = new[] { new DailyRewardNotification { day = 1 } };
		notifications.nudgeOnboardingNotification = Many (nudgeDays.Length, i => new DaysNotification { day = nudgeDays[i] });
		notifications.nudgeGemsNotification = Many (nudgeDays.Length, i => new DaysNotification { day = nudgeDays[i] });
		notifications.nudgeLocationNotification = Many (nudgeDays.Length, i => new DaysNotification { day = nudgeDays[i] });
		notifications.nudgeLevelNotification = Many (nudgeDays.Length, i => new DaysNotification { day = nudgeDays[i] });
		notifications.incompleteOnboardingNotification = new[] { new IncompleteOnboardingNotification { minutes = 30, notificationDescription = new[] { "" } } };

		// The cloud curtain whose animation events move between screens and scenes.
		GameObject clouds = Make ("Clouds", t);
		Add<AnimationEvents> (clouds);
		menu.cloudObject = clouds;
		menu.cloudAnimator = Add<Animator> (clouds);
		CloudLoadingTextScript loading = Make<CloudLoadingTextScript> ("Loading", t, false);
		loading.loadingTextData = new CloudLoadingTextScript.LoadingText { Tips = Tips () };
		loading.parentPos = new Vector3[11];
		menu.loadingObj = loading.gameObject;
		mainMenu.loadingTextData = new CloudLoadingTextScript.LoadingText { Tips = Tips () };

		// Shop: the pack labels sit on the shop screen, which the offer pitch and billing share.
		IAPMenuUIElements shop = Make<IAPMenuUIElements> ("IAPScreen", t, false);
		Add<Animator> (shop.gameObject);
		store.iapScreen = shop.gameObject;
		// The free packs (0 Facebook login ... 5 Google Play sign-in) and their rewards.
		store.freePacks = Many (6, i => new FreePacks ());
		store.freePackCoinValues = new[] { 200, 200, 200, 200, 200, 200 };
		store.freePackGemValues = new[] { 2, 2, 2, 2, 2, 2 };
		purchase.iAPMenuUIElements = shop;
		PitchSystem pitch = root.GetComponent<PitchSystem> ();
		pitch.iAPMenuUIElements = shop;
		// The offer popups and the map's offer button are hidden until an offer is pitched.
		pitch.starterPack = Blank ("StarterPack", t, false);
		pitch.offerPopup = Blank ("OfferPopup", t, false);
		pitch.citySelectionOfferButton = Blank ("OfferButton", t, false);

		UpgradeLists (upgrade, city < 0 ? Global.cityID : city);
		exterior.alphaValue = new[] { 0.5f, 0.4f, 0f }; // an item not bought yet, a level-1 shadow, a hidden shadow
		if (UpgradeManager.exteriorUpgradePerCity != null) // a card per exterior item of the street
			exterior.exteriorUpgradeDetails = new[] { new ExteriorUpgradeDetails { exteriorUpgradeItems = Many (
				UpgradeManager.exteriorUpgradePerCity[city < 0 ? Global.cityID : city].interiorUpgrade.Length, i => new ExteriorUpgradeItemsUI ()) } };
		mainMenu.enableCityBanner = Make<EnableCityBanner> ("CityBanner", t);
		// The level-up and daily reward popups are hidden until their moment.
		mainMenu.playerLevelUpScreen = Blank ("PlayerLevelUpScreen", t, false);
		mainMenu.newCityUnlockLevelUpScreen = Blank ("NewCityUnlockLevelUpScreen", t, false);
		root.GetComponent<DailyRewardSystem> ().dailyRewardPopUp = Blank ("DailyRewardPopUp", t, false);
		mainMenu.nextRewardText = Label ("NextRewardText", t);

		// City map: one card per street (Global.citiesUnlocked's length).
		Transform map = Make ("CityMap", t).transform;
		citySelection.cities = Many (Global.totalNumberOfCities, i => new Cities {
			lockedCityName = Label ("LockedCityName" + i, map), lockedStreetName = Label ("LockedStreetName" + i, map),
			unlockedCityName = Label ("UnlockedCityName" + i, map), unlockedStreetName = Label ("UnlockedStreetName" + i, map)
		});
		citySelection.discountTagOffText = Label ("DiscountTagOffText", map);
		// The locked-street popup's download note per street (a text key for the downloaded ones).
		citySelection.cityUnlockInfoObjects = new CityUnlockInfoObjects { downloadingTextString = Many (Global.totalNumberOfCities, i => i >= 2 && i <= 5 ? "downloadableContent" : "") };
		// The carnival: each street's cook-off button, entry popup and badge, the announcement, the
		// stat screen's challenge panel and the "carnival over" popup stay hidden until it shows them.
		foreach (Cities c in citySelection.cities) {
			c.challangeButton = Blank ("CookOffButton", map, false);
			c.challangeModepopup = Blank ("CookOffPopup", map, false);
			c.challangeModepopupProducts = Blank ("CookOffProducts", map, false);
			c.challangeImage = Blank ("CarnivalBadge", map, false);
		}
		citySelection.carnivalAnouncementTimerButton = Blank ("CarnivalAnnouncementButton", map, false);
		citySelection.carnivalAnouncementTimerPopup = Blank ("CarnivalAnnouncementPopup", map, false);
		citySelection.ChallangeModeFineshPopup = Blank ("CarnivalOverPopup", map, false);
		citySelection.stats = new Stat { challangestatScreen = Blank ("ChallengeStatScreen", map, false),
			challangeStatRoadImg = Many (15, i => Add<Image> (Blank ("ChallengeRoad" + (i + 1), map))) };

		// Career: a card and a truck per street, a slot on the progress bar per level of a street.
		career.careerCityUI = Many (Global.totalNumberOfCities, i => new CareerCityUI ());
		career.foodTrucks = new Sprite[Global.totalNumberOfCities];
		career.levelProgressBarPositions = Many (40, i => Blank ("ProgressSlot" + (i + 1), t, true, true).transform);

		// Level map: a button per level, found by tag, each under a "Level_n" parent.
		Transform levels = Make ("LevelMap", t).transform;
		levelSelection.levelDetails = Many (40, i => new LevelDetails ());
		levelSelection.challengeLevelDetails = Many (40, i => new LevelDetails ());
		// Callouts for the items a level unlocks (up to 11, in the BBQ street).
		levelSelection.itemUnlockDetails = new ItemUnlockDetails {
			itemUnlockParent = Many (11, i => Blank ("ItemUnlock" + i, levels, false, true).transform),
			itemUnlockImage = Many (11, i => Add<Image> (Blank ("ItemUnlockImage" + i, levels, true, true))),
			itemSprites = new Sprite[11]
		};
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
		// Hidden until a short bet or a win shows them.
		slotState.textPopUp = Blank ("NotEnoughCoinsPopUp", t, false);
		slots.rewardAnimation = Blank ("RewardAnimation", slots.transform, false);

		levelSelection.challengeRewardPopup = Blank ("ChallengeRewardPopup", levels, false); // until the carnival is won

		// The achievements and missions book: a row per achievement and per mission of the street,
		// each with the spots its reward icons fly from.
		if (CustomAchievementsManager.customAchievements != null) {
			int street = city < 0 ? Global.cityID : city;
			int missions = ((Array)typeof (MissionSystemManager).GetField ("missionSet" + (street + 1)).GetValue (null)).Length;
			achievements.achievementUI = Many (CustomAchievementsManager.noOfAchievements, i => new AchievementUI ());
			achievements.missionUI = new[] { new MissionsUI { missionUIItems = Many (missions, i => new MissionsUIItems ()) } };
			root.GetComponent<CustomAchievementsManager> ().startAchievementPosition = Many (CustomAchievementsManager.noOfAchievements, i => new StartPosition ());
			root.GetComponent<MissionSystemManager> ().startMissionPosition = Many (missions, i => new StartMissionPosition ());
		}
		// Each grid sits in a scroll view (grid, viewport, ScrollRect).
		Func<string, RectTransform> grid = name => Blank (name + "Grid", Blank ("Viewport", Blank (name + "Scroll", t, true, true).transform, true, true).transform, true, true).GetComponent<RectTransform> ();
		achievements.achievementGrid = grid ("Achievement");
		achievements.missionGrid = grid ("Mission");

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
		// The camera the kitchens' pointer rays start from, at the size InGameState gives 1280x720.
		camera = Make<Camera> ("Main Camera", play);
		camera.gameObject.tag = "MainCamera";
		camera.transform.position = new Vector3 (0f, 0f, -10f);
		camera.orthographicSize = 5.3f;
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
		Row (seats.placeDetails.Select (p => p.PlaceTransform.gameObject), seatRow, 240f, 270f, false);
		Row (seats.coinObj, coinRow, 240f, 270f);

		// Customers: a pool of one per character layer, each with the fixed children that
		// CustomerHandler.customerDefaultChildCount counts (one more in cities 3 and 4). They come in
		// from the left and leave by one of two exits drawn at random, both off-screen at the left, so
		// a customer's walk out takes the same time whichever is drawn.
		Transform[] exits = { Make ("Exit1", play).transform, Make ("Exit2", play).transform };
		Put (exits[0].gameObject, -100f, seatRow, false);
		Put (exits[1].gameObject, -100f, seatRow, false);
		Transform[] customers = Many (Global.defaultCharacterLayer.Length, i => Customer ("Customer" + (i + 1), play, city == 3 || city == 4, exits));

		GameManager manager = Make<GameManager> ("GameManager", play, false);
		manager.levelResultState = menu.GetComponent<LevelResultState> ();
		manager.customersObj = Array.ConvertAll (customers, c => c.gameObject);
		manager.customerSpriteHandler = Many (customers.Length, i => new CustomerSpriteHandler ());
		manager.coins = seats.coinObj;
		inGame.gameManager = manager.gameObject;

		CustomerHandler handler = Make<CustomerHandler> ("CustomerHandler", play, false);
		handler.Customers = customers;
		// Order bubbles: GetOrder takes item[id - offset] for the street's product ids.
		Transform bubbles = Make ("OrderPrefabs", play, false).transform;
		int offset = new[] { 0, 0, 39, 66, 0, 189, 0, 245 }[city];
		// The first dish of level 1 in the bakery, Asian, BBQ and breakfast streets, by its ingredients:
		// a square base with butter cream (baked), the tofu alone (fried), the mashed potato, the eggs.
		var firstDishes = new System.Collections.Generic.Dictionary<int, int[]> {
			{ 66, new[] { 20, 22 } }, { 189, new[] { 35 } }, { 217, new[] { 42 } }, { 246, new[] { 51 } } };
		// The pasta street's dishes by their sorted ingredients, as a plate matches them (0 red, 4 white pasta).
		int[][] pastas = { new[] { 0, 1 }, new[] { 0, 1, 2 }, new[] { 0, 1, 3 }, new[] { 0, 1, 2, 3 }, null, new[] { 4, 5 }, new[] { 4, 5, 6 } };
		handler.item = Many (250, k => {
			GameObject bubble = Blank ("Order" + (k + offset), bubbles);
			Add<ProductDetails> (bubble).ID = k + offset;
			if (city == 0 && k < pastas.Length && pastas[k] != null)
				bubble.GetComponent<ProductDetails> ().ingredientsContains = pastas[k];
			if (firstDishes.TryGetValue (k + offset, out int[] dish))
				bubble.GetComponent<ProductDetails> ().ingredientsContains = dish;
			if (city == 1 || city == 3)
				Add<IngredientDetails> (bubble).ID = city == 1 ? 7 : 20; // a round pizza base, a square cake
			return bubble;
		});
		inGame.customerHandler = handler.gameObject;
		OnBoarding onBoarding = menu.GetComponent<OnBoarding> ();
		onBoarding.gameManager = manager.gameObject;
		onBoarding.customerHandler = handler.gameObject;

		// The street's kitchen, with the stations its manager and InGameState reach.
		GameObject kitchen = Make ("Kitchen", play);
		Transform k = kitchen.transform;
		foreach (System.Collections.Generic.List<GameObject> row in rows)
			row.Clear ();
		plateCount = 0;
		// The result panel, hidden until the level ends: the kitchens ignore the pointer while it shows.
		resultScreen = menu.GetComponent<LevelResultState> ().resultScreen = Blank ("ResultScreen", menu.transform, false);
		MonoBehaviour cook = null;
		switch (city) {
		case 0: cook = Add<KitchenManager> (kitchen); break;
		case 1: cook = Add<PizzaKitchenManager> (kitchen); ((PizzaKitchenManager)cook).pizzaOven = Ovens (k); break;
		case 2: cook = Add<MaxiconKitchenManager> (kitchen); break;
		case 3: cook = Add<BakeryKitchenManager> (kitchen); ((BakeryKitchenManager)cook).pizzaOven = Ovens (k); break;
		case 4: cook = Add<SandwichKitchenManager> (kitchen); break;
		case 5: cook = Add<AsianKitchenManager> (kitchen); ((AsianKitchenManager)cook).slab = new Transform[4]; break;
		case 6: cook = Add<BBQKitchenManager> (kitchen); ((BBQKitchenManager)cook).tray = new Transform[2]; ((BBQKitchenManager)cook).macCheesePlate = new Transform[0]; break;
		default: cook = Add<BreakfastKitchenManager> (kitchen); break;
		}
		Layout (cook);
		if (city == 3)
			Bakery ((BakeryKitchenManager)cook);
		if (city == 6) {
			// Plates 0-3 take the grill's food, 4-5 the sides, 6-8 the mac and cheese, 9-11 the corn dogs.
			BBQKitchenManager bbq = (BBQKitchenManager)cook;
			bbq.MacNCheeseManager = Make<MacNCheeseManager> ("MacNCheeseOven", k);
			bbq.cornDogFryer = Make<MacNCheeseManager> ("CornDogFryer", k);
			bbq.cornDogFryer.ingredientID = 50;
			bbq.cornDogFryer.applianceID = 5;
			bbq.MacNCheeseManager.plates = bbq.cornDogFryer.plates = new Transform[3];
			Layout (bbq.MacNCheeseManager);
			Layout (bbq.cornDogFryer);
			bbq.macCheesePlate = bbq.MacNCheeseManager.plates;
			rows[0].Add (bbq.MacNCheeseManager.gameObject);
			rows[0].Add (bbq.cornDogFryer.gameObject);
		}
		if (city == 1)
			Pizza ((PizzaKitchenManager)cook, handler);

		// The drink dispenser (appliance 0 and product 0 of every street): cups carrying the drink's
		// order id, one holder below the dispenser, where the kitchens hand a served cup back.
		int drink = new[] { 4, 23, 63, 130, 186, 213, 220, 248 }[city];
		BeverageManager beverage = Make<BeverageManager> ("BeverageManager", k);
		beverage.applianceID = 0;
		Transform cups = Make ("Cups", beverage.transform).transform;
		beverage.colaDispencer = Many (4, i => {
			GameObject cup = Blank ("Cup" + (i + 1), cups);
			Add<ProductDetails> (cup).ID = drink;
			Add<BeverageDispenser> (cup);
			return cup;
		});
		rows[0].AddRange (beverage.colaDispencer);
		// The side-dish station (product 1) where the street fries it, and the auto cooker's pans; the
		// sandwich street's fryer (appliance 5) only holds the art that its kitchen reads.
		int side = new[] { 7, 24, 64, 131, -1, 214, -1, 249 }[city];
		PotatoWedgesManager wedges = null;
		if (side >= 0 || city == 4) {
			wedges = Make<PotatoWedgesManager> ("PotatoWedgesManager", k);
			wedges.applianceID = new[] { 3, 1, 5, 1, 5, 2, 0, 4 }[city];
		}
		if (side >= 0) {
			wedges.tray = Add<SpriteRenderer> (Blank ("Tray", wedges.transform));
			wedges.item = Blank ("Item", wedges.tray.transform);
			Add<ProductDetails> (wedges.item).ID = side;
			rows[0].Add (wedges.item);
		}
		if (city == 0 || city == 2 || city == 5 || city == 7) {
			AutoCookerManager cooker = Make<AutoCookerManager> ("AutoCooker", k);
			if (city == 7)
				cooker.applianceID = new[] { 0, 2, 3 };
			cooker.pans = Many (cooker.applianceID.Length, i => Holder ("Pan" + (i + 1), cooker.transform, false));
		}
		rows[0].Add (Make ("SpecialItem1", k));
		Add<SpecialItem1> (rows[0][rows[0].Count - 1]);
		rows[0].Add (Make ("SpecialItem2", k));
		SpecialItem2 special = Add<SpecialItem2> (rows[0][rows[0].Count - 1]);
		if (city >= 2 && city <= 5)
			Art (wedges, beverage, special);
		// A store per ingredient of the street (the BBQ pork chops go on the grill by name).
		Transform stores = Make ("Stores", k).transform;
		int[] firstIngredient = { 0, 7, 14, 20, 28, 35, 41, 51, 57 };
		for (int id = firstIngredient[city]; id < firstIngredient[city + 1]; id++) {
			rows[3].Add (Make (id == 41 ? "PorkChops" : "Store" + id, stores));
			Add<IngredientDetails> (rows[3][rows[3].Count - 1]).ID = id;
		}
		rows[0].Add (dustbin);
		for (int r = 0; r < rows.Length; r++)
			Row (rows[r], kitchenRows[r]);
	}

	// Where the parts stand on the 1280x720 screen (see README, "Kitchens"): one row each, from
	// x 80 in steps of 100 px (60 px in a row of more than 12). Row 0: ovens, cups, side dish and
	// stations, the special items, the dust bin; 1: pans, grills and storage; 2: plates; 3: stores.
	// The seats are a row above, from x 240 in steps of 270 px, their coin piles below them.
	const float seatRow = 620f, coinRow = 540f;
	static readonly float[] kitchenRows = { 420f, 300f, 180f, 60f };
	static readonly System.Collections.Generic.List<GameObject>[] rows = Many (4, i => new System.Collections.Generic.List<GameObject> ());
	static Camera camera;
	static GameObject resultScreen, dustbin;
	static int plateCount;

	static void Row (System.Collections.Generic.IEnumerable<GameObject> parts, float y, float x = 80f, float step = 100f, bool collider = true)
	{
		int i = 0;
		if (parts.Count () > 12)
			step = 60f;
		foreach (GameObject part in parts)
			Put (part, x + step * i++, y, collider);
	}

	// Puts part at a screen point (z 0 in the world) with a box collider, and the food a pan or
	// storage slot holds (child 0) just in front of it.
	static void Put (GameObject part, float x, float y, bool collider = true)
	{
		part.transform.position = camera.ScreenToWorldPoint (new Vector3 (x, y, 10f));
		if (collider && part.GetComponent<BoxCollider> () == null)
			Add<BoxCollider> (part);
		if (collider && rows[1].Contains (part)) {
			Transform food = part.transform.GetChild (0);
			food.localPosition = new Vector3 (0f, 0f, -0.1f);
			Add<BoxCollider> (food.gameObject);
		}
	}

	// The pizza kitchen: a plate's or oven's pizza has the round, square and triangle bases (7-9) as children
	// 0-2, each with the toppings 10-13. The menu pizzas 12-22 and 26-38 (as PizzaKitchenManager
	// indexes them: base by eights, cheese, then olive, pepperoni, jalapeno by bits).
	static void Pizza (PizzaKitchenManager pizza, CustomerHandler handler)
	{
		foreach (Transform item in pizza.slab.Select (p => p.Find ("Item")).Concat (pizza.pizzaOven.Select (o => o.item)))
			for (int b = 7; b < 10; b++) {
				GameObject pizzaBase = Blank ("Base" + b, item, false);
				Add<IngredientDetails> (pizzaBase).ID = b;
				for (int t = 10; t < 14; t++)
					Add<IngredientDetails> (Blank ("Topping" + t, pizzaBase.transform, false)).ID = t;
			}
		for (int i = 0; i < 24; i++)
			handler.item[i < 11 ? i + 12 : i + 15].GetComponent<ProductDetails> ().ingredientsContains =
				new[] { 7 + i / 8, 10 }.Concat (Enumerable.Range (11, 3).Where (t => (i % 8 & 1 << t - 11) != 0)).ToArray ();
	}

	// Pizza ovens (pizzas in the pizza street, cakes in the bakery): each a "Slot" (the drop handlers
	// test the name) holding the baking item ("Item", its collider on once baked).
	static PizzaOven[] Ovens (Transform kitchen)
	{
		PizzaOven[] ovens = Many (2, i => Add<PizzaOven> (Blank ("Slot" + (i + 1), kitchen)));
		foreach (PizzaOven oven in ovens) {
			oven.slotCollider = Add<BoxCollider> (oven.gameObject);
			GameObject item = Blank ("Item", oven.transform, false);
			Add<ProductManager> (item).item = item.transform;
			Add<BoxCollider> (item).enabled = false;
			oven.item = item.transform;
		}
		rows[0].AddRange (ovens.Select (o => o.gameObject));
		return ovens;
	}

	// The bakery: a plate's cake takes its base as child "SquareCakeBase" (20) or "RoundCakeBase" (21).
	static void Bakery (BakeryKitchenManager bakery)
	{
		foreach (Transform plate in bakery.slab) {
			Transform item = plate.Find ("Item");
			Add<IngredientDetails> (Blank ("SquareCakeBase", item)).ID = 20;
			Add<IngredientDetails> (Blank ("RoundCakeBase", item)).ID = 21;
		}
	}

	// The kitchen parts a manager lists by field name, where the scene has not set them: plates
	// (PlateDetails numbered on through the kitchen, the dish's ProductManager on the child "Item"),
	// stores and pans holding an ingredient as first child, the dust bin, and the served items the
	// mission checks watch.
	static readonly string[] plates = { "slab", "tray", "macCheesePlate", "plates" };
	static readonly string[] pans = { "fryingPan", "baconPan", "sausagePan", "grill" };

	static void Layout (MonoBehaviour owner)
	{
		foreach (System.Reflection.FieldInfo f in owner.GetType ().GetFields ()) {
			if (f.Name == "dustbin" && f.FieldType == typeof (GameObject)) {
				f.SetValue (owner, dustbin = Blank ("DustBin", owner.transform));
			} else if (f.Name == "resultScreen")
				f.SetValue (owner, resultScreen);
			bool isTransform = f.FieldType == typeof (Transform[]);
			if (!isTransform && f.FieldType != typeof (GameObject[]))
				continue;
			Func<int, GameObject> part = null;
			string name = f.Name;
			if (plates.Contains (name))
				part = i => Plate (owner.transform);
			else if (pans.Contains (name) || name == "storage")
				part = i => Holder (name + (i + 1), owner.transform, name != "storage").gameObject;
			else if (name.EndsWith ("ForCheckMission"))
				part = i => Watched (name + (i + 1), owner.transform);
			Array old = (Array)f.GetValue (owner);
			if (part == null || (old != null && (old.Length == 0 || old.GetValue (0) != null)))
				continue;
			GameObject[] parts = Many (old == null ? 4 : old.Length, part);
			f.SetValue (owner, isTransform ? (object)Array.ConvertAll (parts, p => p.transform) : parts);
		}
	}

	static GameObject Plate (Transform parent)
	{
		int id = plateCount++;
		GameObject plate = Blank ("Plate" + (id + 1), parent);
		PlateDetails details = Add<PlateDetails> (plate);
		details.ID = id;
		details.isEmpty = details.isUnlocked = true;
		GameObject item = Blank ("Item", plate.transform);
		Add<ProductManager> (item).item = item.transform;
		rows[2].Add (plate);
		return plate;
	}

	static Transform Holder (string name, Transform parent, bool pan)
	{
		GameObject holder = Blank (name, parent);
		if (pan)
			Add<FryingPanDetails> (holder);
		Add<IngredientDetails> (Blank ("Item", holder.transform, false));
		rows[1].Add (holder);
		return holder.transform;
	}

	static GameObject Watched (string name, Transform parent)
	{
		GameObject item = Blank (name, parent);
		Add<IngredientDetails> (item);
		Add<ProductDetails> (item);
		return item;
	}

	static Transform Customer (string name, Transform parent, bool extraChild, Transform[] exits)
	{
		GameObject go = Make (name, parent, false);
		go.transform.position = exits[0].position;
		Add<BoxCollider> (go);
		Add<CustomerID> (go);
		Add<CustomerCharacterstics> (go);
		MoveCustomer move = Add<MoveCustomer> (go);
		move.enabled = false; // CustomerHandler enables it when the customer is sent in
		move.customerGoingTarget = exits;
		move.color = new[] { new Color (0f, 1f, 0f), new Color (1f, 1f, 0f), new Color (1f, 0f, 0f) };
		foreach (string child in new[] { "ItemPlace", "WaitingBar", "SpecialItemWaitingBar", "Item Pos", "Special Item Pos", "Body", "Shadow" })
			Blank (child, go.transform);
		if (extraChild)
			Blank ("Plate", go.transform);
		move.customerAnimator = Add<Animator> (go.transform.Find ("Body").gameObject);
		return go.transform;
	}
}
