/*
 * Flies a collectable coin, gold or XP icon from its spawn point to a HUD target, then applies the
 * reward when the last one lands. Awake picks one of two movers. When time is slowed outside
 * gameplay and the pause menu, a frame-stepped coroutine moves a kinematic body and plays its
 * particles on unscaled time. Otherwise FixedUpdate steers a dynamic Rigidbody2D by setting its
 * velocity. Either mover reacts within 0.75 units of targetPos: the first-flagged item turns a HUD
 * animator bool on, the last-flagged item turns it off and credits XP, coins or an in-app pack
 * through static totals and singletons, and the object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoveCollectable : MonoBehaviour
{
    /// <summary>
    /// World position the item flies to; arrival is tested in x and y only, so its z does not
    /// matter.
    /// </summary>
    public Vector3 targetPos;
    /// <summary>
    /// Spawn position captured in Awake; FixedUpdate measures from it to choose between normal and
    /// tripled speed.
    /// </summary>
    public Vector3 originalPos;
    /// <summary>
    /// Set to (0.35, 0.35, 0.45) in Awake and used as the starting point of the scale interpolation
    /// in every physics step.
    /// </summary>
    private Vector3 targetScale;
    private Vector3 originalScale;
    public float animDelay;
    /// <summary>
    /// Awake forces this to 5 in coroutine mode; otherwise its serialized value is used.
    /// </summary>
    public float speed;
    /// <summary>
    /// Grows by 0.002 per coroutine frame so each MoveTowards step gets longer; it starts at 0, so
    /// the first frame does not move the item.
    /// </summary>
    private float lerpTime;
    /// <summary>
    /// Set on the item whose arrival ends the HUD pulse and pays the reward; items without it only
    /// fly.
    /// </summary>
    public bool isLastCoinAdded;
    /// <summary>
    /// Set on the item whose arrival starts the HUD pulse.
    /// </summary>
    public bool isFirstCoinAdded;
    /// <summary>
    /// Routes arrival handling in the menu HUD to the XP animator and the experience reward instead
    /// of coins.
    /// </summary>
    public bool isXP;
    /// <summary>
    /// Index into CustomAchievementsManager.customAchievements; -1 means no achievement reward is
    /// paid.
    /// </summary>
    public int achievementId = -1;
    /// <summary>
    /// Values 0 to 7 select missionSet1 to missionSet8; -1, or any value outside 0 to 7, pays no
    /// mission reward.
    /// </summary>
    public int missionSetID = -1;
    /// <summary>
    /// Index within the chosen mission set; both this and missionSetID must be above -1 for a
    /// mission reward.
    /// </summary>
    public int missionID = -1;

    public int coinsAdded;
    public int goldsAdded;
    /// <summary>
    /// Running increment added to turn on each physics step while turn is below 150.
    /// </summary>
    private float lastTurn;
    /// <summary>
    /// Selects the physics mover; cleared on arrival so the arrival block runs only once.
    /// </summary>
    private bool enableFixedUpdate;
    /// <summary>
    /// Read only when CoinMovement starts.
    /// </summary>
    private bool enableCoroutine;
    private Rigidbody2D rigidbody;
    /// <summary>
    /// Slerp rate factor; starts at 2.5 and is ramped to 150 or more in FixedUpdate.
    /// </summary>
    private float turn = 2.5f;
    /// <summary>
    /// Particle components that run on unscaled time; enabled only in coroutine mode so the effects
    /// still play while Time.timeScale is below 1.
    /// </summary>
    public UnscaledTimeParticle[] particleAnimatorUnscaleTime;

    /// <summary>
    /// Chooses the movement mode once, at creation, from the current time scale and menu state.
    /// </summary>
    void Awake()
    {
        // Captured before any movement so the 2-unit test in FixedUpdate is measured from the
        // spawn point.
        originalPos = transform.position;
        originalScale = transform.localScale;
        targetScale = new Vector3(0.35f, 0.35f, 0.45f);
        coinsAdded = 0;
        goldsAdded = 0;


        // Both branches below set isKinematic on this Rigidbody2D.
        rigidbody = GetComponent<Rigidbody2D>();
        // Physics steps follow Time.timeScale, so when time is slowed outside gameplay and the
        // pause menu the item is moved once per rendered frame instead. Slowed time during
        // gameplay or pause still takes the physics path.
        if (Time.timeScale < 1.0f && MenuSystem.instance.CurrentStateID != StateID.InGameState && MenuSystem.instance.CurrentStateID != StateID.PauseMenuState)
        {
            for (int i = 0; i < particleAnimatorUnscaleTime.Length; i++)
            {
                particleAnimatorUnscaleTime[i].enabled = true;
            }
            // Kinematic so gravity and collisions do not act against the direct position writes in
            // CoinMovement.
            rigidbody.isKinematic = true;
            speed = 5;
            enableCoroutine = true;
            enableFixedUpdate = false;
            // The speed and flags above are set before the coroutine starts, since it reads them
            // from its first frame.
            StartCoroutine(CoinMovement());
        }
        else
        {
            for (int i = 0; i < particleAnimatorUnscaleTime.Length; i++)
            {
                particleAnimatorUnscaleTime[i].enabled = false;
            }
            // Dynamic body so the velocity written in each FixedUpdate moves it.
            rigidbody.isKinematic = false;
            enableCoroutine = false;
            enableFixedUpdate = true;
        }
    }



    void Start()
    {
       
    }

    /// <summary>
    /// Switches to the physics mover by flags only; it does not stop a CoinMovement loop already
    /// running and does not change isKinematic.
    /// </summary>
    void EnableMovement()
    {
        enableCoroutine = false;
        enableFixedUpdate = true;
    }

    /// <summary>
    /// Physics-mode mover: on each step it turns the item, sets its velocity along its up axis,
    /// resizes it, ramps the turn rate and checks for arrival.
    /// </summary>
    void FixedUpdate()
    {
        if (enableFixedUpdate)
        {
            var rotation = Quaternion.LookRotation(transform.position - (targetPos), Vector3.forward); // look away
            // Zeroing the x and y parts leaves only z and w, so the turn stays about the z axis
            // for 2D motion.
            rotation.x = 0.0f;
            rotation.y = 0.0f;
            // Slerp clamps its factor to 1, so once unscaledTime * turn * 5 reaches 1 the target
            // rotation is applied in full; unscaledTime 0.1 with turn 2.5 already gives 1.25.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.unscaledTime * turn * 5f);
            // Velocity is in units per second: with speed 4 the item moves at 4 within 2 units of
            // its spawn point and at 12 beyond that.
            if (Vector3.Distance(originalPos, transform.position) < 2.0f)
                rigidbody.velocity = transform.up * speed;
            else
                rigidbody.velocity = transform.up * speed * 3f;
            // Recomputed from targetScale each step rather than from the current scale, so the
            // result depends only on the step size speed / 2 * unscaledTime. Once that step covers
            // the gap, the item shows its original scale.
            transform.localScale = Vector3.MoveTowards(targetScale, originalScale, speed / 2 * Time.unscaledTime);
            // Example with unscaledTime 1: the first step makes lastTurn 100 and turn 102.5, the
            // next makes lastTurn 200 and turn 302.5, and growth then stops.
            if (turn < 150)
            {
                lastTurn += Time.unscaledTime * Time.unscaledTime * 100;
                turn += lastTurn;
            }

            // Uses 2D distance, ignoring z; the 0.75 radius matches the test in CoinMovement.
            if (Vector2.Distance(transform.position, targetPos) < 0.75f)
            {
                // Cleared first so later physics steps skip this block until the deferred Destroy
                // takes effect.
                enableFixedUpdate = false;
                // The first item starts the pulse on the HUD that matches the reward: the in-game
                // coin counter, the menu XP counter, the in-app gold and/or coin counters per the
                // purchase script's flags, or else the menu coin counter plus gold when its flag
                // is set.
                if (isFirstCoinAdded)
                {
                    if(!GenerateCollectableCoins.instance.isMenuHUD)
                        GenerateCollectableCoins.instance.inGameHUDCoinAnimator.SetBool("CoinAnim", true);
                    else if(isXP)
                        GenerateCollectableCoins.instance.inMenuHUDXPAnimator.SetBool("XPAnim", true);
					else if (InAppPurchaseScript.instance.isInApp)
					{
						if (InAppPurchaseScript.instance.isGoldHUDAnim)
						{
							GenerateCollectableCoins.instance.inMenuHUDGoldAnimator.SetBool("GoldAnim", true);
						}
						if (InAppPurchaseScript.instance.isCoinHUDAnim)
						{
							GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", true);
						}
					}
                    else
                    {
                        GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", true);
                        if (InAppPurchaseScript.instance.isGoldHUDAnim)
                        {
                            GenerateCollectableCoins.instance.inMenuHUDGoldAnimator.SetBool("GoldAnim", true);
                        }
                    }
                    
                }
                // The last item stops the pulse and pays the reward. Branches are tried in order:
                // in-game HUD (which pays nothing here), XP, in-app purchase, then coins.
                if (isLastCoinAdded)
                {
                    if(!GenerateCollectableCoins.instance.isMenuHUD)
                    {
                        GenerateCollectableCoins.instance.inGameHUDCoinAnimator.SetBool("CoinAnim", false);
                    }
                    else if(isXP)
                    {
                        GenerateCollectableCoins.instance.inMenuHUDXPAnimator.SetBool("XPAnim", false);
                        // An achievement and a mission can both be set; each adds its XP to PX and
                        // the running total and recalculates the player experience.
                        if(achievementId > -1)
                        {
                            PlayerExperience.PX += CustomAchievementsManager.customAchievements[achievementId].xp;
                            Global.totalXPEarned += CustomAchievementsManager.customAchievements[achievementId].xp;
                            PlayerExperience.CalculatePlayerExperience();
                        }
                        if (missionID > -1 && missionSetID > -1)
                        {
                            // Example: missionSetID 2 with missionID 4 adds missionSet3[4].xp;
                            // values outside 0 to 7 add nothing.
                            switch (missionSetID)
                            {
                                case 0:
                                    PlayerExperience.PX += MissionSystemManager.missionSet1[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet1[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 1:
                                    PlayerExperience.PX += MissionSystemManager.missionSet2[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet2[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 2:
                                    PlayerExperience.PX += MissionSystemManager.missionSet3[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet3[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 3:
                                    PlayerExperience.PX += MissionSystemManager.missionSet4[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet4[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 4:
                                    PlayerExperience.PX += MissionSystemManager.missionSet5[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet5[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 5:
                                    PlayerExperience.PX += MissionSystemManager.missionSet6[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet6[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 6:
                                    PlayerExperience.PX += MissionSystemManager.missionSet7[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet7[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 7:
                                    PlayerExperience.PX += MissionSystemManager.missionSet8[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet8[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                            }
                        }
                        // Runs after all XP has been added, so the achievements screen and the
                        // level-up check see the new totals.
                        MenuSystem.instance.GetComponent<AchievementsState>().UpdateUI();
                        // The level-up popup is not shown while onboarding is playing.
                        if(Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying)
                        {
                            StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
                        }
                    }
					//-----iAPs-----
					else if (InAppPurchaseScript.instance.isInApp)
					{
						if (InAppPurchaseScript.instance.isGoldHUDAnim)
						{
							GenerateCollectableCoins.instance.inMenuHUDGoldAnimator.SetBool("GoldAnim", false);
						}
						if (InAppPurchaseScript.instance.isCoinHUDAnim)
						{
							GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", false);
						}
						// The purchase script applies the currency for packRequested after the
						// pulse ends; this object adds none itself.
						InAppPurchaseScript.instance.UpdateCoinsAndGoldAfterAnim(InAppPurchaseScript.instance.packRequested);
					}
                    else
                    {
                        GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", false);
                        // Achievement coins go to GameManager.TC, then the treasury display is
                        // refreshed and a currency-source analytics event is sent for that
                        // achievement.
                        if(achievementId > -1)
                        {
                            GameManager.TC += CustomAchievementsManager.customAchievements[achievementId].coins;
                            MainMenuState.instance.UpdateTreasury();
                            CustomAchievementsManager.instance.TriggerCurrencySourceAnalyticsEvent(achievementId);
                        }
                        if(missionID > -1 && missionSetID > -1)
                        {
                            // Same set mapping as the XP switch; only case 0 also sends the
                            // mission currency-source event.
                            switch(missionSetID)
                            {
                                case 0:
                                    GameManager.TC += MissionSystemManager.missionSet1[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    MissionSystemManager.instance.TriggerCurrencySourceAnalyticsEvent(missionID);
                                    break;
                                case 1:
                                    GameManager.TC += MissionSystemManager.missionSet2[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 2:
                                    GameManager.TC += MissionSystemManager.missionSet3[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 3:
                                    GameManager.TC += MissionSystemManager.missionSet4[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 4:
                                    GameManager.TC += MissionSystemManager.missionSet5[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 5:
                                    GameManager.TC += MissionSystemManager.missionSet6[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 6:
                                    GameManager.TC += MissionSystemManager.missionSet7[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 7:
                                    GameManager.TC += MissionSystemManager.missionSet8[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                            }
                        }
                        // When the coins came from a received daily reward, the daily reward state
                        // is updated and its popup is closed after the coins land.
                        if(DailyRewardSystem.instance.rewardRecieved)
                        {
                            DailyRewardSystem.instance.UpdateDailyRewardRecieved();
                            DailyRewardSystem.instance.DisablePopup();
                        }
                    }
                    // XP rewards also refresh the treasury display once the XP branch has run.
                    if(isXP)
                    {
                        MainMenuState.instance.UpdateTreasury();
                    }
                }
                // Destroy takes effect at the end of the frame, so the rest of this step still
                // completes.
                Destroy(this.gameObject);

            }

        }
    }

    /// <summary>
    /// Frame-stepped mover for slowed-time menus: it moves straight toward targetPos with a growing
    /// step, then runs the same arrival handling as FixedUpdate.
    /// </summary>
    IEnumerator CoinMovement()
    {
        if (enableCoroutine)
        {
            // Advances once per rendered frame whatever the time scale; with speed 5 the steps are
            // 0, 0.01, 0.02 and so on, so the item accelerates.
            while (Vector2.Distance(transform.position, targetPos) >= 0.75f)
            {
                transform.position = Vector3.MoveTowards(transform.position, targetPos, speed * lerpTime);
                lerpTime += 0.002f;
                yield return null;
            }

            if (Vector2.Distance(transform.position, targetPos) < 0.75f)
            {
                // Because Destroy is deferred to the end of the frame, the reward code below still
                // runs before the coroutine ends with the object.
                Destroy(this.gameObject);
                // Same first-item pulses as FixedUpdate, except that the plain coin case starts
                // only the coin animator.
                if (isFirstCoinAdded)
                {
                    if (!GenerateCollectableCoins.instance.isMenuHUD)
                        GenerateCollectableCoins.instance.inGameHUDCoinAnimator.SetBool("CoinAnim", true);
                    else if(isXP)
                        GenerateCollectableCoins.instance.inMenuHUDXPAnimator.SetBool("XPAnim", true);
					else if (InAppPurchaseScript.instance.isInApp)
					{
						if (InAppPurchaseScript.instance.isGoldHUDAnim)
						{
							GenerateCollectableCoins.instance.inMenuHUDGoldAnimator.SetBool("GoldAnim", true);
						}
						if (InAppPurchaseScript.instance.isCoinHUDAnim)
						{
							GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", true);
						}
					}
					else
                    {
                        GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", true);
                    }

                }
                // Same last-item handling as FixedUpdate; in the coin branch the coin animator is
                // stopped after the rewards are added rather than before.
                if (isLastCoinAdded)
                {
                    if (!GenerateCollectableCoins.instance.isMenuHUD)
                    {
                        GenerateCollectableCoins.instance.inGameHUDCoinAnimator.SetBool("CoinAnim", false);
                    }
                    else if (isXP)
                    {
                        GenerateCollectableCoins.instance.inMenuHUDXPAnimator.SetBool("XPAnim", false);
                        if (achievementId > -1)
                        {
                            PlayerExperience.PX += CustomAchievementsManager.customAchievements[achievementId].xp;
                            Global.totalXPEarned += CustomAchievementsManager.customAchievements[achievementId].xp;
                            PlayerExperience.CalculatePlayerExperience();
                        }
                        if (missionID > -1 && missionSetID > -1)
                        {
                            switch (missionSetID)
                            {
                                case 0:
                                    PlayerExperience.PX += MissionSystemManager.missionSet1[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet1[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 1:
                                    PlayerExperience.PX += MissionSystemManager.missionSet2[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet2[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 2:
                                    PlayerExperience.PX += MissionSystemManager.missionSet3[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet3[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 3:
                                    PlayerExperience.PX += MissionSystemManager.missionSet4[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet4[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 4:
                                    PlayerExperience.PX += MissionSystemManager.missionSet5[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet5[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 5:
                                    PlayerExperience.PX += MissionSystemManager.missionSet6[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet6[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 6:
                                    PlayerExperience.PX += MissionSystemManager.missionSet7[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet7[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                                case 7:
                                    PlayerExperience.PX += MissionSystemManager.missionSet8[missionID].xp;
                                    Global.totalXPEarned += MissionSystemManager.missionSet8[missionID].xp;
                                    PlayerExperience.CalculatePlayerExperience();
                                    break;
                            }
                        }
                        MenuSystem.instance.GetComponent<AchievementsState>().UpdateUI();
                        if (Global.isPlayerLevelUp && !OnBoarding.instance.onBoardingPlaying)
                        {
                            StartCoroutine(MainMenuState.instance.ShowPlayerLevelUp());
                        }
                    }
					//----iAp------
					else if (InAppPurchaseScript.instance.isInApp)
					{
						if (InAppPurchaseScript.instance.isGoldHUDAnim)
						{
							GenerateCollectableCoins.instance.inMenuHUDGoldAnimator.SetBool("GoldAnim", false);
						}
						if (InAppPurchaseScript.instance.isCoinHUDAnim)
						{
							GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", false);
						}
						InAppPurchaseScript.instance.UpdateCoinsAndGoldAfterAnim(InAppPurchaseScript.instance.packRequested);
					}
					else
                    {

                        if (achievementId > -1)
                        {
                            GameManager.TC += CustomAchievementsManager.customAchievements[achievementId].coins;
                            MainMenuState.instance.UpdateTreasury();
                            CustomAchievementsManager.instance.TriggerCurrencySourceAnalyticsEvent(achievementId);
                        }
                        if (missionID > -1 && missionSetID > -1)
                        {
                            // Values 0 to 7 map to missionSet1 to missionSet8 as in FixedUpdate;
                            // only case 0 sends the analytics event.
                            switch (missionSetID)
                            {
                                case 0:
                                    GameManager.TC += MissionSystemManager.missionSet1[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    MissionSystemManager.instance.TriggerCurrencySourceAnalyticsEvent(missionID);
                                    break;
                                case 1:
                                    GameManager.TC += MissionSystemManager.missionSet2[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 2:
                                    GameManager.TC += MissionSystemManager.missionSet3[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 3:
                                    GameManager.TC += MissionSystemManager.missionSet4[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 4:
                                    GameManager.TC += MissionSystemManager.missionSet5[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 5:
                                    GameManager.TC += MissionSystemManager.missionSet6[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 6:
                                    GameManager.TC += MissionSystemManager.missionSet7[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                                case 7:
                                    GameManager.TC += MissionSystemManager.missionSet8[missionID].coins;
                                    MainMenuState.instance.UpdateTreasury();
                                    break;
                            }
                        }
                        GenerateCollectableCoins.instance.inMenuHUDCoinAnimator.SetBool("CoinAnim", false);
                        if (DailyRewardSystem.instance.rewardRecieved)
                        {
                            DailyRewardSystem.instance.UpdateDailyRewardRecieved();
                            DailyRewardSystem.instance.DisablePopup();
                        }
                    }

                    if (isXP)
                    {
                        MainMenuState.instance.UpdateTreasury();
                    }
                }
            }
        }
    }
}
