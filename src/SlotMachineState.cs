/*
 * Screen state for the slot machine: entering switches the music and shows the machine, its UI,
 * HUD and back button while hiding the main HUD, and exiting reverses all of it. A spin button
 * charges a coin price chosen by index, refreshes the HUD, sets the combo on the SlotMachine
 * script and then calls its DoRoll. The first spin is forced to a DoubleCoinChain combo, and each
 * paid spin records the spend in Global fields before sending a currency_sunk event. Every input
 * handler returns early while the script's isInput flag is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class SlotMachineState : MenuState
{
    //State variables
    public GameObject slotMachineManager;
    public GameObject slotMachineUI;
    public GameObject hUD;
    public GameObject backButton;

    public SlotMachine slotMachineManagerScript;
    public Image hUDPlayerXpProgressBar;
    public Image loadingImageProgressBar;

    public Text hUDPlayerXpLevel;
    public Text hUDPlayerXpCurrentProgress;
    public Text coinText;
    public Text gemText;

    public GameObject mainHUD;
    public GameObject textPopUp;

    public int slotMachineButtonIndex;

    
    /// <summary>
    /// Starts disabled so Update does not poll Escape until OnEnter turns the component on; the
    /// state ID is set here for MenuSystem.
    /// </summary>
    void Awake()
    {
        this.enabled = false;
        stateID = StateID.SlotMachineState;
    }
    
    public override void OnEnter()
    {
        this.enabled = true;

        SoundManager.instance.StopBGSound();
        SoundManager.instance.PlayBGSound(SoundState.FOTUNE_WHEEL_BG);

        slotMachineManager.SetActive(true);
        slotMachineUI.SetActive(true);
        hUD.SetActive(true);
        backButton.SetActive(true);

        // Refreshes currency and XP before the HUD becomes visible to the player.
        UpdateHUD ();

        mainHUD.SetActive(false);
    }

    public override void OnExit()
    {
        
        this.enabled = false;

        // Stops the fortune-wheel track and brings back the main menu music that OnEnter replaced.
        SoundManager.instance.StopFotuneWheelBG();
        SoundManager.instance.PlayBGSound(SoundState.BG_MUSIC_MAIN);

        slotMachineManager.SetActive(false);
        slotMachineUI.SetActive(false);
        hUD.SetActive(false);
        backButton.SetActive(false);

        mainHUD.SetActive(true);

        // Hides the not-enough-coins pop-up, which would otherwise still be showing on the next
        // OnEnter.
        if(textPopUp.activeSelf)    {
            textPopUp.SetActive(false);
        }
    }

    public override void OnBack()
    {
        // Back is ignored whenever the SlotMachine script reports isInput as false.
        if(!slotMachineManagerScript.isInput)
        {
            return;
        }

        // An open pop-up is closed first, so one Back press closes the pop-up and a second one
        // leaves for city selection.
        if(textPopUp.activeSelf)
        {
           OnCloseTextPopUp(); 
        }
        else
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);
            MenuSystem.instance.changeState(StateID.CitySelectionState, true);
        }
    }

    // Use this for initialization
    void Start()
    {    
    }
	
	// Update is called once per frame
	void Update()
    {
        // The isInput test is repeated inside OnBack, so Escape does nothing while input is
        // blocked.
        if (Input.GetKeyDown(KeyCode.Escape) && slotMachineManagerScript.isInput)
        {
            OnBack();
        }	    
	}
    
    public void UpdateHUD()
    {
        //Update player progression
        float playerXPosition;

        // XP fill ratio, e.g. PX 50 and Target 200 give 0.25.
        playerXPosition = ((float)PlayerExperience.PX / (float)PlayerExperience.Target);
        hUDPlayerXpProgressBar.fillAmount = playerXPosition;
        hUDPlayerXpLevel.text = string.Empty + PlayerExperience.PL.ToString();
        hUDPlayerXpCurrentProgress.text = PlayerExperience.PX + " / " + PlayerExperience.Target;

        coinText.text = string.Empty + GameManager.TC.ToString();
        gemText.text = string.Empty + GameManager.TG.ToString();

        // Keeps the main menu's coin and gem display in step with the values shown here.
        MainMenuState.instance.UpdateTreasury();
    }
    
    public void OnClickSlotMachineButton(int index)
    {
        if(!slotMachineManagerScript.isInput)   { return; }

        int price;
        // Index 0, 1 and 2 cost 100, 200 and 500 coins; any other index costs nothing.
        switch(index)
        {
            case 0:
                price = 100;
                break;
            case 1:
                price = 200;
                break;
            case 2:
                price = 500;
                break;
            default:
                price = 0;
                break;
        }        
        
        // With 150 coins and index 1 (price 200), the pop-up opens and nothing is charged; with
        // 250 coins the total drops to 50.
        if(GameManager.TC < price)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP_DISABLE);
            textPopUp.SetActive(true);
            return;           
        }
        else
        {
            GameManager.TC -= price;
            UpdateHUD ();
        }

        // Set only once the spin has been paid for.
        slotMachineButtonIndex = index;

        SoundManager.instance.PlaySFX(SoundState.SFX_FORTUNE_WHEEL_BUTTON_TAP);

        // After the first spin the combo comes from a random value in 0 to 100; before it, the
        // combo is always DoubleCoinChain.
        if(Global.isFirstSpinDone)
        {
            float randomValue = Random.Range(0.0f, 100.0f);

            slotMachineManagerScript.SetComboType(randomValue);
        }
        else
        {
            slotMachineManagerScript.comboType = ComboType.DoubleCoinChain;
            slotMachineManagerScript.SetReward(ComboType.DoubleCoinChain);  
                        
            //FTUE
            if(!Global.Slot_FtueSlotMachineFirstTimeRun)
            {
                // Marking this flag first means the FTUE analytics below are sent only once.
                Global.Slot_FtueSlotMachineFirstTimeRun = true;

                // Both segment arrays are set so the slot_machine_played segment event is only
                // sent the first time.
                if (!Global.seg_container[(int)AnalyticsManager.SegIndexPoint.Seg_slot_machine_played])
                {
                    Global.seg_container[(int)AnalyticsManager.SegIndexPoint.Seg_slot_machine_played] = true;
                    Global.seg_temp_container[(int)AnalyticsManager.SegIndexPoint.Seg_slot_machine_played] = true;

                    AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.Seg_slot_machine_played);
                }

                AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.ftue_slot_firstrundone);
            }            
        }

        //Update Sink
        Global.gcSunk = price.ToString();
        Global.pcSunk = "0";
        Global.gcSunkDouble = price;
        Global.pcSunkDouble = 0;
                
        // A price of 0 matches no case, so sinkType keeps its earlier value.
        switch(price)
        {
            case 100:
                Global.sinkType = "SlotMachine_100Bet";
                break;
            case 200:
                Global.sinkType = "SlotMachine_200Bet";
                break;
            case 500:
                Global.sinkType = "SlotMachine_500Bet";
                break;
        }

        Global.upgradeName = "null";
        Global.itemCurrentUpgradeLevel = 0;

        AnalyticsManager.instance.SendAnalyticsEvent(AnalyticsManager.AnalyticsEventName.currency_sunk);

        // The roll comes last, after the coins are charged and the combo and analytics are set.
        slotMachineManagerScript.DoRoll ();

    }

    public void OnClickStoreState()
    {
        if(!slotMachineManagerScript.isInput)   { return; }

        MenuSystem.instance.changeState(StateID.StoreMenuState, true);
    }

    public void OnCloseTextPopUp()
    {
        // The tap sound only plays when there is a pop-up to close.
        if(textPopUp.activeSelf)
        {
            SoundManager.instance.PlaySFX(SoundState.SFX_BUTTON_TAP);            
            textPopUp.SetActive(false);
        }
    }
}
