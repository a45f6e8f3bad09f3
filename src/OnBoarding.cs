/*
 * Runs the tutorial prompts as a scene singleton whose state is currentBoardingID.
 * DisplayInGameOnBoarding records a step and switches on its prompt objects by fixed index into
 * inGameOnBoardingObjs. Where the step is timed, it also stamps startTimer, and it then moves the
 * shared girl and tapping hand under the prompt. Each frame, Update checks the current step; once
 * the minimum wait has passed with a tap, or the maximum wait has passed, it calls
 * HideInGameOnBoarding and usually the next display. Hide switches prompts off, restores time
 * scale, writes Global completion flags and analytics, and clears Global.isTapped. Both animators
 * pick their triggers from currentBoardingID.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// The prompt array, animators and shared objects are wired in the Inspector and must be assigned
/// for the steps that use them. Only dragAnimator, level11OnboardinginCity7, InGameState.instance
/// and entry 46 of the prompt array are null-checked before use.
/// </summary>
public class OnBoarding : MonoBehaviour 
{
    /// <summary>
    /// Only LocalizeAgainOnboarding reads this, and only for city index 6. There its active
    /// children are searched for a Text to relocalize before the row 6 entries of
    /// onboardingObjectNum are tried. It may be left unassigned, because that search checks it for
    /// null first.
    /// </summary>
    public GameObject level11OnboardinginCity7;
    /// <summary>
    /// Backing field for the lazy singleton. Awake claims it for the first component to wake. A
    /// later duplicate neither replaces it nor is removed.
    /// </summary>
    private static OnBoarding _instance;
	public static OnBoarding instance
	{
		// A read before Awake, or after the claimed object is destroyed, falls back to a scene
		// search with FindObjectOfType, and the result is cached. Unity's overloaded == reports a
		// destroyed object as null, which is why the second case is caught.
		get
		{
			if(_instance == null)
			{
				_instance = FindObjectOfType<OnBoarding>();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Each value is an index into inGameOnBoardingObjs naming a prompt whose text
	/// LocalizeAgainOnboarding refreshes, and the row is picked by Global.cityID. Only a prefix of
	/// each row is read: all 9 entries of row 0, the first 5 of row 1, the first entry of rows 2 to
	/// 5 and the first 4 of row 6. So the trailing zeros of rows 1 to 5 are never read.
	/// </summary>
	public static int[,] onboardingObjectNum = new int[7,9]	// first value here primarily has 7 elements here which signifies cities count and 
	{															//second has 9 elements in it which represents onboarding objects count 
		{35,24,25,45,1,11,15,19,31},
		{45,91,100,102,111,0,0,0,0},
		{99,0,0,0,0,0,0,0,0},
		{45,0,0,0,0,0,0,0,0},
		{45,0,0,0,0,0,0,0,0},
		{45,0,0,0,0,0,0,0,0},
		{45,0,11,15,0,0,0,0,0}
	};
	
	/// <summary>
	/// Hidden when the ourFirstStop prompt is displayed and shown again when that prompt is
	/// dismissed, together with the city-selected analytics event.
	/// </summary>
	public GameObject city1Button;
	public GameObject city2Button;
	
	/// <summary>
	/// customerHandler and gameManager are switched on by SwitchOffBoardingAndStartLevel. That
	/// happens when Update finishes one of the introduction steps that end the tutorial phase, such
	/// as the cheese, olive, basil, cheesecake, bruschetta and peach tea steps.
	/// </summary>
	public GameObject customerHandler;
	public GameObject gameManager;
	/// <summary>
	/// Holds every prompt GameObject, addressed by fixed indexes from 0 to 146, so the Inspector
	/// order must match the numbers used in the display and hide switches.
	/// SetOnboadingGirlAndHandPosition also indexes this array by the enum value of the step being
	/// shown. The entry at (int)id is therefore where it looks for the girl and hand anchor
	/// children.
	/// </summary>
	public GameObject[] inGameOnBoardingObjs;
	/// <summary>
	/// Set true when the garlic bread prompt is displayed. In this class only Awake, the two
	/// ran-out dismissals in Update and CollectAllCoins set it back to false.
	/// </summary>
	public bool disableTimer;
	/// <summary>
	/// Raised by the exterior item steps, the mission steps and statsEarningInfo, and lowered when
	/// the level-up, exterior, stats, sale and grilled corn steps end. Update forces it true on
	/// every frame while a mission tap prompt is current.
	/// </summary>
	public bool onBoardingPlaying;
	[HideInInspector]
	public bool orderedPastaFirstTime;
	[HideInInspector]
	public bool orderedCoffeeFirstTime;
	[HideInInspector]
	public bool orderedGarlicBreadFirstTime;
	[HideInInspector]
	public bool spawnSecondCustomerForOnBoarding;
	
	[HideInInspector]
	public bool burnedPastaFirstTime;
	/// <summary>
	/// Of these first-time flags, this is the only one written in this class: dismissing
	/// levelUpMsg2 sets it back to false.
	/// </summary>
	[HideInInspector]
	public bool levelUpFirstTime;
	[HideInInspector]
	public bool orderedLemonTeaFirstTime;
	
	[HideInInspector]
	public bool pizzaOrderedFirstTime;
	[HideInInspector]
	public bool pizzaBakeWithOliveTutorial;
	[HideInInspector]
	public bool orderedMashPotatoFirstTime;
	[HideInInspector]
	public bool orderedPorkChopsFirstTime;
	[HideInInspector]
	public bool orderedMacCheeseFirstTime;
	[HideInInspector]
	public bool orderedCornDogFirstTime;
	
	/// <summary>
	/// Time stamp taken when a timed step is displayed, read either from Time.time or from
	/// Time.unscaledTime depending on the step. Update must subtract it from the same clock the
	/// display used. Steps that set Time.timeScale to 0 use the unscaled clock, because Time.time
	/// stops advancing while the scale is 0 and the wait would never end.
	/// </summary>
	[HideInInspector]
	public float startTimer;
	/// <summary>
	/// Not set in this class. When a ran-out prompt or the collect-all-coins prompt is dismissed,
	/// CustomerHandler.instance.startTime is pushed forward by Time.time minus this value. For
	/// example, a stamp of 100 and a dismissal at 112 add 12 seconds to the customer start time.
	/// </summary>
	[HideInInspector]
	public float timeBeforeOnBoarding;
	
	public InGameBoardingIDs currentBoardingID;
	public InGameBoardingIDs previousBoardingID;
	
	public GameObject pauseBtn;
	/// <summary>
	/// Shown by Update when the player taps during a cooking wait step while the menu is in the
	/// in-game state. Nothing in this class hides it again.
	/// </summary>
	public GameObject hourGlassObject;
	
	/// <summary>
	/// onBoardingWaitTime is the number of seconds before a tap may advance a timed step, and
	/// maxWaitTime is the number of seconds after which the step advances without any tap. With
	/// values 2 and 5, a tap at 1 second is ignored and a tap at 3 seconds advances the step. With
	/// no tap at all, the step advances on the first frame after 5 seconds.
	/// </summary>
	public float onBoardingWaitTime;
	public float maxWaitTime;
	/// <summary>
	/// Raised by the steps that can be tapped through and lowered again by their Hide cases. This
	/// class only writes the flag and never reads it.
	/// </summary>
	public bool onBoardingIsSkippable;

	/// <summary>
	/// The drag hint is shown and hidden through the parent object of this animator, not the
	/// animator itself. Every use of the reference is guarded against null.
	/// </summary>
	public Animator dragAnimator;
	public Animator girlAnimator;
	/// <summary>
	/// girlObject and handTapObject are single shared objects that SetOnboadingGirlAndHandPosition
	/// re-parents under whichever prompt is being shown. A new step therefore takes them away from
	/// the previous prompt whenever the new prompt has anchors for them.
	/// </summary>
	public GameObject girlObject;
	public GameObject handTapObject;																	
	/// <summary>
	/// Burner index for the burnt-sauce drag hint, set by DisplayBurntSauceTutorial.
	/// ToggleDragAnimation maps 0 to 7 onto burner triggers and starts no trigger for any other
	/// value.
	/// </summary>
	private int fryingPanID;
	
	/// <summary>
	/// Never reset in this class, so the disappointed reaction to burnt sauce plays at most once
	/// for the life of this component.
	/// </summary>
	private bool isDisappointedAnimatedOnce = false;

	/// <summary>
	/// Unscaled seconds accumulated by DisplayOnBoardingAfterDelay. It is shared by all of its
	/// running chains and reset to zero only when one of them fires.
	/// </summary>
	private float counter;
	
	/// <summary>
	/// Claims the singleton slot, resets the step and timer flag, and hides the drag hint, so other
	/// components that read instance see a clean starting state.
	/// </summary>
	void Awake() 
	{
		if(_instance == null)
		{
			_instance = this;
		}
		
		// defaultID has no case in Update, so starting here keeps Update from acting until a step
		// is displayed.
		currentBoardingID = InGameBoardingIDs.defaultID;
		disableTimer = false;
		
		// The drag hint container starts hidden, and ToggleDragAnimation shows it again for the
		// steps that need it.
		if(dragAnimator != null)
			dragAnimator.gameObject.transform.parent.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Places the shared hand and girl for the step by copying the transforms of anchor children
	/// under inGameOnBoardingObjs[(int)id], trying the _Right name before the _Left name. It runs
	/// after every DisplayInGameOnBoarding switch, so the hand ripple is re-enabled here even for
	/// steps whose case called ToggleDragAnimation, which turns the ripple off.
	/// </summary>
	private void SetOnboadingGirlAndHandPosition(InGameBoardingIDs id)
	{

			Transform localHandTap = inGameOnBoardingObjs[(int)id].transform.FindChild("Tapping_Hand_Right");
			if (localHandTap==null)
			{
				localHandTap=inGameOnBoardingObjs[(int)id].transform.FindChild("Tapping_Hand_Left");
			}

			// Unscaled update mode keeps the tap animation playing during the steps that set
			// Time.timeScale to 0.
			handTapObject.transform.GetChild(0).GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;
			handTapObject.transform.GetChild(0).FindChild("Tap With Ripple").gameObject.SetActive(true);
			// If the prompt has no hand anchor, the hand is neither moved nor activated here and
			// keeps its previous parent and active state.
			if (localHandTap!=null)
			{
				handTapObject.transform.SetParent(inGameOnBoardingObjs[(int)id].transform);
				handTapObject.transform.localScale=localHandTap.localScale;
				handTapObject.transform.localRotation=localHandTap.localRotation;
				// ComputeSize runs after the hand is re-parented and before its anchors are
				// copied, and only when an InGameState instance exists.
				if(InGameState.instance!=null)
					InGameState.instance.ComputeSize();
				// A UI anchor has its anchors and anchored position copied. For a non-UI anchor,
				// its local position is used as the anchored position instead, so handTapObject
				// needs a RectTransform in both cases.
				if (localHandTap.GetComponent<RectTransform>()!=null)
				{
					handTapObject.GetComponent<RectTransform>().anchoredPosition=localHandTap.GetComponent<RectTransform>().anchoredPosition;
					handTapObject.GetComponent<RectTransform>().anchorMax=localHandTap.GetComponent<RectTransform>().anchorMax;
					handTapObject.GetComponent<RectTransform>().anchorMin=localHandTap.GetComponent<RectTransform>().anchorMin;
				}
				else
					handTapObject.GetComponent<RectTransform>().anchoredPosition=localHandTap.localPosition;
				handTapObject.SetActive(true);
			}
			
			Transform localGirlTrans = inGameOnBoardingObjs[(int)id].transform.FindChild("Girl Object_Right");
			if (localGirlTrans==null)
			{
				localGirlTrans=inGameOnBoardingObjs[(int)id].transform.FindChild("Girl Object_Left");
			}
			// As with the hand, a prompt without a girl anchor leaves the girl where she was and
			// skips the animation call.
			if (localGirlTrans!=null)
			{
				girlObject.transform.SetParent(inGameOnBoardingObjs[(int)id].transform);
				girlObject.transform.localPosition=localGirlTrans.localPosition;
				girlObject.transform.localScale=localGirlTrans.localScale;
				girlObject.transform.localRotation=localGirlTrans.localRotation;
				// Sibling index 1 places the girl right after the prompt's first child. In UI draw
				// order she therefore renders over that child and under any later siblings.
				girlObject.transform.SetSiblingIndex(1);
				girlObject.SetActive(true);
				// ToggleGirlAnimation chooses its trigger from currentBoardingID, which
				// DisplayInGameOnBoarding has already set to this step.
				ToggleGirlAnimation();
			}

	}
	
	/// <summary>
	/// Shows the prompt for one step. currentBoardingID is written first because Update and the
	/// ToggleDragAnimation calls inside the cases both switch on it. An id with no case still
	/// becomes current and still gets the girl and hand placement at the end.
	/// </summary>
	public void DisplayInGameOnBoarding(InGameBoardingIDs id)
	{
		currentBoardingID =  id;
		switch(id)
		{
			case InGameBoardingIDs.firstCustomerCameMsg:
				// Uses scaled time, which matches the Time.time test for this step in Update.
				// Object 2 goes off when this step is dismissed. Objects 0 and 1 stay on through
				// the later pasta steps until the pastaReadyToServeMsg and firstEarningMsg
				// dismissals switch them off.
				startTimer = Time.time;
				onBoardingIsSkippable = true;
				inGameOnBoardingObjs[0].SetActive(true);
				inGameOnBoardingObjs[1].SetActive(true);
				inGameOnBoardingObjs[2].SetActive(true);
			break;
			case InGameBoardingIDs.tapOnPastaMsg:
				// The pasta steps between here and firstEarningMsg have no case in Update. They
				// change only through direct calls to DisplayInGameOnBoarding and
				// HideInGameOnBoarding.
				inGameOnBoardingObjs[3].SetActive(true);
				break;
			case InGameBoardingIDs.tapOnRedSauceMsg:
				inGameOnBoardingObjs[4].SetActive(true);
				break;
			case InGameBoardingIDs.sauceWillNeedSomeTimeMsg:
				inGameOnBoardingObjs[5].SetActive(true);
				break;
			case InGameBoardingIDs.tapNPourRedSauceMsg:
				// Because currentBoardingID is already this step, ToggleDragAnimation picks the
				// Tap and Pour clip.
				ToggleDragAnimation();
				inGameOnBoardingObjs[6].SetActive(true);
				break;
			case InGameBoardingIDs.pourRedSauceHereMsg:
				ToggleDragAnimation();
				inGameOnBoardingObjs[7].SetActive(true);
				break;
			case InGameBoardingIDs.pastaReadyToServeMsg:
				ToggleDragAnimation();
				inGameOnBoardingObjs[8].SetActive(true);
				// Object 1 is switched back on if anything has turned it off since the first
				// customer step. It finally goes off when this step is dismissed.
				if(!inGameOnBoardingObjs[1].activeSelf)
				{
					inGameOnBoardingObjs[1].SetActive(true);
				}
				break;
			case InGameBoardingIDs.dropPastaHereMsg:
				ToggleDragAnimation();
				inGameOnBoardingObjs[9].SetActive(true);
				break;
			case InGameBoardingIDs.firstEarningMsg:
				// firstEarningMsg has no case in ToggleDragAnimation, so this call falls to its
				// default and hides the drag hint container.
				ToggleDragAnimation();
				inGameOnBoardingObjs[10].SetActive(true);
				break;

			case InGameBoardingIDs.customerWantsCoffeeMsg:
				// This step is one of Update's cooking waits, so a tap while it is shown brings up
				// the hourglass instead of advancing the step.
				inGameOnBoardingObjs[11].SetActive(true);
				inGameOnBoardingObjs[12].SetActive(true);
			// The analytics event is sent only once, because the Global flag is set before the
			// event goes out.
			if (!Global.IsFTUE015) {
				Global.IsFTUE015 = true;
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_coffee_prompt_shown);
			}
				break;
			case InGameBoardingIDs.coffeeReadyTapAndHandOverMsg:
				ToggleDragAnimation();
				// Object 11, shown with the coffee request, is re-enabled here if needed. It goes
				// off together with object 14 when dropCoffeeHereMsg is dismissed.
				inGameOnBoardingObjs[13].SetActive(true);

				if(!inGameOnBoardingObjs[11].activeSelf)
				{
					inGameOnBoardingObjs[11].SetActive(true);
				}
				break;
			case InGameBoardingIDs.dropCoffeeHereMsg:
				ToggleDragAnimation();
				inGameOnBoardingObjs[14].SetActive(true);
				break;
		
			case InGameBoardingIDs.sauceBurnedMsg:
				// The drag clip for this step depends on fryingPanID, which
				// DisplayBurntSauceTutorial sets just before calling here. A direct call reuses
				// whichever burner was set last, which is 0 if none has been set.
				ToggleDragAnimation();
				inGameOnBoardingObjs[15].SetActive(true);
				inGameOnBoardingObjs[16].SetActive(true);
				break;
			case InGameBoardingIDs.dropSauceInDustbinMsg:
				ToggleDragAnimation();
				inGameOnBoardingObjs[17].SetActive(true);

				if(!inGameOnBoardingObjs[15].activeSelf)
				{
					inGameOnBoardingObjs[15].SetActive(true);
				}
				break;
				
			case InGameBoardingIDs.levelUpMsg1:
				// Clearing the tap flag before stamping the time stops a tap made before the
				// prompt appeared from counting. The unscaled clock matches Update's test for both
				// level-up steps.
				Global.isTapped = false;
				startTimer = Time.unscaledTime;
				inGameOnBoardingObjs[18].SetActive(true);
				break;
			case InGameBoardingIDs.levelUpMsg2:
				Global.isTapped = false;
				startTimer = Time.unscaledTime;
				// The second level-up message uses object 46, and its Hide case null-checks that
				// entry before switching it off.
				inGameOnBoardingObjs[46].SetActive(true);
				break;
		
			case InGameBoardingIDs.makeGarlicBreadMsg:
				disableTimer = true;
				inGameOnBoardingObjs[19].SetActive(true);
				inGameOnBoardingObjs[20].SetActive(true);
				break;
			case InGameBoardingIDs.waitTillGarlicBreaReadyMsg:
				// Another cooking wait that falls under Update's hourglass case; a tap here does
				// not advance the step.
				inGameOnBoardingObjs[21].SetActive(true);
				break;
			case InGameBoardingIDs.garlicBreadReadyMsg:
				ToggleDragAnimation();
				inGameOnBoardingObjs[22].SetActive(true);
				if(!inGameOnBoardingObjs[19].activeSelf)
				{
					inGameOnBoardingObjs[19].SetActive(true);
				}
				break;
			case InGameBoardingIDs.dropGarlicBreadMsg:
				 ToggleDragAnimation();
				inGameOnBoardingObjs[23].SetActive(true);
				break;

			case InGameBoardingIDs.canAddCheese:
				// Pausing with a time scale of 0 is why this step stamps Time.unscaledTime.
				// HideInGameOnBoarding sets the time scale back to 1.
				Time.timeScale=0;
				Global.isTapped = false;
				onBoardingIsSkippable = true;
				startTimer = Time.unscaledTime;
				inGameOnBoardingObjs[24].SetActive(true);
				break;

			case InGameBoardingIDs.canAddOlives:
				// Unlike canAddCheese, this step does not pause the game. Its Hide case still sets
				// the time scale to 1, and Update still measures it with the unscaled clock.
				Global.isTapped = false;
				onBoardingIsSkippable = true;
				startTimer = Time.unscaledTime;
				inGameOnBoardingObjs[25].SetActive(true);
				break;
			
			case InGameBoardingIDs.newlemonIcedTeatoMenu:
				// Object 26 stays on through the lemon tea steps and goes off when
				// dropLemonTeaHere is dismissed. None of these steps calls the drag hint.
				inGameOnBoardingObjs[26].SetActive(true);
				inGameOnBoardingObjs[27].SetActive(true);				
				break;
			case InGameBoardingIDs.waitForLemonTeaToFill:
				inGameOnBoardingObjs[28].SetActive(true);
				break;
			case InGameBoardingIDs.lemonTeaReadyToServe:
				inGameOnBoardingObjs[29].SetActive(true);
				if(!inGameOnBoardingObjs[26].activeSelf)
				{
					inGameOnBoardingObjs[26].SetActive(true);
				}
				break;
			case InGameBoardingIDs.dropLemonTeaHere:
				inGameOnBoardingObjs[30].SetActive(true);
				break;	

			case InGameBoardingIDs.onceCheeseCakeMsg:
				// The cheesecake intro runs on scaled time. The three follow-up cheesecake steps
				// pause the game and switch to the unscaled clock, and Update measures each step
				// with the same clock its display used.
				Global.isTapped = false;
				onBoardingIsSkippable = true;
				startTimer = Time.time;
				inGameOnBoardingObjs[31].SetActive(true);
				inGameOnBoardingObjs[52].SetActive(true);
				break;

			case InGameBoardingIDs.youCanServeCheeseCake:
				// Object 31 is shared with onceCheeseCakeMsg and goes off again when
				// youGotCheeseCakeFree is dismissed.
				Time.timeScale=0;
				Global.isTapped = false;
				onBoardingIsSkippable = true;
				startTimer = Time.unscaledTime;
				inGameOnBoardingObjs[31].SetActive(true);
				inGameOnBoardingObjs[32].SetActive(true);
				break;

			case InGameBoardingIDs.servingCheeseCakeIsOptional:
				Time.timeScale=0;
				Global.isTapped = false;
				onBoardingIsSkippable = true;
				startTimer = Time.unscaledTime;
				inGameOnBoardingObjs[33].SetActive(true);
				break;

			case InGameBoardingIDs.youGotCheeseCakeFree:
				Time.timeScale=0;
				Global.isTapped = false;
				onBoardingIsSkippable = true;
				startTimer = Time.unscaledTime;
				inGameOnBoardingObjs[34].SetActive(true);
				break;
			
			case InGameBoardingIDs.ranOutOfCheeseCakes:
				// No startTimer is stamped, because Update dismisses this step on a tap alone.
				// ComputeSize runs after the prompt is switched on, and print writes the prompt
				// object's name to the log.
				onBoardingIsSkippable = true;

				Global.isTapped = false;
				inGameOnBoardingObjs[35].SetActive(true);
				InGameState.instance.ComputeSize();
				print("A"+inGameOnBoardingObjs[35].gameObject.name);
				break;
			
			case InGameBoardingIDs.onceBruschettaMsg:
				// The bruschetta steps mirror the cheesecake ones using objects 47 to 53. They
				// never change Time.timeScale and use scaled time throughout.
				Global.isTapped = false;
				onBoardingIsSkippable = true;
				startTimer = Time.time;
				inGameOnBoardingObjs[47].SetActive(true);
				inGameOnBoardingObjs[53].SetActive(true);
				break;

			case InGameBoardingIDs.youCanServeBruschetta:
				Global.isTapped = false;
				onBoardingIsSkippable = true;
				startTimer = Time.time;
				inGameOnBoardingObjs[47].SetActive(true);
				inGameOnBoardingObjs[48].SetActive(true);
				break;

			case InGameBoardingIDs.servingBruschettaIsOptional:
				Global.isTapped = false;
				onBoardingIsSkippable = true;
				startTimer = Time.time;
				inGameOnBoardingObjs[49].SetActive(true);
				break;

			case InGameBoardingIDs.youGotBruschettaFree:
				Global.isTapped = false;
				onBoardingIsSkippable = true;
				startTimer = Time.time;
				inGameOnBoardingObjs[50].SetActive(true);
				break;
			
			case InGameBoardingIDs.ranOutOfBruschetta:
				onBoardingIsSkippable = true;

				Global.isTapped = false;
				inGameOnBoardingObjs[51].SetActive(true);
				break;

		//WhiteSaucePasta On Boarding Round 2

		case InGameBoardingIDs.youCanServeWhiteSaucePasta:
			// These prompts sit under a container that may be inactive. A child only appears when
			// its parent is active as well, so the parent is switched on first.
			if (!inGameOnBoardingObjs[69].transform.parent.gameObject.activeSelf) {
				inGameOnBoardingObjs[69].transform.parent.gameObject.SetActive(true);
			}
			inGameOnBoardingObjs[69].SetActive(true);
			if (!Global.IsFTUE027_WhiteSaucePastaFTUEPrompt) {
				Global.IsFTUE027_WhiteSaucePastaFTUEPrompt = true;
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_white_sauce_pasta_prompt);
						}
						break;
		case InGameBoardingIDs.tapOnWhiteSauce:
			if (!inGameOnBoardingObjs[70].transform.parent.gameObject.activeSelf) {
				inGameOnBoardingObjs[70].transform.parent.gameObject.SetActive(true);
			}
			inGameOnBoardingObjs[70].SetActive(true);
			break;
		case InGameBoardingIDs.whiteSauceIsCooking:
			if (!inGameOnBoardingObjs[71].transform.parent.gameObject.activeSelf) {
				inGameOnBoardingObjs[71].transform.parent.gameObject.SetActive(true);
			}
			inGameOnBoardingObjs[71].SetActive(true);
			break;
		case InGameBoardingIDs.whiteSauceIsReady:
			if (!inGameOnBoardingObjs[72].transform.parent.gameObject.activeSelf) {
				inGameOnBoardingObjs[72].transform.parent.gameObject.SetActive(true);
			}
			ToggleDragAnimation();
			inGameOnBoardingObjs[72].SetActive(true);
			break;
		case InGameBoardingIDs.pourWhiteSauceHere:
			ToggleDragAnimation();
			if (!inGameOnBoardingObjs[73].transform.parent.gameObject.activeSelf) {
				inGameOnBoardingObjs[73].transform.parent.gameObject.SetActive(true);
			}
			inGameOnBoardingObjs[73].SetActive(true);
			break;
		case InGameBoardingIDs.tapOnWhiteSauceAgain:
		
			// The drag hint left over from the pour steps is hidden directly here rather than
			// through ToggleDragAnimation.
			if (dragAnimator != null)
				dragAnimator.gameObject.transform.parent.gameObject.SetActive (false);
			if (!inGameOnBoardingObjs[78].transform.parent.gameObject.activeSelf) {
				inGameOnBoardingObjs[78].transform.parent.gameObject.SetActive(true);
			}
			inGameOnBoardingObjs[78].SetActive(true);
			break;
		case InGameBoardingIDs.extraWhiteSauce:
			inGameOnBoardingObjs[74].SetActive(true);
			break;
		case InGameBoardingIDs.savedByFoodWarmer:
			ToggleDragAnimation();
			inGameOnBoardingObjs[75].SetActive(true);
			break;
		case InGameBoardingIDs.foodWarmerIntro:
			inGameOnBoardingObjs[76].SetActive(true);
			break;
		case InGameBoardingIDs.basilIntro:
			// Pauses the game like canAddCheese and uses the unscaled clock. When Update ends this
			// step, it marks basil done and restarts the level.
			Time.timeScale=0;
			Global.isTapped = false;
			onBoardingIsSkippable = true;
			startTimer = Time.unscaledTime;
			inGameOnBoardingObjs[77].SetActive(true);
			break;

				//--Shop On Boarding
			case InGameBoardingIDs.onceCheeseCakeMsgUI:
				// The shop variants use scaled time and never pause the game or mark the step
				// skippable. Update ends their chains by resetting currentBoardingID itself
				// instead of calling SwitchOffBoardingAndStartLevel.
				Global.isTapped = false;
				startTimer = Time.time;
				inGameOnBoardingObjs[54].SetActive(true);
				inGameOnBoardingObjs[62].SetActive(true);
				break;

			case InGameBoardingIDs.youCanServeCheeseCakeUI:
				Global.isTapped = false;
				startTimer = Time.time;
				inGameOnBoardingObjs[54].SetActive(true);
				inGameOnBoardingObjs[55].SetActive(true);
				break;

			case InGameBoardingIDs.servingCheeseCakeIsOptionalUI:
				Global.isTapped = false;
				startTimer = Time.time;
				inGameOnBoardingObjs[56].SetActive(true);
				break;

			case InGameBoardingIDs.youGotCheeseCakeFreeUI:
				Global.isTapped = false;
				startTimer = Time.time;
				inGameOnBoardingObjs[57].SetActive(true);
				break;
			
			case InGameBoardingIDs.onceBruschettaMsgUI:
			Global.isTapped = false;
			startTimer = Time.time;
			inGameOnBoardingObjs[58].SetActive(true);
			inGameOnBoardingObjs[63].SetActive(true);
			break;
			
			case InGameBoardingIDs.youCanServeBruschettaUI:
			Global.isTapped = false;
			startTimer = Time.time;
			inGameOnBoardingObjs[58].SetActive(true);
			inGameOnBoardingObjs[59].SetActive(true);
			break;
			
			case InGameBoardingIDs.servingBruschettaIsOptionalUI:
			Global.isTapped = false;
			startTimer = Time.time;
			inGameOnBoardingObjs[60].SetActive(true);
			break;
			
			case InGameBoardingIDs.youGotBruschettaFreeUI:
			Global.isTapped = false;
			startTimer = Time.time;
			inGameOnBoardingObjs[61].SetActive(true);
			break;
			
		case InGameBoardingIDs.peachTeaUnlocked:
			Global.isTapped = false;
			onBoardingIsSkippable = true;
			startTimer = Time.time;
			inGameOnBoardingObjs[36].SetActive(true);
			break;
		
		case InGameBoardingIDs.bruschettaUnlocked:
			Global.isTapped = false;
			onBoardingIsSkippable = true;
			startTimer = Time.time;
			inGameOnBoardingObjs[37].SetActive(true);
			break;
		
		case InGameBoardingIDs.welcomeToFoodTruckStory:
				// Invoke retriggers the girl animation 0.2 seconds after this call. That comes in
				// addition to the immediate call made when SetOnboadingGirlAndHandPosition finds a
				// girl anchor.
				this.Invoke("ToggleGirlAnimation",0.2f);
			Global.isTapped = false;
			startTimer = Time.time;
			inGameOnBoardingObjs[38].SetActive(true);
			break;
		
		case InGameBoardingIDs.ourFirstStop:
			this.Invoke("ToggleGirlAnimation",0.2f);
			Global.isTapped = false;
			// The city button stays hidden until ourFirstStop is dismissed; that dismissal shows
			// it again and sends the city-selected event.
			city1Button.SetActive(false);
			inGameOnBoardingObjs[39].SetActive(true);
			break;
		
		case InGameBoardingIDs.letsStartCooking:
			Global.isTapped = false;
			inGameOnBoardingObjs[40].SetActive(true);
			break;

					case InGameBoardingIDs.tapHereForUpgrade:
							Global.isTapped = false;
							// Object 41 stays on through withMoneyYouCanUpgrade and
							// thereAreTonsOfBenefits. It goes off together with object 44 when
							// tapOnTheUpgradeBtn is dismissed.
							inGameOnBoardingObjs[41].SetActive(true);
							inGameOnBoardingObjs[79].SetActive(true);
								break;
					
					case InGameBoardingIDs.withMoneyYouCanUpgrade:
							Global.isTapped = false;
							startTimer = Time.time;
							inGameOnBoardingObjs[41].SetActive(true);
							inGameOnBoardingObjs[42].SetActive(true);
							if (!Global.IsFTUE022) {
				Global.IsFTUE022 = true;
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_first_upgrade_prompt1);
							}
							break;
					
					case InGameBoardingIDs.thereAreTonsOfBenefits:
							Global.isTapped = false;
							startTimer = Time.time;
							inGameOnBoardingObjs[43].SetActive(true);
				if (!Global.IsFTUE023) {
					Global.IsFTUE023 = true;
					AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_first_upgrade_prompt2);
				}
				break;
					
					case InGameBoardingIDs.tapOnTheUpgradeBtn:
								Global.isTapped = false;
								inGameOnBoardingObjs[44].SetActive(true);
								break;
					
		case InGameBoardingIDs.collectAllCoins:
			Global.isTapped = false;
			onBoardingIsSkippable = true;
			
			inGameOnBoardingObjs[45].SetActive(true);
			break;

		case InGameBoardingIDs.achievementTapOnMissionBtn:
			this.Invoke("ToggleGirlAnimation",0.2f);
			Global.isTapped = false;
				inGameOnBoardingObjs[64].SetActive(true);
				inGameOnBoardingObjs[65].SetActive(true);
				break;
		
		case InGameBoardingIDs.achievementClaimBtn:
			this.Invoke("ToggleGirlAnimation",0.2f);
			Global.isTapped = false;

			// The Claim button inside prompt 66 is enabled as the step is shown. Dismissing the
			// step then re-enables the Claim button on each entry of the achievement list.
			inGameOnBoardingObjs[66].transform.FindChild("Claim_Button").FindChild("Button").GetComponent<Button>().enabled = true; //Claim
				inGameOnBoardingObjs[66].SetActive(true);
				break;

		case InGameBoardingIDs.missionTapHereMsg1:
		this.Invoke("ToggleGirlAnimation",0.2f);
			Global.isTapped = false;
				inGameOnBoardingObjs[67].SetActive(true);
				break;
		
		case InGameBoardingIDs.missionTapHereMsg2:
		this.Invoke("ToggleGirlAnimation",0.2f);
			Global.isTapped = false;
				inGameOnBoardingObjs[68].SetActive(true);
				break;
		case InGameBoardingIDs.tapHereForExteriorUpgrade:
				Global.isTapped = false;
				if (!inGameOnBoardingObjs[80].transform.parent.gameObject.activeSelf) {
					inGameOnBoardingObjs[80].transform.parent.gameObject.SetActive(true);
				}
				inGameOnBoardingObjs[80].SetActive(true);
				break;
			
		case InGameBoardingIDs.selectAnExteriorItem:
				// The exterior item steps hold onBoardingPlaying true. It is lowered again when
				// instantExteriorItemDelivery is dismissed, either from Update or through its Hide
				// case.
				onBoardingPlaying = true;
				Global.isTapped = false;
				if (!inGameOnBoardingObjs[81].transform.parent.gameObject.activeSelf) {
					inGameOnBoardingObjs[81].transform.parent.gameObject.SetActive(true);
				}
				inGameOnBoardingObjs[81].SetActive(true);
				break;

		case InGameBoardingIDs.purchaseExteriorItem:
				onBoardingPlaying = true;
				Global.isTapped = false;
				if (!inGameOnBoardingObjs[82].transform.parent.gameObject.activeSelf) {
					inGameOnBoardingObjs[82].transform.parent.gameObject.SetActive(true);
				}
				inGameOnBoardingObjs[82].SetActive(true);
				break;

		case InGameBoardingIDs.waitForExteriorItemDelivery:
				onBoardingPlaying = true;
				Global.isTapped = false;
				startTimer = Time.time;
				onBoardingIsSkippable = true;
				// Prompt 80's parent container is switched on as well, so the upgrade container
				// stays visible under this message. Dismissing instantExteriorItemDelivery closes
				// both containers.
				if (!inGameOnBoardingObjs[80].transform.parent.gameObject.activeSelf) {
					inGameOnBoardingObjs[80].transform.parent.gameObject.SetActive(true);
				}	
				if (!inGameOnBoardingObjs[83].transform.parent.gameObject.activeSelf) {
					inGameOnBoardingObjs[83].transform.parent.gameObject.SetActive(true);
				}
				inGameOnBoardingObjs[83].SetActive(true);
				break;

		case InGameBoardingIDs.instantExteriorItemDelivery:
				onBoardingPlaying = true;
				Global.isTapped = false;
				startTimer = Time.time;
				onBoardingIsSkippable = true;
				if (!inGameOnBoardingObjs[80].transform.parent.gameObject.activeSelf) {
					inGameOnBoardingObjs[80].transform.parent.gameObject.SetActive(true);
				}
				if (!inGameOnBoardingObjs[84].transform.parent.gameObject.activeSelf) {
					inGameOnBoardingObjs[84].transform.parent.gameObject.SetActive(true);
				}
				inGameOnBoardingObjs[84].SetActive(true);
				break;

		case InGameBoardingIDs.statsOnBoarding:
				Global.isTapped = false;
				inGameOnBoardingObjs[85].SetActive(true);
				break;
		
		case InGameBoardingIDs.statsEarningInfo:

				Global.isTapped = false;
				if (!inGameOnBoardingObjs[86].transform.parent.gameObject.activeSelf) {
					inGameOnBoardingObjs[86].transform.parent.gameObject.SetActive(true);
				}
				inGameOnBoardingObjs[86].SetActive(true);
				break;
		
		case InGameBoardingIDs.statsInteriorUpgradeInfo:
			
				Global.isTapped = false;
				startTimer = Time.time;
				onBoardingIsSkippable = true;
				// Both upgrade info steps check prompt 86's parent container before switching on
				// their own objects 87 and 88.
				if (!inGameOnBoardingObjs[86].transform.parent.gameObject.activeSelf) {
					inGameOnBoardingObjs[86].transform.parent.gameObject.SetActive(true);
				}
				inGameOnBoardingObjs[87].SetActive(true);
				break;
		
		case InGameBoardingIDs.statsExteriorUpgradeInfo:

				Global.isTapped = false;
				startTimer = Time.time;
				onBoardingIsSkippable = true;
				if (!inGameOnBoardingObjs[86].transform.parent.gameObject.activeSelf) {
					inGameOnBoardingObjs[86].transform.parent.gameObject.SetActive(true);
				}
				inGameOnBoardingObjs[88].SetActive(true);
				break;
		
		case InGameBoardingIDs.buyExteriorUpgrades:

				Global.isTapped = false;
				startTimer = Time.time;
				onBoardingIsSkippable = true;
				if (!inGameOnBoardingObjs[89].transform.parent.gameObject.activeSelf) {
					inGameOnBoardingObjs[89].transform.parent.gameObject.SetActive(true);
				}
				inGameOnBoardingObjs[89].SetActive(true);
				break;
		case InGameBoardingIDs.roundPizzatapOnTheBaseMsg:
            // Objects 90 and 91 stay on through the whole round pizza sequence and go off when
            // roundPizzacollectMoneyMsg is dismissed. Object 92 goes off with this step.
            inGameOnBoardingObjs[90].transform.gameObject.SetActive(true);
            inGameOnBoardingObjs[91].transform.gameObject.SetActive(true);
            inGameOnBoardingObjs[92].transform.gameObject.SetActive(true);
            break;
                
            case InGameBoardingIDs.roundPizzaAddSomeCheeseMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[93].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.roundPizzaReadyForBakingMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[94].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.roundPizzaPlaceInTheOvenMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[95].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.roundPizzaIsBakingMsg:
			// Waiting steps hide the drag hint outright instead of calling ToggleDragAnimation,
			// which would otherwise show a clip.
			if (dragAnimator != null)
				dragAnimator.transform.parent.gameObject.SetActive (false);
            inGameOnBoardingObjs[96].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.roundPizzaIsDoneBakingMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[97].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.roundPizzaReadyToServeMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[98].transform.gameObject.SetActive(true);
            break;
           
            case InGameBoardingIDs.roundPizzacollectMoneyMsg:
			if (dragAnimator != null)
				dragAnimator.transform.parent.gameObject.SetActive (false);
            inGameOnBoardingObjs[99].transform.gameObject.SetActive(true);
            break;
          
            case InGameBoardingIDs.chickenWingsCookingMsg:
            // Both chicken wings objects go off together when this step is dismissed.
            inGameOnBoardingObjs[100].transform.gameObject.SetActive(true);
            inGameOnBoardingObjs[101].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.pizzaInAdvanceBakeMsg:
			// Object 102 stays on until pizzaInAdvanceAnotherCustomerMsg is dismissed, while
			// object 103 goes off with this step.
			inGameOnBoardingObjs[102].transform.gameObject.SetActive(true);
			inGameOnBoardingObjs[103].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.pizzaInAdvanceAddCheeseMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[104].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.pizzaInAdvancePlaceInOvenMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[105].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.pizzaInAdvanceDragMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[106].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.pizzaInAdvancewaitMsg:
			if (dragAnimator != null)
				dragAnimator.transform.parent.gameObject.SetActive (false);
            inGameOnBoardingObjs[107].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.pizzaInAdvanceReadyMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[108].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.pizzaInAdvancePlaceItOnTheTableTopMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[109].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.pizzaInAdvanceAnotherCustomerMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[110].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.tomatoSaucePizzaBaseSelectMsg:
            // Object 111 outlives this step. It goes off only when
            // tomatoSaucePizzaServeToTheCustomerMsg is dismissed after PizzaKitchenManager reports
            // that a pizza with olives was served.
            inGameOnBoardingObjs[111].transform.gameObject.SetActive(true);
            inGameOnBoardingObjs[112].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.tomatoSaucePizzaAddCheeseMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[113].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.tomatoSaucePizzaAddTomatoSauceToPizzaMsg:
			// In ToggleDragAnimation this step plays the Olive To Pizza clip.
			ToggleDragAnimation();
            inGameOnBoardingObjs[114].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.putOliveOnPizza:
            // No drag call is made here, so any drag hint left by the previous step stays in
            // whatever state it was.
            inGameOnBoardingObjs[115].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.tomatoSaucePizzaPizzaInOvenMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[116].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.tomatoSaucePizzaDragMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[117].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.tomatoSaucePizzaWaitMsg:
			if (dragAnimator != null)
				dragAnimator.transform.parent.gameObject.SetActive (false);
            inGameOnBoardingObjs[118].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.tomatoSaucePizzaPizzaReadyMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[119].transform.gameObject.SetActive(true);
            break;
            
            case InGameBoardingIDs.tomatoSaucePizzaServeToTheCustomerMsg:
			ToggleDragAnimation();
            inGameOnBoardingObjs[120].transform.gameObject.SetActive(true);
            break;
		
		case InGameBoardingIDs.takeATripOnCruiseRoyaleMsg:
			// The menu back action stays disabled until this prompt is dismissed.
			MenuSystem.isBackDisabled = true;
			inGameOnBoardingObjs[121].SetActive(true);
			break;
            
            case InGameBoardingIDs.tapOnForSaleButton:
                inGameOnBoardingObjs[122].transform.gameObject.SetActive(true);
                break;
            
            case InGameBoardingIDs.customerOrderMashPotato:
                // Logs the numeric value of this enum member.
                Debug.Log("ONBOARDING ID:\t"+(int)InGameBoardingIDs.customerOrderMashPotato);
				Global.isTapped = false;
                startTimer = Time.time;
                onBoardingIsSkippable = true;
                inGameOnBoardingObjs[123].SetActive(true);
                break;
            
            case InGameBoardingIDs.tapOnMashPotato:
				ToggleDragAnimation();
				Global.isTapped = false;
                inGameOnBoardingObjs[124].SetActive(true);
                break;
            
            case InGameBoardingIDs.dragMashPotatoToPlate:
				Global.isTapped = false;
                inGameOnBoardingObjs[125].SetActive(true);
                break;
            
            case InGameBoardingIDs.serveMashPotatoToCustomer:
				// The drag container is switched off and then straight back on by
				// ToggleDragAnimation. That call then sets the serve trigger unless the serve clip
				// is already playing.
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
                ToggleDragAnimation();
				Global.isTapped = false;
                inGameOnBoardingObjs[126].SetActive(true);
               break;
            
            // The opening steps of the mash potato, pork chop, mac and cheese and corn dog chains
            // are timed and skippable. Update hands each of them to its first tap step only while
            // the menu is in InGameState.
            case InGameBoardingIDs.timeToBBQ:
                Global.isTapped = false;
                startTimer = Time.time;
                onBoardingIsSkippable = true;
                inGameOnBoardingObjs[127].SetActive(true);
                break;
            
            case InGameBoardingIDs.tapOnPorkChop:
                // Update has no case for this step, so it stays current until another display or
                // hide call replaces it.
                Global.isTapped = false;
                inGameOnBoardingObjs[128].SetActive(true);
                break;
            
            case InGameBoardingIDs.porkChopCooking:
                Global.isTapped = false;
                inGameOnBoardingObjs[129].SetActive(true);
                break;
            
            case InGameBoardingIDs.tapOnPlate:
                Global.isTapped = false;
                inGameOnBoardingObjs[130].SetActive(true);
                break;
            
            case InGameBoardingIDs.dragPorkChopOnPlate:
                Global.isTapped = false;
				ToggleDragAnimation();
                inGameOnBoardingObjs[131].SetActive(true);
                break;
            
            case InGameBoardingIDs.servePorkChopToCustomer:
                Global.isTapped = false;
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
				ToggleDragAnimation();
                inGameOnBoardingObjs[132].SetActive(true);
                break;
            
            case InGameBoardingIDs.grilledCornIntro:
                Global.isTapped = false;
                startTimer = Time.time;
                onBoardingIsSkippable = true;
                inGameOnBoardingObjs[133].SetActive(true);
               break;
            
            case InGameBoardingIDs.macNCheeseOvenReady:
                Global.isTapped = false;
                startTimer = Time.time;
                onBoardingIsSkippable = true;
                inGameOnBoardingObjs[134].SetActive(true);
                break;
            
            case InGameBoardingIDs.tapOnOven:
                Global.isTapped = false;
                inGameOnBoardingObjs[135].SetActive(true);
                break;
            
            case InGameBoardingIDs.waitForMacNCheeseCooking:
               Global.isTapped = false;
                inGameOnBoardingObjs[136].SetActive(true);
                break;
            
            case InGameBoardingIDs.canPutRootBeerOnMacNCheese:
                Global.isTapped = false;
                startTimer = Time.time;
                onBoardingIsSkippable = true;
                inGameOnBoardingObjs[137].SetActive(true);
                break;
            
            case InGameBoardingIDs.tapOnRootBeer:
                Global.isTapped = false;
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
				ToggleDragAnimation();
                inGameOnBoardingObjs[138].SetActive(true);
                break;
            
            case InGameBoardingIDs.rootBeerOnThePlate:
                Global.isTapped = false;
                inGameOnBoardingObjs[139].SetActive(true);
                break;
            
            case InGameBoardingIDs.serveRootBeerToCustomer:
                Global.isTapped = false;
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
				ToggleDragAnimation();
               inGameOnBoardingObjs[140].SetActive(true);
                break;
            
            case InGameBoardingIDs.cornDogFryerAvailable:
                Global.isTapped = false;
                startTimer = Time.time;
                onBoardingIsSkippable = true;
                inGameOnBoardingObjs[141].SetActive(true);
                break;
            
            case InGameBoardingIDs.tapOnCornDogFryer:
                Global.isTapped = false;
                inGameOnBoardingObjs[142].SetActive(true);
                break;
            
            case InGameBoardingIDs.waitForCornDogCooking:
                Global.isTapped = false;
                inGameOnBoardingObjs[143].SetActive(true);
                break;
            
            case InGameBoardingIDs.tapOnGrilledPotatos:
                Global.isTapped = false;
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
				ToggleDragAnimation();
                inGameOnBoardingObjs[144].SetActive(true);
                break;
            
            case InGameBoardingIDs.dragGrilledPotatoOnCornDogPlate:
                Global.isTapped = false;
                inGameOnBoardingObjs[145].SetActive(true);
                break;
            
            case InGameBoardingIDs.serveCornDogToCustomer:
                Global.isTapped = false;
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
				ToggleDragAnimation();
                inGameOnBoardingObjs[146].SetActive(true);
                break;
               

		}
		// Every call ends here whatever the id, including ids that matched no case.
		SetOnboadingGirlAndHandPosition(id);
	}

	/// <summary>
	/// Switches off a step's prompt objects and records its completion. Most cases leave
	/// currentBoardingID unchanged, so unless the caller shows another step or resets the id,
	/// Update keeps matching the dismissed step. Only the achievement cases and the second mission
	/// case reset it to defaultID here; the first mission case moves on to the second.
	/// </summary>
	public void HideInGameOnBoarding(InGameBoardingIDs id)
	{
		switch(id)
		{
			case InGameBoardingIDs.firstCustomerCameMsg:
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[2].SetActive(false);
			// Global.isTapped still holds the dismissing tap at this point, because it is cleared
			// only after the switch. The event therefore records Manual after a tap and Auto after
			// a timeout.
			if (!Global.IsFTUE008_SecondPrompt) {
				Global.IsFTUE008_SecondPrompt = true;

				if (Global.isTapped) {
					Global.transitionType = "Manual";
				} else {
					Global.transitionType = "Auto";
				}
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_second_prompt);
			}
				break;
			case InGameBoardingIDs.tapOnPastaMsg:
				inGameOnBoardingObjs[3].SetActive(false);
				break;
			case InGameBoardingIDs.tapOnRedSauceMsg:
				inGameOnBoardingObjs[4].SetActive(false);
				break;
			case InGameBoardingIDs.sauceWillNeedSomeTimeMsg:
				inGameOnBoardingObjs[5].SetActive(false);
				break;
			case InGameBoardingIDs.tapNPourRedSauceMsg:
				inGameOnBoardingObjs[6].SetActive(false);
				break;
			case InGameBoardingIDs.pourRedSauceHereMsg:
				inGameOnBoardingObjs[7].SetActive(false);
				break;
			case InGameBoardingIDs.pastaReadyToServeMsg:
				inGameOnBoardingObjs[8].SetActive(false);
				inGameOnBoardingObjs[1].SetActive(false);
				break;
			case InGameBoardingIDs.dropPastaHereMsg:
				inGameOnBoardingObjs[9].SetActive(false);
				break;
			case InGameBoardingIDs.firstEarningMsg:
				inGameOnBoardingObjs[10].SetActive(false);
				inGameOnBoardingObjs[0].SetActive(false);
				break;
			case InGameBoardingIDs.customerWantsCoffeeMsg:
				inGameOnBoardingObjs[12].SetActive(false);
				break;
			case InGameBoardingIDs.coffeeReadyTapAndHandOverMsg:
				inGameOnBoardingObjs[13].SetActive(false);
				break;
			case InGameBoardingIDs.dropCoffeeHereMsg:
				// The drag hint and the coffee container, object 11, go off with the last coffee
				// step.
				if (dragAnimator != null)
					dragAnimator.gameObject.transform.parent.gameObject.SetActive (false);
				inGameOnBoardingObjs[14].SetActive(false);
				inGameOnBoardingObjs[11].SetActive(false);
				break;
			case InGameBoardingIDs.sauceBurnedMsg:
				inGameOnBoardingObjs[16].SetActive(false);
				break;
			case InGameBoardingIDs.dropSauceInDustbinMsg:

				if (dragAnimator != null)
					dragAnimator.gameObject.transform.parent.gameObject.SetActive (false);
				inGameOnBoardingObjs[17].SetActive(false);
			inGameOnBoardingObjs[15].SetActive(false);
			break;
				
			case InGameBoardingIDs.levelUpMsg1:
				inGameOnBoardingObjs[18].SetActive(false);
				break;
			case InGameBoardingIDs.levelUpMsg2:
				// Entry 46 is checked for null before use. This step also ends onboarding play and
				// marks the level-up tutorial as done.
				if(inGameOnBoardingObjs[46] != null)
				{
					inGameOnBoardingObjs[46].SetActive(false);
				}
				onBoardingPlaying = false;
				levelUpFirstTime = false;
				Global.isLevelUpOnBoardingDone = true;
				break;
		
			case InGameBoardingIDs.makeGarlicBreadMsg:
				inGameOnBoardingObjs[20].SetActive(false);
				break;
			case InGameBoardingIDs.waitTillGarlicBreaReadyMsg:
				inGameOnBoardingObjs[21].SetActive(false);
				break;
			case InGameBoardingIDs.garlicBreadReadyMsg:
			 // ToggleDragAnimation reads currentBoardingID, which Hide does not change. While the
			 // id is still garlicBreadReadyMsg, this call therefore shows the garlic bread drag
			 // hint again rather than hiding it.
			 ToggleDragAnimation();
				inGameOnBoardingObjs[22].SetActive(false);
				break;
			case InGameBoardingIDs.dropGarlicBreadMsg:
				
				if (dragAnimator != null)
					dragAnimator.gameObject.transform.parent.gameObject.SetActive (false);
				inGameOnBoardingObjs[23].SetActive(false);
				inGameOnBoardingObjs[19].SetActive(false);
				break;

			case InGameBoardingIDs.canAddCheese:
				// Undoes the pause set when canAddCheese was displayed.
				Time.timeScale=1;
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[24].SetActive(false);
				break;

			case InGameBoardingIDs.canAddOlives:
				Time.timeScale=1;
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[25].SetActive(false);
				break;
			
			case InGameBoardingIDs.newlemonIcedTeatoMenu:
				inGameOnBoardingObjs[27].SetActive(false);					
				break;
			case InGameBoardingIDs.waitForLemonTeaToFill:
				inGameOnBoardingObjs[28].SetActive(false);
				break;
			case InGameBoardingIDs.lemonTeaReadyToServe:
				inGameOnBoardingObjs[29].SetActive(false);
				break;
			case InGameBoardingIDs.dropLemonTeaHere:
				inGameOnBoardingObjs[30].SetActive(false);
				inGameOnBoardingObjs[26].SetActive(false);
				break;

			case InGameBoardingIDs.onceCheeseCakeMsg:
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[31].SetActive(false);
				inGameOnBoardingObjs[52].SetActive(false);
				break;

			case InGameBoardingIDs.youCanServeCheeseCake:
				Time.timeScale=1;
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[32].SetActive(false);
				break;

			case InGameBoardingIDs.servingCheeseCakeIsOptional:
				Time.timeScale=1;
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[33].SetActive(false);
				break;

			case InGameBoardingIDs.youGotCheeseCakeFree:
				Time.timeScale=1;
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[34].SetActive(false);
			// Also switches off object 31, which has stayed on since the cheesecake steps were
			// first shown.
			inGameOnBoardingObjs[31].SetActive(false);
				break;
			
			case InGameBoardingIDs.ranOutOfCheeseCakes:
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[35].SetActive(false);
				break;
			
			case InGameBoardingIDs.onceBruschettaMsg:
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[47].SetActive(false);
				inGameOnBoardingObjs[53].SetActive(false);
				break;

			case InGameBoardingIDs.youCanServeBruschetta:
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[48].SetActive(false);
				break;

			case InGameBoardingIDs.servingBruschettaIsOptional:
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[49].SetActive(false);
				break;
			
			case InGameBoardingIDs.youGotBruschettaFree:
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[47].SetActive(false);
				inGameOnBoardingObjs[50].SetActive(false);
				break;
			
			case InGameBoardingIDs.ranOutOfBruschetta:
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[51].SetActive(false);
				break;

		//WhiteSaucePasta On Boarding Round 2
		case InGameBoardingIDs.youCanServeWhiteSaucePasta:
				inGameOnBoardingObjs[69].SetActive(false);
				break;
		case InGameBoardingIDs.tapOnWhiteSauce:
				inGameOnBoardingObjs[70].SetActive(false);
				break;
		case InGameBoardingIDs.whiteSauceIsCooking:
				inGameOnBoardingObjs[71].SetActive(false);
				break;
		case InGameBoardingIDs.whiteSauceIsReady:
				inGameOnBoardingObjs[72].SetActive(false);
				break;
		case InGameBoardingIDs.pourWhiteSauceHere:
				inGameOnBoardingObjs[73].SetActive(false);
				break;
		case InGameBoardingIDs.tapOnWhiteSauceAgain:
				inGameOnBoardingObjs[78].SetActive(false);
				break;
		case InGameBoardingIDs.extraWhiteSauce:
				inGameOnBoardingObjs[74].SetActive(false);
				break;
		case InGameBoardingIDs.savedByFoodWarmer:
				inGameOnBoardingObjs[75].SetActive(false);
				break;
		case InGameBoardingIDs.foodWarmerIntro:
				inGameOnBoardingObjs[76].SetActive(false);
				break;
		case InGameBoardingIDs.basilIntro:
				Time.timeScale=1;
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[77].SetActive(false);
				break;
			//--Shop On Boarding
			case InGameBoardingIDs.onceCheeseCakeMsgUI:
			inGameOnBoardingObjs[54].SetActive(false);
			inGameOnBoardingObjs[62].SetActive(false);
			break;
		
		case InGameBoardingIDs.youCanServeCheeseCakeUI:
			inGameOnBoardingObjs[55].SetActive(false);
			break;
		
		case InGameBoardingIDs.servingCheeseCakeIsOptionalUI:
			inGameOnBoardingObjs[56].SetActive(false);
			break;
		
		case InGameBoardingIDs.youGotCheeseCakeFreeUI:
			inGameOnBoardingObjs[57].SetActive(false);
			inGameOnBoardingObjs[54].SetActive(false);
			break;
			
			case InGameBoardingIDs.onceBruschettaMsgUI:
			inGameOnBoardingObjs[58].SetActive(false);
			inGameOnBoardingObjs[63].SetActive(false);
			break;
			
			case InGameBoardingIDs.youCanServeBruschettaUI:
			inGameOnBoardingObjs[59].SetActive(false);
			break;
			
			case InGameBoardingIDs.servingBruschettaIsOptionalUI:
			inGameOnBoardingObjs[60].SetActive(false);
			break;
			
			case InGameBoardingIDs.youGotBruschettaFreeUI:
			inGameOnBoardingObjs[58].SetActive(false);
			inGameOnBoardingObjs[61].SetActive(false);
			break;
			//Peachtea and Bruschetta Special
		case InGameBoardingIDs.peachTeaUnlocked:
			onBoardingIsSkippable = false;
			inGameOnBoardingObjs[36].SetActive(false);
			break;
		
		case InGameBoardingIDs.bruschettaUnlocked:
			onBoardingIsSkippable = false;
			inGameOnBoardingObjs[37].SetActive(false);
			break;
		
		case InGameBoardingIDs.welcomeToFoodTruckStory:
			inGameOnBoardingObjs[38].SetActive(false);
			// The transition type is read before isTapped is cleared at the end of this method.
			// The UI second-prompt event is sent on every dismissal of this step, with no
			// first-time guard.
			Global.isWelcomingOnBoardingDone = true;
					if (Global.isTapped) {
				Global.transitionType = "Manual";
			} else {
				Global.transitionType = "Auto";
			}
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_ui_second_prompt);
			break;
		
		case InGameBoardingIDs.ourFirstStop:
			city1Button.SetActive(true);
			inGameOnBoardingObjs[39].SetActive(false);
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_city_selected);
			break;
		
		case InGameBoardingIDs.letsStartCooking:
			inGameOnBoardingObjs[40].SetActive(false);
			break;

		case InGameBoardingIDs.tapHereForUpgrade:
				inGameOnBoardingObjs[79].SetActive(false);
		break;
		
		case InGameBoardingIDs.withMoneyYouCanUpgrade:
				inGameOnBoardingObjs[42].SetActive(false);
				break;
		
		case InGameBoardingIDs.thereAreTonsOfBenefits:
				inGameOnBoardingObjs[43].SetActive(false);
			break;
		
		case InGameBoardingIDs.tapOnTheUpgradeBtn:
			inGameOnBoardingObjs[44].SetActive(false);
			inGameOnBoardingObjs[41].SetActive(false);
			if (!Global.IsFTUE024) {
				Global.IsFTUE024 = true;
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_first_upgrade_done);
			}
				break;
			
			case InGameBoardingIDs.collectAllCoins:
				onBoardingIsSkippable = false;
					inGameOnBoardingObjs[45].SetActive(false);
					break;
			
			case InGameBoardingIDs.achievementTapOnMissionBtn:
			// The girl animation is retriggered after 0.2 seconds, but currentBoardingID is reset
			// to defaultID below. By the time ToggleGirlAnimation runs it reads whichever step is
			// current then, falling to idle if none.
			this.Invoke("ToggleGirlAnimation",0.2f);
					inGameOnBoardingObjs[65].SetActive(false);
			if (!Global.IsFTUE019) {
				Global.IsFTUE019 = true;
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_achievements_opened);
			}
			currentBoardingID = InGameBoardingIDs.defaultID;
					break;
			
			case InGameBoardingIDs.achievementClaimBtn:
			this.Invoke("ToggleGirlAnimation",0.2f);
				
				// Re-enables the Claim button, the first child of each entry's claim object,
				// across the whole achievement list held by the menu's AchievementsState.
				for(int i=0;i<MenuSystem.instance.GetComponent<AchievementsState>().achievementUI.Length;i++)
				{
				MenuSystem.instance.GetComponent<AchievementsState>().achievementUI[i].claimButtonObject.transform.GetChild(0).GetComponent<Button>().enabled = true; //Claim
				}
				
					inGameOnBoardingObjs[64].SetActive(false);
					inGameOnBoardingObjs[66].SetActive(false);
			AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l1_achievement_reward_claimed);
			currentBoardingID = InGameBoardingIDs.defaultID;
					break;
			
			case InGameBoardingIDs.missionTapHereMsg1:
			// Dismissing the first mission prompt chains straight into the second. The trailing
			// isTapped reset runs after that display.
			Global.isTapped = false;
					inGameOnBoardingObjs[67].SetActive(false);
					onBoardingPlaying = true;
					DisplayInGameOnBoarding(InGameBoardingIDs.missionTapHereMsg2);
					break;
			
			case InGameBoardingIDs.missionTapHereMsg2:
			this.Invoke("ToggleGirlAnimation",0.2f);
			Global.isTapped = false;
					inGameOnBoardingObjs[68].SetActive(false);
			currentBoardingID = InGameBoardingIDs.defaultID;
					break;
		case InGameBoardingIDs.tapHereForExteriorUpgrade:
				inGameOnBoardingObjs[80].SetActive(false);
				break;
		
		case InGameBoardingIDs.selectAnExteriorItem:
				inGameOnBoardingObjs[81].SetActive(false);
				break;

		case InGameBoardingIDs.purchaseExteriorItem:
				inGameOnBoardingObjs[82].SetActive(false);
				break;

		case InGameBoardingIDs.waitForExteriorItemDelivery:
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[83].SetActive(false);
				break;

		case InGameBoardingIDs.instantExteriorItemDelivery:
			
				Global.isExteriorUpgradeOnBoardingDone = true;
			onBoardingPlaying = false;
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[84].SetActive(false);
			// Both parent containers opened by the exterior delivery steps are switched off here.
			// A pending player level-up is then shown through a coroutine that runs on this
			// component.
			if (inGameOnBoardingObjs[84].transform.parent.gameObject.activeSelf) {
				inGameOnBoardingObjs[84].transform.parent.gameObject.SetActive(false);
			}
			if (inGameOnBoardingObjs[80].transform.parent.gameObject.activeSelf) {
				inGameOnBoardingObjs[80].transform.parent.gameObject.SetActive(false);
			}
			if (Global.isPlayerLevelUp) {
				StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
            }
                
				break;

		case InGameBoardingIDs.statsOnBoarding:
				inGameOnBoardingObjs[85].SetActive(false);
				break;
			
			case InGameBoardingIDs.statsEarningInfo:
				inGameOnBoardingObjs[86].SetActive(false);
			
				// Marking the earning info done stops Update's statsExteriorUpgradeInfo case from
				// showing it again.
				Global.isStatEarningInfoOnBoardingDone = true;
			if (inGameOnBoardingObjs[86].transform.parent.gameObject.activeSelf) {
				inGameOnBoardingObjs[86].transform.parent.gameObject.SetActive(false);
			}
				break;
			
			case InGameBoardingIDs.statsInteriorUpgradeInfo:
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[87].SetActive(false);
			if (inGameOnBoardingObjs[87].transform.parent.gameObject.activeSelf) {
				inGameOnBoardingObjs[87].transform.parent.gameObject.SetActive(false);
			}
				break;
			
			case InGameBoardingIDs.statsExteriorUpgradeInfo:
				onBoardingIsSkippable = false;
				Global.isStatUpgradeInfoOnBoardingDone = true;
			onBoardingPlaying = false;
				inGameOnBoardingObjs[88].SetActive(false);
			if (inGameOnBoardingObjs[88].transform.parent.gameObject.activeSelf) {
				inGameOnBoardingObjs[88].transform.parent.gameObject.SetActive(false);
			}
				break;
			
			case InGameBoardingIDs.buyExteriorUpgrades:
				onBoardingPlaying = false;
				onBoardingIsSkippable = false;
				inGameOnBoardingObjs[89].SetActive(false);
				break;
		case InGameBoardingIDs.roundPizzatapOnTheBaseMsg:
			inGameOnBoardingObjs[92].transform.gameObject.SetActive(false);
			if (!Global.IsFTUE029_L2_FTUETapOnPizzaBase_Done) {
				Global.IsFTUE029_L2_FTUETapOnPizzaBase_Done = true;
				// Also records the step in slot 2 of Global.ftue_temp_container, alongside the
				// one-time analytics event.
				Global.ftue_temp_container[2] = true;
				AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l2_taponpizzabase_done);
			}
				break;
									case InGameBoardingIDs.roundPizzaAddSomeCheeseMsg:
													inGameOnBoardingObjs[93].transform.gameObject.SetActive(false);
													break;
					
					case InGameBoardingIDs.roundPizzaReadyForBakingMsg:
											inGameOnBoardingObjs[94].transform.gameObject.SetActive(false);
													break;
					
					case InGameBoardingIDs.roundPizzaPlaceInTheOvenMsg:
                        inGameOnBoardingObjs[95].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.roundPizzaIsBakingMsg:
                        inGameOnBoardingObjs[96].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.roundPizzaIsDoneBakingMsg:
                        inGameOnBoardingObjs[97].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.roundPizzaReadyToServeMsg:
                        inGameOnBoardingObjs[98].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.roundPizzacollectMoneyMsg:
                        inGameOnBoardingObjs[99].transform.gameObject.SetActive(false);
						inGameOnBoardingObjs[91].transform.gameObject.SetActive(false);
						inGameOnBoardingObjs[90].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.chickenWingsCookingMsg:
                        inGameOnBoardingObjs[101].transform.gameObject.SetActive(false);
                        inGameOnBoardingObjs[100].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.pizzaInAdvanceBakeMsg:
                        inGameOnBoardingObjs[103].transform.gameObject.SetActive(false);
						if (!Global.IsFTUE038_L2_FTUETapOnPizzaBase2_Done) {
							Global.IsFTUE038_L2_FTUETapOnPizzaBase2_Done = true;
							AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_l2_tap_on_pizzaBase2_done);
						}
                        break;
                    
                    case InGameBoardingIDs.pizzaInAdvanceAddCheeseMsg:
                        inGameOnBoardingObjs[104].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.pizzaInAdvancePlaceInOvenMsg:
                        inGameOnBoardingObjs[105].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.pizzaInAdvanceDragMsg:
                        inGameOnBoardingObjs[106].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.pizzaInAdvancewaitMsg:
                        inGameOnBoardingObjs[107].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.pizzaInAdvanceReadyMsg:
                        inGameOnBoardingObjs[108].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.pizzaInAdvancePlaceItOnTheTableTopMsg:
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
                        inGameOnBoardingObjs[109].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.pizzaInAdvanceAnotherCustomerMsg:
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
                        inGameOnBoardingObjs[110].transform.gameObject.SetActive(false);
						inGameOnBoardingObjs[102].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tomatoSaucePizzaBaseSelectMsg:
                        inGameOnBoardingObjs[112].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tomatoSaucePizzaAddCheeseMsg:
                        inGameOnBoardingObjs[113].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tomatoSaucePizzaAddTomatoSauceToPizzaMsg:
                        inGameOnBoardingObjs[114].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.putOliveOnPizza:
                        inGameOnBoardingObjs[115].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tomatoSaucePizzaPizzaInOvenMsg:
                        inGameOnBoardingObjs[116].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tomatoSaucePizzaDragMsg:
                        inGameOnBoardingObjs[117].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tomatoSaucePizzaWaitMsg:
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
                       inGameOnBoardingObjs[118].transform.gameObject.SetActive(false);
                       break;
                    
                    case InGameBoardingIDs.tomatoSaucePizzaPizzaReadyMsg:
                        inGameOnBoardingObjs[119].transform.gameObject.SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tomatoSaucePizzaServeToTheCustomerMsg:
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
                        inGameOnBoardingObjs[120].transform.gameObject.SetActive(false);
			// The olive-pizza flag is consumed here: it is reset to false, and prompt 111, which
			// has stayed on since the base selection step, goes off.
			if(PizzaKitchenManager.isPizzaWithOliveServedToCustomer)
			{
				PizzaKitchenManager.isPizzaWithOliveServedToCustomer = false;
				inGameOnBoardingObjs[111].transform.gameObject.SetActive(false);
			}
			break;
			case InGameBoardingIDs.takeATripOnCruiseRoyaleMsg:
				// Re-allows the back action blocked when takeATripOnCruiseRoyaleMsg was displayed,
				// and marks that tutorial as done.
				MenuSystem.isBackDisabled = false;
				Global.isCruiseRoyaleOnBoardingDone = true;
				inGameOnBoardingObjs[121].SetActive(false);
				break;
                   case InGameBoardingIDs.tapOnForSaleButton:
                        inGameOnBoardingObjs[122].transform.gameObject.SetActive(false);
						onBoardingPlaying = false;
                        break;
                        
                        case InGameBoardingIDs.customerOrderMashPotato:
                            onBoardingIsSkippable = false;
                            inGameOnBoardingObjs[123].SetActive(false);
                            break;
                     
                         case InGameBoardingIDs.tapOnMashPotato:
                         inGameOnBoardingObjs[124].SetActive(false);
                         break;
                        
                    case InGameBoardingIDs.dragMashPotatoToPlate:
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
                             inGameOnBoardingObjs[125].SetActive(false);
                             break;

                    case InGameBoardingIDs.serveMashPotatoToCustomer:
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
                        inGameOnBoardingObjs[126].SetActive(false);
					break;
                    
                    case InGameBoardingIDs.timeToBBQ:
                        onBoardingIsSkippable = false;
                        inGameOnBoardingObjs[127].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tapOnPorkChop:
                        inGameOnBoardingObjs[128].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.porkChopCooking:
                        inGameOnBoardingObjs[129].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tapOnPlate:
                        inGameOnBoardingObjs[130].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.dragPorkChopOnPlate:
                        inGameOnBoardingObjs[131].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.servePorkChopToCustomer:
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
                        inGameOnBoardingObjs[132].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.grilledCornIntro:
                        onBoardingIsSkippable = false;
				// Grilled corn is a single prompt, so dismissing it both marks it done and ends
				// onboarding play.
				onBoardingPlaying = false;
				Global.isGrilledCornOnBoardingDone = true;
                        inGameOnBoardingObjs[133].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.macNCheeseOvenReady:
                        onBoardingIsSkippable = false;
                        inGameOnBoardingObjs[134].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tapOnOven:
                        inGameOnBoardingObjs[135].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.waitForMacNCheeseCooking:
                        inGameOnBoardingObjs[136].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.canPutRootBeerOnMacNCheese:
                        inGameOnBoardingObjs[137].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tapOnRootBeer:
                        inGameOnBoardingObjs[138].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.rootBeerOnThePlate:
                        inGameOnBoardingObjs[139].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.serveRootBeerToCustomer:
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
                        inGameOnBoardingObjs[140].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.cornDogFryerAvailable:
                        onBoardingIsSkippable = false;
                        inGameOnBoardingObjs[141].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tapOnCornDogFryer:
                        inGameOnBoardingObjs[142].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.waitForCornDogCooking:
                        inGameOnBoardingObjs[143].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.tapOnGrilledPotatos:
                        inGameOnBoardingObjs[144].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.dragGrilledPotatoOnCornDogPlate:
                        inGameOnBoardingObjs[145].SetActive(false);
                        break;
                    
                    case InGameBoardingIDs.serveCornDogToCustomer:
				if (dragAnimator != null)
					dragAnimator.transform.parent.gameObject.SetActive (false);
                        inGameOnBoardingObjs[146].SetActive(false);
                        break;
		}
		// Clearing the tap on every path stops the tap that dismissed this step from satisfying
		// the next step's test in Update.
		Global.isTapped = false;
	}
	
	/// <summary>
	/// Ends an introduction step by stopping onboarding play and switching the customer handler and
	/// game manager objects back on. It also returns currentBoardingID to defaultID so that Update
	/// stops matching the finished step.
	/// </summary>
	private void SwitchOffBoardingAndStartLevel()
	{
		onBoardingPlaying = false;
		customerHandler.SetActive(true);
		gameManager.SetActive(true);
		currentBoardingID = InGameBoardingIDs.defaultID;
	}
	
	/// <summary>
	/// Advances steps by polling currentBoardingID once per frame. Most timed cases share one test:
	/// more than onBoardingWaitTime seconds since startTimer with a pending tap, or more than
	/// maxWaitTime seconds regardless of taps. Steps that paused the game measure with the unscaled
	/// clock. Steps with no case here stay current until HideInGameOnBoarding or
	/// DisplayInGameOnBoarding is called for them.
	/// </summary>
	void Update()
	{
		switch(currentBoardingID)
		{
			//Customer Comes //
			case InGameBoardingIDs.firstCustomerCameMsg:
				{
				// && binds tighter than ||, so the test reads as wait-and-tap or max-wait. The
				// menu must also be in InGameState; otherwise the step keeps waiting. Since
				// startTimer is not reset, returning to the game after maxWaitTime advances the
				// step on the first frame.
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
						HideInGameOnBoarding (InGameBoardingIDs.firstCustomerCameMsg);
						DisplayInGameOnBoarding (InGameBoardingIDs.tapOnPastaMsg);
					}
				}
			}
			break;

			//while cooking (enabled timescale)
			case InGameBoardingIDs.whiteSauceIsCooking:
				case InGameBoardingIDs.extraWhiteSauce:
				case InGameBoardingIDs.waitForMacNCheeseCooking:
				case InGameBoardingIDs.waitForCornDogCooking:
					case InGameBoardingIDs.sauceWillNeedSomeTimeMsg:
				case InGameBoardingIDs.waitTillGarlicBreaReadyMsg:
				case InGameBoardingIDs.porkChopCooking:
				case InGameBoardingIDs.customerWantsCoffeeMsg:
				// A tap during any of these waits shows the hourglass while the menu is in the
				// in-game state, but it does not advance the step.
				if(Global.isTapped && MenuSystem.instance.CurrentStateID==StateID.InGameState && !hourGlassObject.activeSelf)
			    {
					hourGlassObject.SetActive(true);
				}
			break;

			case InGameBoardingIDs.statsInteriorUpgradeInfo:
					if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
					{
						HideInGameOnBoarding(InGameBoardingIDs.statsInteriorUpgradeInfo);
						DisplayInGameOnBoarding(InGameBoardingIDs.statsExteriorUpgradeInfo);
					}
				break;
			
			case InGameBoardingIDs.statsExteriorUpgradeInfo:
					if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
					{
						HideInGameOnBoarding(InGameBoardingIDs.statsExteriorUpgradeInfo);
						// The earning info follows only while the daily bonus claim button is
						// showing and that info has not yet been shown. Otherwise
						// currentBoardingID stays on this step.
						if (CitySelectionState.instance.stats.dailyBonusClaimButton.activeSelf && !Global.isStatEarningInfoOnBoardingDone) {
							onBoardingPlaying = true;
						DisplayInGameOnBoarding(InGameBoardingIDs.statsEarningInfo);
						}
					}
				break;

            case InGameBoardingIDs.basilIntro:
				if((Time.unscaledTime - startTimer > onBoardingWaitTime)  && (Global.isTapped) || (Time.unscaledTime - startTimer > maxWaitTime))
				{
					HideInGameOnBoarding(InGameBoardingIDs.basilIntro);
					// The completion flag is set between Hide and SwitchOffBoardingAndStartLevel.
					// That call clears currentBoardingID, so this case cannot fire twice.
					Global.isBasilUnlockedOnBoardingDone = true;
					SwitchOffBoardingAndStartLevel();
				}
			
			break;
			case InGameBoardingIDs.canAddCheese:
				if((Time.unscaledTime - startTimer > onBoardingWaitTime)  && (Global.isTapped) || (Time.unscaledTime - startTimer > maxWaitTime))
				{
					HideInGameOnBoarding(InGameBoardingIDs.canAddCheese);
					Global.isCheeseUnlockedOnBoardingDone = true;
					SwitchOffBoardingAndStartLevel();
				}
				break;
			
			case InGameBoardingIDs.canAddOlives:
				if((Time.unscaledTime - startTimer > onBoardingWaitTime)  && (Global.isTapped) || (Time.unscaledTime - startTimer > maxWaitTime))
				{
					HideInGameOnBoarding(InGameBoardingIDs.canAddOlives);
					Global.isOlivesUnlockedOnBoardingDone = true;
					SwitchOffBoardingAndStartLevel();
				}
				break;

			case InGameBoardingIDs.onceCheeseCakeMsg:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					HideInGameOnBoarding(InGameBoardingIDs.onceCheeseCakeMsg);
					Global.isCheeseCakeOnBoardingDone = true;
					SwitchOffBoardingAndStartLevel();
				}
				break;
			case InGameBoardingIDs.youCanServeCheeseCake:
				if((Time.unscaledTime - startTimer > onBoardingWaitTime)   && (Global.isTapped) || (Time.unscaledTime - startTimer > maxWaitTime))
				{
					// Each cheesecake step hands over to the next only while the menu is in the
					// in-game state.
					if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
						HideInGameOnBoarding (InGameBoardingIDs.youCanServeCheeseCake);
						DisplayInGameOnBoarding (InGameBoardingIDs.servingCheeseCakeIsOptional);
					}
				}
				break;
			case InGameBoardingIDs.servingCheeseCakeIsOptional:
				if((Time.unscaledTime - startTimer > onBoardingWaitTime)   && (Global.isTapped) || (Time.unscaledTime - startTimer > maxWaitTime))
				{
					if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
						HideInGameOnBoarding (InGameBoardingIDs.servingCheeseCakeIsOptional);
						DisplayInGameOnBoarding (InGameBoardingIDs.youGotCheeseCakeFree);
					}
				}
				break;
			case InGameBoardingIDs.youGotCheeseCakeFree:
				if((Time.unscaledTime - startTimer > onBoardingWaitTime)   && (Global.isTapped) || (Time.unscaledTime - startTimer > maxWaitTime))
				{

					HideInGameOnBoarding(InGameBoardingIDs.youGotCheeseCakeFree);
					Global.isCheeseCakeOnBoardingDone = true;
					SwitchOffBoardingAndStartLevel();
				}
				break;

			case InGameBoardingIDs.onceBruschettaMsg:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					HideInGameOnBoarding(InGameBoardingIDs.onceBruschettaMsg);
					Global.isBruschettaOnBoardingDone = true;
					SwitchOffBoardingAndStartLevel();
				}
				break;
			case InGameBoardingIDs.youCanServeBruschetta:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
						HideInGameOnBoarding (InGameBoardingIDs.youCanServeBruschetta);
						DisplayInGameOnBoarding (InGameBoardingIDs.servingBruschettaIsOptional);
					}
				}
				break;
			case InGameBoardingIDs.servingBruschettaIsOptional:
				if((Time.time - startTimer > onBoardingWaitTime)   && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
						HideInGameOnBoarding (InGameBoardingIDs.servingBruschettaIsOptional);
						DisplayInGameOnBoarding (InGameBoardingIDs.youGotBruschettaFree);
					}
				}
				break;
			case InGameBoardingIDs.youGotBruschettaFree:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					
					HideInGameOnBoarding(InGameBoardingIDs.youGotBruschettaFree);
					Global.isBruschettaOnBoardingDone = true;
					SwitchOffBoardingAndStartLevel();
				}
				break;

			//Shop On Boarding
			case InGameBoardingIDs.onceCheeseCakeMsgUI:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					HideInGameOnBoarding(InGameBoardingIDs.onceCheeseCakeMsgUI);
					Global.isCheeseCakeOnBoardingDone = true;
					// Shop steps end without restarting the level: they clear the tap, stop
					// onboarding play and reset the step id directly.
					Global.isTapped = false;
					onBoardingPlaying = false;
					currentBoardingID = InGameBoardingIDs.defaultID;
				}
				break;
			case InGameBoardingIDs.youCanServeCheeseCakeUI:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					Global.isTapped = false;
					HideInGameOnBoarding(InGameBoardingIDs.youCanServeCheeseCakeUI);
					DisplayInGameOnBoarding(InGameBoardingIDs.servingCheeseCakeIsOptionalUI);
				}
				break;
			case InGameBoardingIDs.servingCheeseCakeIsOptionalUI:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					Global.isTapped = false;
					HideInGameOnBoarding(InGameBoardingIDs.servingCheeseCakeIsOptionalUI);
					DisplayInGameOnBoarding(InGameBoardingIDs.youGotCheeseCakeFreeUI);
				}
				break;
			case InGameBoardingIDs.youGotCheeseCakeFreeUI:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					Global.isTapped = false;
					HideInGameOnBoarding(InGameBoardingIDs.youGotCheeseCakeFreeUI);
					Global.isCheeseCakeOnBoardingDone = true;
					onBoardingPlaying = false;
					currentBoardingID = InGameBoardingIDs.defaultID;
				}
				break;
			case InGameBoardingIDs.onceBruschettaMsgUI:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					Global.isTapped = false;
					HideInGameOnBoarding(InGameBoardingIDs.onceBruschettaMsgUI);
					Global.isBruschettaOnBoardingDone = true;
					onBoardingPlaying = false;
					currentBoardingID = InGameBoardingIDs.defaultID;
				}
				break;
			case InGameBoardingIDs.youCanServeBruschettaUI:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					Global.isTapped = false;
					HideInGameOnBoarding(InGameBoardingIDs.youCanServeBruschettaUI);
					DisplayInGameOnBoarding(InGameBoardingIDs.servingBruschettaIsOptionalUI);
				}
				break;
			case InGameBoardingIDs.servingBruschettaIsOptionalUI:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					Global.isTapped = false;
					HideInGameOnBoarding(InGameBoardingIDs.servingBruschettaIsOptionalUI);
					DisplayInGameOnBoarding(InGameBoardingIDs.youGotBruschettaFreeUI);
				}
				break;
			case InGameBoardingIDs.youGotBruschettaFreeUI:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
					Global.isTapped = false;
					HideInGameOnBoarding(InGameBoardingIDs.youGotBruschettaFreeUI);
					Global.isBruschettaOnBoardingDone = true;
					onBoardingPlaying = false;
					currentBoardingID = InGameBoardingIDs.defaultID;
				}
				break;

						case InGameBoardingIDs.peachTeaUnlocked:
							if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
							{
								HideInGameOnBoarding(InGameBoardingIDs.peachTeaUnlocked);
				Global.isPeachTeaOnBoardingDone = true;
				SwitchOffBoardingAndStartLevel();
							}
							break;

						case InGameBoardingIDs.bruschettaUnlocked:
							if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
							{
								HideInGameOnBoarding(InGameBoardingIDs.bruschettaUnlocked);
				Global.isBruschettaOnBoardingDone = true;
				SwitchOffBoardingAndStartLevel();
							}
							break;
					case InGameBoardingIDs.welcomeToFoodTruckStory:
					if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
								{
									HideInGameOnBoarding(InGameBoardingIDs.welcomeToFoodTruckStory);
						DisplayInGameOnBoarding(InGameBoardingIDs.ourFirstStop);
						Global.isTapped = false;
						}
				break;

				case InGameBoardingIDs.levelUpMsg1:
					if((Time.unscaledTime - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.unscaledTime - startTimer > maxWaitTime))
					{
						Global.isTapped = false;
						HideInGameOnBoarding(InGameBoardingIDs.levelUpMsg1);
						DisplayInGameOnBoarding(InGameBoardingIDs.levelUpMsg2);
					}
					break;

						case InGameBoardingIDs.levelUpMsg2:
							if((Time.unscaledTime - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.unscaledTime - startTimer > maxWaitTime))
							{
								Global.isTapped = false;
								HideInGameOnBoarding(InGameBoardingIDs.levelUpMsg2);
								// Hide for levelUpMsg2 leaves the id unchanged, so it is reset
								// here to stop this test from firing again on later frames.
								currentBoardingID = InGameBoardingIDs.defaultID;
							}
							break;

					case InGameBoardingIDs.withMoneyYouCanUpgrade:
					if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
								{
									HideInGameOnBoarding(InGameBoardingIDs.withMoneyYouCanUpgrade);
						DisplayInGameOnBoarding(InGameBoardingIDs.thereAreTonsOfBenefits);
						Global.isTapped = false;
						}
				break;		
		
		case InGameBoardingIDs.thereAreTonsOfBenefits:
					if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
					{
						HideInGameOnBoarding(InGameBoardingIDs.thereAreTonsOfBenefits);
						DisplayInGameOnBoarding(InGameBoardingIDs.tapOnTheUpgradeBtn);
						Global.isTapped = false;
					}
				break;
			
			case InGameBoardingIDs.collectAllCoins:
				{
					// This step ends on a tap alone, with no minimum wait, and CollectAllCoins
					// performs the whole teardown.
					if(Global.isTapped)
					{
						CollectAllCoins();
					}
					break;
				}
			case InGameBoardingIDs.ranOutOfBruschetta:
				{
					if(Global.isTapped)
					{
						Time.timeScale = 1;
						HideInGameOnBoarding(InGameBoardingIDs.ranOutOfBruschetta);
						// startTime moves forward by the scaled seconds since
						// timeBeforeOnBoarding; for example, 8 seconds spent on the prompt add 8
						// to startTime. The time scale is restored to 1 first.
						CustomerHandler.instance.startTime += Time.time - timeBeforeOnBoarding;
						onBoardingPlaying = false;
						disableTimer = false;
						Global.isRanOutOfBruschettaOnBoardingDone = true;
						currentBoardingID = InGameBoardingIDs.defaultID;
					}
					break;
				}
			
			case InGameBoardingIDs.ranOutOfCheeseCakes:
				{
					if(Global.isTapped)
					{
						Time.timeScale = 1;
						HideInGameOnBoarding(InGameBoardingIDs.ranOutOfCheeseCakes);
						CustomerHandler.instance.startTime += Time.time - timeBeforeOnBoarding;
						onBoardingPlaying = false;
						disableTimer = false;
						Global.isRanOutOfCheeseOnBoardingDone = true;
						currentBoardingID = InGameBoardingIDs.defaultID;
					}
					break;
				}
			
			case InGameBoardingIDs.missionTapHereMsg1:
			case InGameBoardingIDs.missionTapHereMsg2:

				// There is no timer here: while either mission prompt is current,
				// onBoardingPlaying is forced true on every frame.
				onBoardingPlaying = true;
				break;
			
			case InGameBoardingIDs.waitForExteriorItemDelivery:
					if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
					{
						// The exterior steps advance only while the menu is in
						// ExteriorUpgradeState.
						if (MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState) {
							HideInGameOnBoarding (InGameBoardingIDs.waitForExteriorItemDelivery);
							DisplayInGameOnBoarding (InGameBoardingIDs.instantExteriorItemDelivery);
						}
					}
				break;
			
			case InGameBoardingIDs.instantExteriorItemDelivery:
					if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
					{
						if (MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState) {
							// The Hide case for this step sets the same two values again and also
							// closes both delivery containers.
							Global.isExteriorUpgradeOnBoardingDone = true;
							onBoardingPlaying = false;
							HideInGameOnBoarding (InGameBoardingIDs.instantExteriorItemDelivery);
						}
					}
				break;
			
			case InGameBoardingIDs.buyExteriorUpgrades:
					if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
					{
						if (MenuSystem.instance.CurrentStateID == StateID.ExteriorUpgradeState) {
							// Neither this case nor its Hide case changes currentBoardingID, so it
							// stays on buyExteriorUpgrades afterwards.
							HideInGameOnBoarding (InGameBoardingIDs.buyExteriorUpgrades);
						}
					}
				break;
		case InGameBoardingIDs.customerOrderMashPotato:
                if( (Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
                    {
						if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
							HideInGameOnBoarding (InGameBoardingIDs.customerOrderMashPotato);
							DisplayInGameOnBoarding (InGameBoardingIDs.tapOnMashPotato);
						}
						}
           break;

           	case InGameBoardingIDs.timeToBBQ:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
						if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
							HideInGameOnBoarding (InGameBoardingIDs.timeToBBQ);
							DisplayInGameOnBoarding (InGameBoardingIDs.tapOnPorkChop);
						}
				}
				break;
	
			case InGameBoardingIDs.grilledCornIntro:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
						// grilledCornIntro is dismissed with no following step, and its Hide case
						// marks it done.
						if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
						HideInGameOnBoarding (InGameBoardingIDs.grilledCornIntro);
					}
				}
				break;

	
			case InGameBoardingIDs.macNCheeseOvenReady:
				if((Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
				{
						if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
							HideInGameOnBoarding (InGameBoardingIDs.macNCheeseOvenReady);
							DisplayInGameOnBoarding (InGameBoardingIDs.tapOnOven);
						}
				}
				break;

			case InGameBoardingIDs.canPutRootBeerOnMacNCheese:
                if( (Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
                    {
						if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
							HideInGameOnBoarding (InGameBoardingIDs.canPutRootBeerOnMacNCheese);
							DisplayInGameOnBoarding (InGameBoardingIDs.tapOnRootBeer);
						}
					}
				break;
	
			case InGameBoardingIDs.cornDogFryerAvailable:
                if( (Time.time - startTimer > onBoardingWaitTime) && (Global.isTapped) || (Time.time - startTimer > maxWaitTime))
                    {
						if (MenuSystem.instance.CurrentStateID == StateID.InGameState) {
							HideInGameOnBoarding (InGameBoardingIDs.cornDogFryerAvailable);
							DisplayInGameOnBoarding (InGameBoardingIDs.tapOnCornDogFryer);
						}
					}
				break;
			
				}
						
		}
		
	/// <summary>
	/// Ends the collect-all-coins prompt. It restores the time scale and the customer timer offset,
	/// marks the step done, hides it and resets the step id. Update calls it when a tap arrives
	/// during this step.
	/// </summary>
	public void CollectAllCoins()
	{
		onBoardingPlaying = false;
		disableTimer = false;
		// Uses the same offset as the ran-out steps: startTime advances by Time.time minus
		// timeBeforeOnBoarding.
		CustomerHandler.instance.startTime += Time.time - timeBeforeOnBoarding;
		Global.isCollectAllCoinsOnBoardingDone = true;
		Time.timeScale = 1;
		HideInGameOnBoarding(InGameBoardingIDs.collectAllCoins);
		Global.isTapped = false;
		currentBoardingID = InGameBoardingIDs.defaultID;
	}

	
	/// <summary>
	/// Shows a step after delay unscaled seconds, so the wait still runs while Time.timeScale is 0.
	/// Each link waits for the end of one frame, adds that frame's unscaled delta to counter and
	/// starts a fresh copy of itself until counter reaches delay. At 60 frames per second, a 0.5
	/// second delay takes about 30 links. Because each link is a new coroutine, stopping the first
	/// handle does not stop a chain that has already passed on.
	/// </summary>
	public IEnumerator DisplayOnBoardingAfterDelay(InGameBoardingIDs onBoardingID, float delay)
	{
		yield return new WaitForEndOfFrame();
		counter+=Time.unscaledDeltaTime;
		if(counter < delay)
		{
			StartCoroutine(DisplayOnBoardingAfterDelay(onBoardingID, delay));
		}
		else
		{
			DisplayInGameOnBoarding(onBoardingID);
			// counter is reset only after the step is displayed. Two chains running at once both
			// add to it, and the first to reach its delay resets it for both.
			counter=0;
		}
		
	}

	/// <summary>
	/// Shows the drag hint for the current step and starts its clip. It switches the container on,
	/// then sets the trigger for the step's clip unless layer 0 is already in that state, so
	/// repeated calls do not restart a running clip. Steps with no case fall to the default, which
	/// hides the container again.
	/// </summary>
	public void ToggleDragAnimation()
	{ 		
		// The tap ripple is turned off on every call, even when no drag animator is assigned.
		handTapObject.transform.GetChild(0).FindChild("Tap With Ripple").gameObject.SetActive(false);
		if (dragAnimator != null) {
			dragAnimator.gameObject.transform.parent.gameObject.SetActive (true);

			switch (currentBoardingID) {

			case InGameBoardingIDs.tapNPourRedSauceMsg:
			case InGameBoardingIDs.pourRedSauceHereMsg:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Tap and Pour")) {
					dragAnimator.SetTrigger ("TapAndPour");
				}
				break;

			case InGameBoardingIDs.roundPizzaAddSomeCheeseMsg:
			case InGameBoardingIDs.pizzaInAdvanceAddCheeseMsg:
			case InGameBoardingIDs.tomatoSaucePizzaAddCheeseMsg:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Add Cheese To Pizza")) {
					dragAnimator.SetTrigger ("CheeseToPizza");
				}
				break;

			case InGameBoardingIDs.tomatoSaucePizzaAddTomatoSauceToPizzaMsg:
				// The tomato sauce step reuses the Olive To Pizza clip and trigger.
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Olive To Pizza")) {
					dragAnimator.SetTrigger ("OliveToPizza");
				}
				break;

			case InGameBoardingIDs.pizzaInAdvanceReadyMsg:
			case InGameBoardingIDs.pizzaInAdvancePlaceItOnTheTableTopMsg:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Oven To Slab")) {
					dragAnimator.SetTrigger ("OvenToSlab");
				}
				break;

			case InGameBoardingIDs.roundPizzaReadyForBakingMsg:
			case InGameBoardingIDs.roundPizzaPlaceInTheOvenMsg:
			case InGameBoardingIDs.pizzaInAdvancePlaceInOvenMsg:
			case InGameBoardingIDs.pizzaInAdvanceDragMsg:
			case InGameBoardingIDs.tomatoSaucePizzaPizzaInOvenMsg:
			case InGameBoardingIDs.tomatoSaucePizzaDragMsg:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Slab To Oven")) {
					dragAnimator.SetTrigger ("SlabToOven");
				}
				break;

			case InGameBoardingIDs.pizzaInAdvanceAnotherCustomerMsg:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Slab To Customer")) {
					dragAnimator.SetTrigger ("SlabToCustomer");
				}
				break;

			case InGameBoardingIDs.pastaReadyToServeMsg:
			case InGameBoardingIDs.dropPastaHereMsg:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Serve Pasta")) {
					dragAnimator.SetTrigger ("ServePasta");
				}
				break;

			case InGameBoardingIDs.roundPizzaIsDoneBakingMsg:
			case InGameBoardingIDs.roundPizzaReadyToServeMsg:
			case InGameBoardingIDs.tomatoSaucePizzaPizzaReadyMsg:
			case InGameBoardingIDs.tomatoSaucePizzaServeToTheCustomerMsg:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Oven To Customer")) {
					dragAnimator.SetTrigger ("OvenToCustomer");
				}
				break;

			case InGameBoardingIDs.garlicBreadReadyMsg:
			case InGameBoardingIDs.dropGarlicBreadMsg:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Garlic Bread To Customer")) {
					dragAnimator.SetTrigger ("GarlicBreadToCustomer");
				}
				break;

				
			case InGameBoardingIDs.coffeeReadyTapAndHandOverMsg:
			case InGameBoardingIDs.dropCoffeeHereMsg:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Serve Coffee")) {
					dragAnimator.SetTrigger ("ServeCoffee");
				}
				break;


			case InGameBoardingIDs.whiteSauceIsReady:
			case InGameBoardingIDs.pourWhiteSauceHere:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Pour White Sauce")) {
					dragAnimator.SetTrigger ("PourWhiteSauce");
				}
				break;
			case InGameBoardingIDs.savedByFoodWarmer:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Hot Plate Drag")) {
					dragAnimator.SetTrigger ("HotPlateDrag");
				}
				break;

			case InGameBoardingIDs.sauceBurnedMsg:
			case InGameBoardingIDs.dropSauceInDustbinMsg:

				// fryingPanID picks the burner, and the burner numbers in the clip names do not
				// follow the id order; for example, id 1 uses the 4th burner and id 4 the 2nd. An
				// id outside 0 to 7 leaves the container showing with no new trigger.
				switch (fryingPanID) {
				case 0:
					if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("1st Burner To Dustbin")) {
						dragAnimator.SetTrigger ("Burner1ToDustbin");
					}
					break;
				case 1:
					if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("4th Burner To Dustbin")) {
						dragAnimator.SetTrigger ("Burner4ToDustbin");
					}
					break;
				case 2:
					if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("5th Burner To Dustbin")) {
						dragAnimator.SetTrigger ("Burner5ToDustbin");
					}
					break;
				case 3:
					if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("8th Burner To Dustbin")) {
						dragAnimator.SetTrigger ("Burner8ToDustbin");
					}
					break;
				case 4:
					if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("2nd Burner To Dustbin")) {
						dragAnimator.SetTrigger ("Burner2ToDustbin");
					}
					break;
				case 5:
					if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("3rd Burner To Dustbin")) {
						dragAnimator.SetTrigger ("Burner3ToDustbin");
					}
					break;
				case 6:
					if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("6th Burner To Dustbin")) {
						dragAnimator.SetTrigger ("Burner6ToDustbin");
					}
					break;
				case 7:
					if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("7th Burner To Dustbin")) {
						dragAnimator.SetTrigger ("Burner7ToDustbin");
					}
					break;

				
				}
				break;

			case InGameBoardingIDs.tapOnMashPotato:
			case InGameBoardingIDs.dragMashPotatoToPlate:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Release mashed potatoes")) {
					dragAnimator.SetTrigger ("MashPotatoOnPlate");
				}
				break;

			case InGameBoardingIDs.serveMashPotatoToCustomer:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Serve Mashed Potato to Customer")) {
					dragAnimator.SetTrigger ("ServeMashPotatoToCustomer");
				}
				break;

			case InGameBoardingIDs.dragPorkChopOnPlate:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Pork Chop on Plate")) {
					dragAnimator.SetTrigger ("PorkChopOnPlate");
				}
				break;

			case InGameBoardingIDs.servePorkChopToCustomer:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Serve Pork Chops to Customer")) {
					dragAnimator.SetTrigger ("ServePorkChopToCustomer");
				}
				break;

			case InGameBoardingIDs.tapOnRootBeer:
			case InGameBoardingIDs.rootBeerOnThePlate:				
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("RootBeer On Mac N Cheese Plate")) {
					dragAnimator.SetTrigger ("RootBeerOnMacNCheesePlate");
					
				}
				break;
		
			case InGameBoardingIDs.serveRootBeerToCustomer:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Mac n Cheese Serve to Customer")) {
					dragAnimator.SetTrigger ("ServeMacNCheeseToCustomer");
				}
				break;						

			case InGameBoardingIDs.tapOnGrilledPotatos:
			case InGameBoardingIDs.dragGrilledPotatoOnCornDogPlate:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Drag Grilled Potatoes")) {
					dragAnimator.SetTrigger ("DragGrilledPotato");
				}
				break;
			case InGameBoardingIDs.serveCornDogToCustomer:
				if (!dragAnimator.GetCurrentAnimatorStateInfo (0).IsName ("Serve Corndog to Customer")) {
					dragAnimator.SetTrigger ("ServeCornDogToCustomer");
				}
				break;

			default:
				// firstEarningMsg, for example, calls here from its display case but has no case
				// of its own, so its call hides the drag hint.
				dragAnimator.gameObject.transform.parent.gameObject.SetActive (false);
				break;
			}
		}
	}
	
	/// <summary>
	/// Resets the girl animator and picks a trigger from currentBoardingID. The first group of
	/// steps, which includes most cooking waits, gets fold hands; the next group gets move both
	/// hands. Achievement, mission and level-up steps get celebrate, burnt sauce and extra white
	/// sauce get disappointed, and every other step gets idle.
	/// </summary>
	private void ToggleGirlAnimation() {
		// Toggling enabled and calling Rebind reset the animator before the state checks below, so
		// those checks run against the freshly reset state.
		girlAnimator.enabled = false;
		girlAnimator.enabled = true;
		girlAnimator.Rebind();
		switch (currentBoardingID) {
		//Pizza Girl Fold Hands

		case InGameBoardingIDs.timeToBBQ:
		case InGameBoardingIDs.porkChopCooking:
		case InGameBoardingIDs.tapOnPlate:
		case InGameBoardingIDs.dragPorkChopOnPlate:
		case InGameBoardingIDs.servePorkChopToCustomer:

			case InGameBoardingIDs.macNCheeseOvenReady:
		case InGameBoardingIDs.tapOnOven:
		case InGameBoardingIDs.waitForMacNCheeseCooking:
		case InGameBoardingIDs.canPutRootBeerOnMacNCheese:
		case InGameBoardingIDs.tapOnRootBeer:
		case InGameBoardingIDs.rootBeerOnThePlate:

			case InGameBoardingIDs.cornDogFryerAvailable:
		case InGameBoardingIDs.waitForCornDogCooking:

		case InGameBoardingIDs.whiteSauceIsCooking:

		case InGameBoardingIDs.waitTillGarlicBreaReadyMsg:

		case InGameBoardingIDs.pizzaInAdvancewaitMsg:

		case InGameBoardingIDs.sauceWillNeedSomeTimeMsg:

		case InGameBoardingIDs.customerWantsCoffeeMsg:
		case InGameBoardingIDs.welcomeToFoodTruckStory:
		case InGameBoardingIDs.buyExteriorUpgrades:

		case InGameBoardingIDs.roundPizzaIsBakingMsg:

		case InGameBoardingIDs.tomatoSaucePizzaWaitMsg:

			if (!girlAnimator.GetCurrentAnimatorStateInfo(0).IsName("PizzaGirl_FoldHands"))
			{
				girlAnimator.SetTrigger("IsFoldHands");
			}
			break;

		case InGameBoardingIDs.withMoneyYouCanUpgrade:
		case InGameBoardingIDs.collectAllCoins:
		case InGameBoardingIDs.pizzaInAdvanceReadyMsg:
		case InGameBoardingIDs.servingCheeseCakeIsOptional:
		case InGameBoardingIDs.pizzaInAdvanceBakeMsg:

			if (!girlAnimator.GetCurrentAnimatorStateInfo(0).IsName("PizzaGirl_MoveBothHand"))
			{
				girlAnimator.SetTrigger("IsMoveBothHands");
			}
			break;

		//celebrate animations

		case InGameBoardingIDs.achievementTapOnMissionBtn:
		case InGameBoardingIDs.achievementClaimBtn:
		case InGameBoardingIDs.missionTapHereMsg1:
		case InGameBoardingIDs.missionTapHereMsg2:
		case InGameBoardingIDs.levelUpMsg1:
		case InGameBoardingIDs.levelUpMsg2:
			
			if (!girlAnimator.GetCurrentAnimatorStateInfo(0).IsName("PizzaGirl_Celebrate"))
			{
				girlAnimator.SetTrigger("IsCelebrate");
			}
			break;

		//disappointed
		case InGameBoardingIDs.sauceBurnedMsg:
		case InGameBoardingIDs.dropSauceInDustbinMsg:
			// The burnt-sauce reaction is guarded by isDisappointedAnimatedOnce, so later
			// burnt-sauce steps fall through with no trigger at all. extraWhiteSauce below has no
			// such guard.
			if(!isDisappointedAnimatedOnce)
			{
				isDisappointedAnimatedOnce = true;
				if (!girlAnimator.GetCurrentAnimatorStateInfo(0).IsName("PizzaGirl_Disappointed"))
					{
						girlAnimator.SetTrigger("IsDisappointed");
					}
			}
			break;

		case InGameBoardingIDs.extraWhiteSauce:
			if (!girlAnimator.GetCurrentAnimatorStateInfo(0).IsName("PizzaGirl_Disappointed"))
			{
				girlAnimator.SetTrigger("IsDisappointed");
			}
			break;
			
		default:
			if (!girlAnimator.GetCurrentAnimatorStateInfo(0).IsName("PizzaGirl_Idle"))
			{
				girlAnimator.SetTrigger("IsIdle");
			}
			break;
		}
	}

	/// <summary>
	/// fryingPanID is set before the display because the sauceBurnedMsg case calls
	/// ToggleDragAnimation, which reads it to choose the burner clip.
	/// </summary>
	public void DisplayBurntSauceTutorial(int id)
	{
		fryingPanID = id;
		DisplayInGameOnBoarding(InGameBoardingIDs.sauceBurnedMsg);
	}

	/// <summary>
	/// Refreshes the localized text of the visible prompt for the current city by calling
	/// CheckLocalization on a child named Text. The leading entries of each onboardingObjectNum row
	/// hold Text directly; later entries hold several variants, and only the first active child is
	/// refreshed. At most one prompt is refreshed per call, and a cityID outside 0 to 6 does
	/// nothing.
	/// </summary>
	public void LocalizeAgainOnboarding()
	{
		switch (Global.cityID)
		{
		case 0:
			// For city 0, the first four entries (35, 24, 25 and 45) are checked directly, and the
			// rest through their first active child. The break leaves only the for loop, and the
			// switch then ends at its own break.
			for (int i = 0; i < 9; i++)
			{
				if (i < 4)
				{
					if (inGameOnBoardingObjs[onboardingObjectNum[0, i]].activeSelf)
					{
						inGameOnBoardingObjs[onboardingObjectNum[0, i]].transform.FindChild("Text").GetComponent<UiLocalize>().CheckLocalization();
						break;
					}
				}
				else if (inGameOnBoardingObjs[onboardingObjectNum[0, i]].activeSelf)
				{
					for (int j = 0; j < inGameOnBoardingObjs[onboardingObjectNum[0, i]].transform.childCount; j++)
					{
						if (inGameOnBoardingObjs[onboardingObjectNum[0, i]].transform.GetChild(j).gameObject.activeSelf)
						{
							inGameOnBoardingObjs[onboardingObjectNum[0, i]].transform.GetChild(j).FindChild("Text").GetComponent<UiLocalize>().CheckLocalization();
							return;
						}
					}
				}
			}
			break;
		case 1:
			// For city 1, entry 45 is checked directly, then 91, 100, 102 and 111 through their
			// active children.
			for (int i = 0; i < 5; i++)
			{
				if (i < 1)
				{
					if (inGameOnBoardingObjs[onboardingObjectNum[1, i]].activeSelf)
					{
						inGameOnBoardingObjs[onboardingObjectNum[1, i]].transform.FindChild("Text").GetComponent<UiLocalize>().CheckLocalization();
						break;
					}
				}
				else if (inGameOnBoardingObjs[onboardingObjectNum[1, i]].activeSelf)
				{
					for (int j = 0; j < inGameOnBoardingObjs[onboardingObjectNum[1, i]].transform.childCount; j++)
					{
						if (inGameOnBoardingObjs[onboardingObjectNum[1, i]].transform.GetChild(j).gameObject.activeSelf)
						{
							inGameOnBoardingObjs[onboardingObjectNum[1, i]].transform.GetChild(j).FindChild("Text").GetComponent<UiLocalize>().CheckLocalization();
							return;
						}
					}
				}
			}
			break;
		case 2:
		case 3:
		case 4:
		case 5:
			// Cities 2 to 5 read only the first column: prompt 99 for city 2 and prompt 45 for
			// cities 3 to 5.
			if (inGameOnBoardingObjs[onboardingObjectNum[Global.cityID, 0]].activeSelf)
			{
				inGameOnBoardingObjs[onboardingObjectNum[Global.cityID, 0]].transform.FindChild("Text").GetComponent<UiLocalize>().CheckLocalization();
			}
			break;
		case 6:
			for (int i = 0; i < 4; i++)
			{
				if (i < 1)
				{
					if (inGameOnBoardingObjs[onboardingObjectNum[6, i]].activeSelf)
					{
						inGameOnBoardingObjs[onboardingObjectNum[6, i]].transform.FindChild("Text").GetComponent<UiLocalize>().CheckLocalization();
						break;
					}
				}
				else
				{
					// For every index after the first, level11OnboardinginCity7 is searched before
					// the table entry, so an active child there wins over the table's prompts.
					if (level11OnboardinginCity7 != null)
					{
						for (int j = 0; j < level11OnboardinginCity7.transform.childCount; j++)
						{
							if (level11OnboardinginCity7.transform.GetChild(j).gameObject.activeSelf)
							{
								level11OnboardinginCity7.transform.GetChild(j).FindChild("Text").GetComponent<UiLocalize>().CheckLocalization();
								return;
							}
						}
					}
					if (inGameOnBoardingObjs[onboardingObjectNum[6, i]].activeSelf)
					{
						for (int j = 0; j < inGameOnBoardingObjs[onboardingObjectNum[6, i]].transform.childCount; j++)
						{
							if (inGameOnBoardingObjs[onboardingObjectNum[6, i]].transform.GetChild(j).gameObject.activeSelf)
							{
								inGameOnBoardingObjs[onboardingObjectNum[6, i]].transform.GetChild(j).FindChild("Text").GetComponent<UiLocalize>().CheckLocalization();
								return;
							}
						}
					}
				}
			}
			break;
		}
	}
}
