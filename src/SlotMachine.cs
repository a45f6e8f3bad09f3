/*
 * Runs a three-reel slot machine UI. Start builds the reels as child objects, SetComboType picks
 * the outcome from a cumulative percentage table, and DoRoll animates the reels and later pays
 * that outcome out. The odds come from one of three seven-value tables, which SetDropType chooses
 * from spin and loss counters. The outcome is decided before the reels move and is sent to them,
 * so SetComboType must run before DoRoll. A win reaches GameManager only in DisableTitleLight, at
 * the end of a chain of Invoke timers, and isInput blocks new spins until then.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SlotMachine: MonoBehaviour {

	public GameObject cellItemPrefab;
	/// <summary>
	/// One transform per reel, filled by InitArena in index order; DoRoll reaches each reel through
	/// these with SendMessage.
	/// </summary>
	private Transform[] lines;
	public Tile[] items;
	/// <summary>
	/// Line components in the same index order as lines.
	/// </summary>
	private Line[] lineList;
	/// <summary>
	/// Reel count; it sizes lines and lineList and sets how many reel sounds DoRoll plays and
	/// stops, so SoundManager.slotMachineSlots needs at least this many entries.
	/// </summary>
	private int totalLine = 3;

	/// <summary>
	/// Cleared when a spin starts, and set again either at result time on a loss or when a win is
	/// credited; Spin refuses to roll while it is false.
	/// </summary>
	[HideInInspector]
	public bool isInput = true;

	public AudioSource spinSound;
	public AudioSource stopSound;
	public AudioSource cashSound;

	public Sprite[] buttonOnImages;
	public Sprite[] buttonOffImages;
	public Image[] buttonImages;

	/// <summary>
	/// Tiles per reel: the first half get names ending in C, the second half names ending in G,
	/// each numbered 1 to totalCell / 2.
	/// </summary>
	private int totalCell = 6;

	/// <summary>
	/// Static, so it is shared by every SlotMachine instance; SetDropType sets it true once the
	/// opening three-spin check has passed.
	/// </summary>
	public static bool isFirstThreeSpins;
	private int lanes = 3;
	private int bet = 1;

	/// <summary>
	/// Only the y component is used here, as the vertical spacing between tiles and as each Tile's
	/// height.
	/// </summary>
	public Vector3 cellSize = new Vector3 (1.6f, 2.2f, 1);
	public Vector3 cellScale = new Vector3 (1.4f, 1f, 1.4f);

	public GameObject rewardAnimation;

	public Animator[] arrowLights;
	public Animator[] slotMachineSideLights;
	public Image[] slotMachineSideLightImages;

	public Text rewardAmount;
	public GameObject slotMachineTitleLight;
	public Text slotMachineTitleText;
	public GameObject coinTargetTransform;
	public GameObject gemTargetTransform;
	public Image[] rewardAnimationSprite;
	public Sprite[] spriteForReward;
	public Color defaultTitleTextColor;
	public Color winnerTitleTextColor;
	public GameObject buttonGlowAnimator;
	public Animator gemAnimator;
	public Animator coinAnimator;

	/// <summary>
	/// Seven percentages in the order SetComboType reads them: no combo, one, two and three coin
	/// chains, then one, two and three gem chains; they sum to 100.
	/// </summary>
	private float[] defaultValue = new float[] { 89.44f, 7.17f, 2.64f, 0.25f, 0.25f, 0.15f, 0.1f };
	/// <summary>
	/// Puts all weight on NoCombo for any range up to 100.
	/// </summary>
	private float[] zeroDropValue = new float[] { 100f, 0f, 0f, 0f, 0f, 0f, 0f };
	/// <summary>
	/// Moves weight from no combo toward coin chains and single gem chains; it also sums to 100.
	/// </summary>
	private float[] easyDropValue = new float[] { 86f, 9.5f, 3.5f, 0.25f, 0.5f, 0.15f, 0.1f };
	private int betIndex;
	private int totalSymbols;
	private int scatterIndex;
	private int wildIndex;
	private int totalFreeSpins;
	public ComboType comboType;
	private DropType dropType;
	private float range;
	/// <summary>
	/// Incremented at the start of each DoRoll; SetDropType reads it for its every-third and
	/// every-tenth spin checks and resets it once.
	/// </summary>
	private int noOfSpins;
	private int coinsUsed;
	/// <summary>
	/// Count of NoCombo outcomes; this class only increments it, so it keeps growing across spins.
	/// </summary>
	private int noOfNoCombos;

	/// <summary>
	/// Each reward table is indexed by chain length: element 0 for a single chain, 1 for a double,
	/// 2 for a triple. slotMachineButtonIndex 0, 1 or 2 chooses which table is used.
	/// </summary>
	private int[] coinsTobeRewardedFor100 = new int[] { 150, 200, 250 };
	private int[] coinsTobeRewardedFor200 = new int[] { 250, 400, 600 };
	private int[] coinsTobeRewardedFor300 = new int[] { 600, 1000, 1500 };

	private int[] gemsTobeRewardedFor100 = new int[] { 2, 5, 8 };
	private int[] gemsTobeRewardedFor200 = new int[] { 8, 12, 15 };
	private int[] gemsTobeRewardedFor300 = new int[] { 15, 20, 25 };

	/// <summary>
	/// Thresholds copied from a drop table by SetProbabilityValues; they stay zero until
	/// SetDropType first runs.
	/// </summary>
	private float noComboRange;
	private float singleChainRange;
	private float doubleChainRange;
	private float tripleChainRange;
	private float singleGemRange;
	private float doubleGemRange;
	private float tripleGemeRange;

	/// <summary>
	/// Set by SetReward so that at most one is non-zero; DisableTitleLight credits the one that
	/// isCoinReward selects.
	/// </summary>
	private int coinsToReward;
	private int gemsToReward;
	private bool isCoinReward;

	private SlotMachineState slotMachineState;

	/// <summary>
	/// InitArena must run before any spin because DoRoll indexes lines. MenuSystem.instance must
	/// exist when this starts, since SlotMachineState is read from it.
	/// </summary>
	private void Start () {
		InitArena();
		isInput = true;
		slotMachineState = MenuSystem.instance.GetComponent<SlotMachineState>();
		slotMachineTitleText.text = Localization.Get("spin");
	}

	/// <summary>
	/// Walks the cumulative thresholds in order and takes the first band that contains range. With
	/// the default table, range 95 fails 89.44 but passes 89.44 + 7.17 = 96.61, giving
	/// SingleCoinChain. If range lies above every cumulative sum, no branch runs and SetReward is
	/// called again for the previous comboType.
	/// </summary>
	public void SetComboType(float range)
	{
		if (range <= noComboRange) {
			comboType = ComboType.NoCombo;
		}
		else if(range <= (noComboRange + singleChainRange) && range >= noComboRange){
			comboType = ComboType.SingleCoinChain;
		}
		else if(range <= (noComboRange + singleChainRange + doubleChainRange) && range >= noComboRange){
			comboType = ComboType.DoubleCoinChain;
		}
		else if((range <= (noComboRange + singleChainRange + doubleChainRange + tripleChainRange)) && (range >= noComboRange)){
			comboType = ComboType.TripleCoinChain;
		}
		else if((range <= (noComboRange + singleChainRange + doubleChainRange + tripleChainRange + singleGemRange)) && (range > noComboRange)){
			comboType = ComboType.SingleGemChain;
		}
		else if((range <= (noComboRange + singleChainRange + doubleChainRange + tripleChainRange + singleGemRange + doubleGemRange)) && (range > noComboRange)){
			comboType = ComboType.DoubleGemChain;
		}
		else if((range <= (noComboRange + singleChainRange + doubleChainRange + tripleChainRange + singleGemRange + doubleGemRange + tripleGemeRange)) && (range >noComboRange)){
			comboType = ComboType.TripleGemChain;
		}

		SetReward(comboType);
	}

	/// <summary>
	/// The checks run in order, and a later match overrides an earlier one. If none match, dropType
	/// keeps its value, but SetProbabilityValues still reloads the thresholds from it.
	/// </summary>
	private void SetDropType()
	{
		// After the opening stage, on every third spin: fewer than two losses so far selects
		// ZERODROP; otherwise EASYDROP.
		if (noOfSpins % 3 == 0 && isFirstThreeSpins) {
			if (noOfNoCombos < 2) {
				dropType = DropType.ZERODROP;
			} else {
				dropType = DropType.EASYDROP;
			}
		}
		// During the opening stage, at spin 3: exactly one loss keeps ZERODROP. Any other count
		// switches to default odds, restarts the spin count at 0 and ends the stage for all
		// instances through the static flag.
		if (noOfSpins == 3 && !isFirstThreeSpins) {
			if (noOfNoCombos == 1) {
				dropType = DropType.ZERODROP;
			} else {
				dropType = DropType.DEFAULTDROP;
				noOfSpins = 0;
				isFirstThreeSpins = true;
			}
		}

		// From spin 10 on, every tenth spin overrides the checks above: fewer than eight losses in
		// total gives ZERODROP, otherwise EASYDROP. For example, spin 20 with 9 losses gives
		// EASYDROP.
		if (noOfSpins % 10 == 0 && noOfSpins>=10) {
			if(noOfNoCombos < 8){
				dropType = DropType.ZERODROP;
			}
			else{
				dropType = DropType.EASYDROP;
			}
		}

		SetProbabilityValues ();
	}

	/// <summary>
	/// Copies the seven values of the dropType table into the threshold fields in order; any other
	/// dropType value leaves the thresholds unchanged.
	/// </summary>
	private void SetProbabilityValues()
	{
		if (dropType == DropType.DEFAULTDROP) {
			noComboRange = defaultValue [0];
			singleChainRange = defaultValue [1];
			doubleChainRange = defaultValue [2];
			tripleChainRange = defaultValue [3];
			singleGemRange = defaultValue [4];
			doubleGemRange = defaultValue [5];
			tripleGemeRange = defaultValue [6];
		} else if (dropType == DropType.EASYDROP) {
			noComboRange = easyDropValue [0];
			singleChainRange = easyDropValue [1];
			doubleChainRange = easyDropValue [2];
			tripleChainRange = easyDropValue [3];	
			singleGemRange = easyDropValue [4];
			doubleGemRange = easyDropValue [5];
			tripleGemeRange = easyDropValue [6];
		}
		else if(dropType == DropType.ZERODROP){
			noComboRange = zeroDropValue[0];
			singleChainRange = zeroDropValue[1];
			doubleChainRange = zeroDropValue[2];
			tripleChainRange = zeroDropValue[3];	
			singleGemRange = zeroDropValue[4];
			doubleGemRange = zeroDropValue[5];
			tripleGemeRange = zeroDropValue[6];
		
		}
	}

	/// <summary>
	/// Clears both amounts first so only one currency is paid. For example, DoubleGemChain with
	/// button index 1 gives 12 gems and 0 coins. A button index outside 0 to 2 leaves both at zero.
	/// </summary>
	public void SetReward(ComboType combo)
	{
		coinsToReward = 0;
		gemsToReward = 0;
		switch (combo) 
		{
		case ComboType.SingleCoinChain:
			switch (slotMachineState.slotMachineButtonIndex) {
			case 0:
				coinsToReward = coinsTobeRewardedFor100 [0];
				break;
			case 1:
				coinsToReward = coinsTobeRewardedFor200 [0];
				break;
			case 2:
				coinsToReward = coinsTobeRewardedFor300 [0];
				break;
			}
			break;

		case ComboType.DoubleCoinChain:
			switch (slotMachineState.slotMachineButtonIndex) {
			case 0:
				coinsToReward = coinsTobeRewardedFor100 [1];
				break;
			case 1:
				coinsToReward = coinsTobeRewardedFor200 [1];
				break;
			case 2:
				coinsToReward = coinsTobeRewardedFor300 [1];
				break;
			}
			break;
		case ComboType.TripleCoinChain:
			switch (slotMachineState.slotMachineButtonIndex) {
			case 0:
				coinsToReward = coinsTobeRewardedFor100 [2];
				break;
			case 1:
				coinsToReward = coinsTobeRewardedFor200 [2];
				break;
			case 2:
				coinsToReward = coinsTobeRewardedFor300 [2];
				break;
			}
			break;
				
		case ComboType.SingleGemChain:
			switch (slotMachineState.slotMachineButtonIndex) {
			case 0:
				gemsToReward = gemsTobeRewardedFor100 [0];
				break;
			case 1:
				gemsToReward = gemsTobeRewardedFor200 [0];
				break;
			case 2:
				gemsToReward = gemsTobeRewardedFor300 [0];
				break;
			}
			break;
		case ComboType.DoubleGemChain:
			switch (slotMachineState.slotMachineButtonIndex) {
			case 0:
				gemsToReward = gemsTobeRewardedFor100 [1];
				break;
			case 1:
				gemsToReward = gemsTobeRewardedFor200 [1];
				break;
			case 2:
				gemsToReward = gemsTobeRewardedFor300 [1];
				break;
			}
			break;
		case ComboType.TripleGemChain:
			switch (slotMachineState.slotMachineButtonIndex) {
			case 0:
				gemsToReward = gemsTobeRewardedFor100 [2];
				break;
			case 1:
				gemsToReward = gemsTobeRewardedFor200 [2];
				break;
			case 2:
				gemsToReward = gemsTobeRewardedFor300 [2];
				break;
			}
			break;
		// A loss is counted, and the odds for the next draw are recomputed at once.
		case ComboType.NoCombo:
			noOfNoCombos += 1;
			SetDropType();
			break;
		}
	}

	/// <summary>
	/// Builds one Base object per reel under this object, each holding a Line with totalCell Tiles
	/// from cellItemPrefab. It then collects every child Tile into items.
	/// </summary>
	private void InitArena ()
	{
		lines = new Transform [totalLine];
		lineList = new Line [totalLine];
		int lineCount = -1;
		int symbolTypeCriteria = totalCell / 2;
		int LineCount2 = -2;

		for (int idx = 0; idx < totalLine; idx++) {
			GameObject baseObj = new GameObject ();
			baseObj.name = "Base" + (idx + 1).ToString ("000");
			baseObj.transform.parent = this.transform;

			GameObject lineObj = new GameObject ();
			lineObj.transform.parent = baseObj.transform;

			Line lineComp = lineObj.AddComponent<Line> ();
			lineComp.idx = idx;
			Transform line = lineObj.transform;
			lines [idx] = line;

			line.parent = baseObj.transform;
			// lineCount starts at -1, so the three reels sit at x = -3.5, 0 and 3.5.
			line.localPosition = new Vector3(3.5f*lineCount, 0.7f, 0);
			lineCount++;
			line.localScale = Vector3.one;
			lineObj.name = "Line" + (idx + 1).ToString ("000");

			lineComp.items = new Tile[totalCell];
			for (int index = 0; index < totalCell; index++) {
				GameObject cellObj = Instantiate(cellItemPrefab) as GameObject;
				if (index < symbolTypeCriteria)
					cellObj.name = (index + 1).ToString () + "C";
				else
					cellObj.name = (index % symbolTypeCriteria + 1).ToString () + "G";
				Transform cell = cellObj.transform;
				Tile cellComp = cellObj.GetComponent<Tile> ();
				cellComp.height = cellSize.y;
				cellComp.slotMachine = this;
				cellComp.SetTileType (index);
				cellComp.lineScript = lineComp;
				lineComp.items [index] = cellComp;
				cellComp.idx = index;
				cell.parent = line;

				// Stacks tiles upward from two cells below the reel origin: with a y spacing of
				// 2.2, the six tiles sit at y = -4.4, -2.2, 0, 2.2, 4.4 and 6.6.
				cell.localPosition = Vector3.up * (index) * cellSize.y- cellSize.y*2* Vector3.up;
				cell.localScale = cellScale;
				cell.localRotation = Quaternion.identity;

			}
			lineComp.idx = idx;
			lineList [idx] = lineComp;
		}

		// Runs after the loops so that every created Tile is already parented under this object.
		items = GetComponentsInChildren<Tile> ();
	}

	/// <summary>
	/// Waits dTime seconds of scaled time, then runs callback once.
	/// </summary>
	private IEnumerator DelayAction (float dTime, Action callback)
	{
		yield return new WaitForSeconds (dTime);
		callback ();
	}

	/// <summary>
	/// Recursive coroutine: callback1 runs count - 1 times, callback2 runs once just before the
	/// final wait, and callback3 runs once at the end. With count 3 the order is callback1, wait,
	/// callback1 and callback2, wait, callback3. A count of 1 or less runs only callback3.
	/// </summary>
	private IEnumerator RepeatAction (float dTime, int count, Action callback1, Action callback2, Action callback3)
	{
		if (count > 1)
			callback1 ();
		else 
			callback3 ();
		
		count--;
		if (count > 0) {
			if (count == 1)
				callback2 ();
			yield return new WaitForSeconds (dTime);
			StartCoroutine (RepeatAction (dTime, count, callback1, callback2, callback3));
		}
	}

	/// <summary>
	/// Uses the comboType already chosen by SetComboType and draws nothing itself. CancelInvoke
	/// first drops timers still pending from the previous spin, such as ChangeText.
	/// </summary>
	public void DoRoll()
	{
		noOfSpins += 1;
		CancelInvoke ();
		slotMachineTitleText.color = defaultTitleTextColor;
		buttonGlowAnimator.SetActive (false);
		SoundManager.instance.PlaySFX (SoundState.FORTUNE_WHEEL_SPIN);
		Destroy (rewardAnimation.GetComponent<iTween> ());
		rewardAnimation.transform.localPosition = Vector3.zero;
		rewardAnimation.transform.localScale = Vector3.one;
		slotMachineTitleText.text = Localization.Get("hereWeGo");
		isInput = false;
		slotMachineTitleLight.SetActive (true);
		// At 0.5 s the title still reads hereWeGo, so DisableTitleLight only switches the light
		// off.
		Invoke ("DisableTitleLight", 0.5f);
		for (int counter = 0; counter < slotMachineSideLights.Length; counter++) {
			slotMachineSideLightImages [counter].enabled = false;
			slotMachineSideLights [counter].enabled = false;
		}
		for (int counter = 0; counter < buttonImages.Length; counter++) {
			buttonImages [counter].sprite = buttonOffImages [counter];
			buttonImages [counter].GetComponent<Button> ().enabled = false;
		}
		for (int counter = 0; counter < arrowLights.Length; counter++) {
			arrowLights [counter].enabled = true;
		}
		// All three stop callbacks share this counter through the closure. Because the reels have
		// rising step counts, they stop in index order, so the counter matches the reel whose
		// sound is stopped.
		int stopCounter = 0;
		for (int idx = 0; idx < totalLine; idx++) {
			if(Global.isSfxOn)
				SoundManager.instance.slotMachineSlots [idx].Play ();
			Transform line = lines [idx];
			line.SendMessage ("SetCombo", comboType,SendMessageOptions.DontRequireReceiver);
			// Reel idx takes 18 + 3 × idx steps of 0.1 s, so the reels stop at about 1.7, 2.0 and
			// 2.3 s. The stop sound plays one step before each final RollCells(false).
			StartCoroutine (
				RepeatAction (0.1f, (18 + idx * 3),
				              () => line.SendMessage ("RollCells", (object)true, SendMessageOptions.DontRequireReceiver),
				              () => { 
				SoundManager.instance.PlaySFX (SoundState.FORTUNE_WHEEL_ROLL_STOP);
				SoundManager.instance.slotMachineSlots [stopCounter].Stop();
				stopCounter++;
			},
				() => {
					line.SendMessage ("RollCells", (object)false, SendMessageOptions.DontRequireReceiver);
				}
			));
		
		}

		// Fires 3.2 s after the roll, after the last reel has stopped at about 2.3 s.
		StartCoroutine (DelayAction (3.2f, () => {
			if (comboType!=ComboType.NoCombo) {
				switch (comboType) {
				case ComboType.SingleCoinChain:
				case ComboType.DoubleCoinChain:
				case ComboType.TripleCoinChain:
					rewardAmount.text = coinsToReward.ToString () ;
					isCoinReward = true;
					break;
				case ComboType.SingleGemChain:
				case ComboType.DoubleGemChain:
				case ComboType.TripleGemChain: 
					rewardAmount.text = gemsToReward.ToString ();
					isCoinReward = false;
					break;
				}
				// spriteForReward needs at least two entries: 0 for coins and 1 for gems.
				for (int index = 0; index < rewardAnimationSprite.Length; index++) {
					if (isCoinReward)
						rewardAnimationSprite [index].sprite = spriteForReward [0];
					else
						rewardAnimationSprite [index].sprite = spriteForReward [1];
				}
				for (int counter = 0; counter < slotMachineSideLights.Length; counter++) {
					slotMachineSideLightImages [counter].enabled = true;
					slotMachineSideLights [counter].enabled = true;
				}
				SoundManager.instance.PlaySFX(SoundState.FORTUNE_WHEEL_WIN);
			
				switch(comboType)
				{
				case ComboType.SingleCoinChain:
					Global.sourceName = "SlotResult_1C";
					break;
				case ComboType.DoubleCoinChain:
					Global.sourceName = "SlotResult_2C";
					break;
				case ComboType.TripleCoinChain:
					Global.sourceName = "SlotResult_3C";
					break;
				case ComboType.SingleGemChain:
					Global.sourceName = "SlotResult_1G";
					break;
				case ComboType.DoubleGemChain:
					Global.sourceName = "SlotResult_2G";
					break;
				case ComboType.TripleGemChain:
					Global.sourceName = "SlotResult_3G";
					break;
				}
				switch(slotMachineState.slotMachineButtonIndex)
				{
				case 0: Global.sourceType = "SlotMachine_100Bet"; 
					break;
				case 1: Global.sourceType = "SlotMachine_200Bet"; 
					break;
				case 2: Global.sourceType = "SlotMachine_500Bet"; 
					break;
				}
				// All the Global source fields are filled before the currency_sourced event is
				// sent, which reads them.
				Global.offerID = "null";
				Global.pitchResult = "null";
				Global.pitchID = "null";
				if (isCoinReward) {
					Global.gcSourced = coinsToReward.ToString ();
					Global.pcSourced = "0";
					Global.gcSourcedDouble = coinsToReward;
					Global.pcSourcedDouble = 0;
				} else {
					Global.gcSourced = "0";
					Global.pcSourced = gemsToReward.ToString ();
					Global.gcSourcedDouble = 00;
					Global.pcSourcedDouble = gemsToReward;
				}

				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sourced);

				slotMachineTitleText.text = Localization.Get("winner");
				slotMachineTitleText.color = winnerTitleTextColor;
				rewardAnimation.SetActive (true);
				slotMachineTitleLight.SetActive (true);
				// On the first win ever, the odds are recomputed once from the counters.
				if (!Global.isFirstSpinDone) {
					Global.isFirstSpinDone = true;
					SetDropType ();
				}
			} else {
				SoundManager.instance.PlaySFX(SoundState.FORTUNE_WHEEL_LOST);
				slotMachineTitleText.text = Localization.Get("tryAgain");
				// A loss re-enables input at once; a win leaves it false until DisableTitleLight
				// credits the reward.
				isInput = true;
			}	
			buttonGlowAnimator.SetActive (true);
			for (int counter = 0; counter < buttonImages.Length; counter++) {
				buttonImages [counter].sprite = buttonOnImages [counter];
				buttonImages [counter].GetComponent<Button> ().enabled = true;
			}
			for (int counter = 0; counter < arrowLights.Length; counter++) {
				arrowLights [counter].enabled = false;
			}
	
			// Only a win activated rewardAnimation here, so wins go on to DisableRewardAnimation
			// after 1.2 s and losses go to ChangeText after 4 s.
			if (rewardAnimation.activeSelf) {
				Invoke ("DisableRewardAnimation", 1.2f);
			} else
				Invoke ("ChangeText", 4f);
		}));
	
	}

	/// <summary>
	/// Moves the reward badge to the coin or gem target while shrinking it over 0.5 s. It queues
	/// DisableTitleLight to credit the reward as the tween ends, and ChangeText at 4 s.
	/// </summary>
	private void DisableRewardAnimation()
	{
		if (isCoinReward) {
			coinAnimator.SetBool ("CoinAnim", true);
			iTween.MoveTo (rewardAnimation, coinTargetTransform.transform.position, 0.5f);
		} else {
			gemAnimator.SetBool ("GoldAnim", true);
			iTween.MoveTo (rewardAnimation, gemTargetTransform.transform.position, 0.5f);
		}
		iTween.ScaleTo (rewardAnimation, Vector3.zero, 0.5f);
		Invoke ("DisableTitleLight", 0.5f);
		Invoke ("ChangeText", 4f);
	}

	/// <summary>
	/// Turns the side lights off, removes any leftover reward tween and restores the idle title.
	/// </summary>
	private void ChangeText()
	{
		for (int counter = 0; counter < slotMachineSideLights.Length; counter++) {
			slotMachineSideLightImages [counter].enabled = false;
			slotMachineSideLights [counter].enabled = false;	
		}
		Destroy (rewardAnimation.GetComponent<iTween> ());
		slotMachineTitleText.color = defaultTitleTextColor;
		slotMachineTitleText.text = Localization.Get ("spin");
	}

	private void DisableTitleLight()
	{
		// Detects a win by comparing the title with the localized winner text, so it credits only
		// while that text is shown. After a win, that is about 4.9 s after DoRoll (3.2 + 1.2 +
		// 0.5).
		if (slotMachineTitleText.text == Localization.Get ("winner")) {
			rewardAnimation.SetActive (false);
			if (isCoinReward) {
				GameManager.TC += coinsToReward;				
			} else {
				GameManager.TG += gemsToReward;
			}
			DisableHUDAnimator ();
			// Runs after the currency change so the HUD shows the new totals.
			slotMachineState.UpdateHUD();
			isInput = true;
		}
		slotMachineTitleLight.SetActive (false);
	}

	private void DisableHUDAnimator()
	{
		coinAnimator.SetBool ("CoinAnim", false);
		gemAnimator.SetBool ("GoldAnim", false);
	}

	/// <summary>
	/// Ignores the request while a spin or payout is still in progress.
	/// </summary>
	private void Spin()
	{
		if (!isInput)
			return;
		else
			DoRoll ();
	}

}
