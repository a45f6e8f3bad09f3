/*
 * Unlocks a time-limited auto cooker or auto oven offer for five city menus once enough of that
 * city's levels are starred, and runs a 72-hour countdown for each. Each CheckFor method loads its
 * saved start date and counts starred levels from the city's first level up to the first unstarred
 * one. On first reaching the threshold it stamps and saves the start time and shows an info popup.
 * While the offer is unlocked and unpurchased it starts a CheckTimer coroutine, which refreshes
 * two labels and, at expiry, clears the unlock, sets a timer-end flag that blocks re-evaluation,
 * and rebuilds the appliance UI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;

public partial class UpgradeMenuState : MenuState {
	private static int  availableKitchenItems=0;
	/// <summary>
	/// Pasta uses city index 0; the saved start date is loaded first so both the timer and the
	/// first-unlock test use the persisted value.
	/// </summary>
	public  void CheckForAutoCookerUnlocked(){
		LoadDate ();
		// While the pasta timer-end flag is set, the threshold check is skipped.
		if(!Global.isAutoCookerPurchasedTimerEnd){
			// The first level index is the city index times that city's level count; for index 0
			// this is 0, so levels 0 to totalLevelsPerCity[0] - 1 are scanned.
			int _level=(0*Global.totalLevelsPerCity[0]);
			int cont=0;
			bool isNotCompleted = false;
			// Counts starred levels in order and stops at the first 0-star level, so a gap cuts
			// the count short: stars 3, 2, 0, 3 give cont 2. Values other than 0 to 3 neither
			// count nor stop the scan.
			for (int a = _level; a < _level + Global.totalLevelsPerCity [0]; a++)
			{
				switch (Global.starsAchievedPerLevel[a])
				{
				case 1:
				case 2:
				case 3:
					cont++;
					break;
				case 0:
					isNotCompleted = true;
					break;
				}
				if (isNotCompleted)
				{
					break;
				}
			}
			// Needs 17 starred levels normally, or 5 when Global.isCheatEnabled is set.
			int itemsAvailableForAutoCooker = 5;
			if(Global.isCheatEnabled) 
			{
				itemsAvailableForAutoCooker=5;
			} 
			else 
			{
				itemsAvailableForAutoCooker=17;
			}
			
			if(cont>=itemsAvailableForAutoCooker)
			{
				// Only the first unlock, and only if not yet purchased, stamps DateTime.Now as the
				// offer start and shows the popup; later calls keep the saved date.
				if (!Global.isAutoCookerUnlockedForPasta && !Global.isAutoCookerPurchased ) {
					startDateAutoCookerAvailableForPasta=DateTime.Now;
					SaveDate();
					autoCookerUnlockInfoPopup.SetActive(true);
				}
				Global.isAutoCookerUnlockedForPasta=true;

			}

		}
		if(Global.isAutoCookerUnlockedForPasta && !Global.isAutoCookerPurchased)
		{
			// The window ends 72 hours after the saved start, at the same clock time three days
			// later. Each call starts another timer coroutine alongside any that are already
			// running.
			double totalHours= 72;
			endDate=startDateAutoCookerAvailableForPasta.AddHours(totalHours);
			StartCoroutine(CheckTimer());


		}

	}
	public  void CheckForAutoCookerUnlockedTexMex(){
		LoadDateTexMex ();
		if(!Global.isAutoCookerPurchasedTimerEndTexMex){
			// TexMex uses city index 2; with 30 levels per city the scan starts at level 60.
			int _level=(2*Global.totalLevelsPerCity[2]);
			int cont=0;
			bool isNotCompleted = false;
			for (int a = _level; a < _level + Global.totalLevelsPerCity [2]; a++)
			{
				switch (Global.starsAchievedPerLevel [a])
				{
				case 1:
				case 2:
				case 3:
					cont++;
					break;
				case 0:
					isNotCompleted = true;
					break;
				}
				if (isNotCompleted)
				{
					break;
				}
			}
			// Needs 21 starred levels normally, or 2 with cheats enabled.
			int itemsAvailableForAutoCooker = 2;
			if(Global.isCheatEnabled) 
			{

				itemsAvailableForAutoCooker=2;
			} 
			else 
			{
				itemsAvailableForAutoCooker=21;
			}
			if(cont>=itemsAvailableForAutoCooker)
			{
				// Unlike pasta, this first-unlock test does not check the purchased flag.
				if (!Global.isAutoCookerUnlockedForMaxicon) {
					startDateAutoCookerAvailableForTexMex=DateTime.Now;
					SaveDateTexMex();
					autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.SetActive(true);

				}
				Global.isAutoCookerUnlockedForMaxicon=true;
			}
			
		}
		if(Global.isAutoCookerUnlockedForMaxicon && !Global.isAutoCookerPurchasedForMaxicon)
		{
			double totalHours=	72;
			endDateTexMex=startDateAutoCookerAvailableForTexMex.AddHours(totalHours);
			StartCoroutine(CheckTimerTexMex());
			
		}

	}
		
	public  void CheckForAutoCookerUnlockedAsian(){
		LoadDateAsian ();
		if(!Global.isAutoCookerPurchasedTimerEndAsian){
			// Asian uses city index 5 and needs 31 starred levels, or 2 with cheats enabled.
			int _level=(5*Global.totalLevelsPerCity[5]);

			int cont=0;
			bool isNotCompleted = false;
			for (int a = _level; a < _level + Global.totalLevelsPerCity [5]; a++)
			{
				switch (Global.starsAchievedPerLevel [a])
				{
				case 1:
				case 2:
				case 3:
					cont++;
					break;
				case 0:
					isNotCompleted = true;
					break;
				}
				if (isNotCompleted)
				{
					break;
				}
			}
			int itemsAvailableForAutoCooker = 2;
			if(Global.isCheatEnabled) 
			{

				itemsAvailableForAutoCooker=2;
			}
			else 
			{
				itemsAvailableForAutoCooker=31;
			}
			if(cont>=itemsAvailableForAutoCooker)
			{
				if (!Global.isAutoCookerUnlockedForAsian) {
					startDateAutoCookerAvailableForAsian=DateTime.Now;
					SaveDateAsian();
					autoCookerAsian.autoCookerUnlockInfoPopupAsian.SetActive(true);
				}
				Global.isAutoCookerUnlockedForAsian=true;
			}
			
		}
		if(Global.isAutoCookerUnlockedForAsian && !Global.isAutoCookerPurchasedForAsian)
		{
			double totalHours=72;
			endDateAsian=startDateAutoCookerAvailableForAsian.AddHours(totalHours);
		
			StartCoroutine(CheckTimerAsian());
			
		}

	}
			
	
	public  void CheckForAutoOvenUnlockedBBQ(){
		LoadDateBBQ ();
		if(!Global.isAutoOvenPurchasedTimerEndBBQ){
			// BBQ uses city index 6 and needs 29 starred levels, or 2 with cheats enabled; it
			// drives the auto oven fields rather than the auto cooker ones.
			int _level=(6*Global.totalLevelsPerCity[6]);

			int cont=0;
			bool isNotCompleted = false;
			for (int a = _level; a < _level + Global.totalLevelsPerCity [6]; a++)
			{
				switch (Global.starsAchievedPerLevel [a])
				{
				case 1:
				case 2:
				case 3:
					cont++;
					break;
				case 0:
					isNotCompleted = true;
					break;
				}
				if (isNotCompleted)
				{
					break;
				}
			}
			int itemsAvailableForAutoCooker = 2;
			if(Global.isCheatEnabled) 
			{
				
				itemsAvailableForAutoCooker=2;
			} 
			else 
			{
				itemsAvailableForAutoCooker=29;
			}
			
			if(cont>=itemsAvailableForAutoCooker)
			{
				if (!Global.isAutoOvenUnlockedForBBQ) {
					startDateAutoOvenAvailableForBBQ=DateTime.Now;
					SaveDateBBQ();
					autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.SetActive(true);
				}

				Global.isAutoOvenUnlockedForBBQ=true;
			}
			
		}
		if(Global.isAutoOvenUnlockedForBBQ	 && !Global.isAutoOvenPurchasedForBBQ)
		{
			
			double totalHours=	72;
			endDateBBQ=startDateAutoOvenAvailableForBBQ.AddHours(totalHours);
			StartCoroutine(CheckTimerBBQ());
			
		}
			
	}
	
	public  void CheckForAutoCookerUnlockedBreakFast(){
		LoadDateBreakFast ();
		if(!Global.isAutoCookerPurchasedTimerEndBreakFast){
			// Breakfast uses city index 7; the threshold is 27 whether or not cheats are enabled.
			int _level=(7*Global.totalLevelsPerCity[7]);
			
			int cont=0;
			bool isNotCompleted = false;
			for (int a = _level; a < _level + Global.totalLevelsPerCity [7]; a++)
			{
				switch (Global.starsAchievedPerLevel [a])
				{
				case 1:
				case 2:
				case 3:
					cont++;
					break;
				case 0:
					isNotCompleted = true;
					break;
				}
				if (isNotCompleted)
				{
					break;
				}
			}
			int itemsAvailableForAutoCooker = 27;
			if(Global.isCheatEnabled) 
			{
				
				itemsAvailableForAutoCooker=27;
			} 
			else 
			{
				itemsAvailableForAutoCooker=27;
			}
			if(cont>=itemsAvailableForAutoCooker)
			{
				if (!Global.isAutoCookerUnlockedForBreakFast) {
					startDateAutoCookerAvailableForBreakFast=DateTime.Now;
					SaveDateBreakFast();
					autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.SetActive(true);

				}
				Global.isAutoCookerUnlockedForBreakFast=true;
			}
			
		}
		if(Global.isAutoCookerUnlockedForBreakFast	&& !Global.isAutoCookerPurchasedForBreakFast)
		{
			// Unlike the other cities, the breakfast countdown starts only while the upgrade menu
			// is the current state.
			if (MenuSystem.instance.CurrentStateID.Equals (StateID.UpgradeMenuState)) {
				
				double totalHours=72;
				endDateBreakFast = startDateAutoCookerAvailableForBreakFast.AddHours (totalHours);
				StartCoroutine (CheckTimerBreakFast ());
			}
			
		}
			
	}
	
	
	/// <summary>
	/// Hides the pasta unlock popup; the other Disable methods do the same for their own city.
	/// </summary>
	public void DisableAutoCookerUnlockInfoPopup(){
		autoCookerUnlockInfoPopup.SetActive(false);
	}

	public void DisableAutoCookerUnlockInfoPopupTexMex(){
		autoCookerTexMex.autoCookerUnlockInfoPopupTexMex.SetActive(false);
	}

	public void DisableAutoCookerUnlockInfoPopupAsian(){
		autoCookerAsian.autoCookerUnlockInfoPopupAsian.SetActive(false);
	}


	/// <summary>
	/// Runs until the pasta offer is purchased or expires.
	/// </summary>
	public IEnumerator CheckTimer(){
	
		while (Global.isAutoCookerUnlockedForPasta && !Global.isAutoCookerPurchased) 
		{
			// WaitForSeconds uses scaled time, so the labels stop refreshing while Time.timeScale
			// is 0.
			yield return new WaitForSeconds(0.2f);
			TimeSpan remaingTime = endDate - DateTime.Now;
			int day =remaingTime.Days;
			int hour =remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec=remaingTime.Seconds;
			// Seconds are left out of the label: 1 day 5 hours 30 minutes 20 seconds left shows
			// 1d:5h:30m, and the final minute shows 0d:0h:0m.
			string timeRemaining =day +"d:"+hour+"h:"+min+"m";
			autoCookerTimerLable.text = timeRemaining;
			autoCookerUnlockInfoPopupTimerLable.text = timeRemaining;
			// TimeSpan components share the sign of the whole span, so any moment past endDate
			// makes all four at most 0; 30 seconds late gives 0, 0, 0, -30.
			if (day <=0 && hour <=0 && min <=0 && sec <=0) 
			{
				// Clearing the unlock flag ends this loop at its next check, and the timer-end
				// flag keeps CheckForAutoCookerUnlocked from unlocking the offer again.
				Global.isAutoCookerUnlockedForPasta=false;
				Global.isAutoCookerPurchasedTimerEnd=true;
				// Passes the flag cleared just above, so the value is false.
				SetUIForAutoCooker(Global.isAutoCookerUnlockedForPasta);

				UpdateApplianceUI();

			}

		}
		
	}

	//---bbq

	public void DisableAutoOvenUnlockInfoPopupBBQ(){
		autoOvenBBQ.autoOvenUnlockInfoPopupBBQ.SetActive(false);
	}

	public void DisableAutoCookerUnlockInfoPopupBreakFast(){
		Debug.Log ("DisableAutoCookerUnlockInfoPopupBreakFast");
		autoCookerBreakFast.autoCookerUnlockInfoPopupBreakFast.SetActive(false);
	}
	
	/// <summary>
	/// Same countdown as CheckTimer, for the TexMex end date and labels.
	/// </summary>
	public IEnumerator CheckTimerTexMex(){
		
		while (Global.isAutoCookerUnlockedForMaxicon && !Global.isAutoCookerPurchasedForMaxicon) 
		{
			yield return new WaitForSeconds(0.2f);
			TimeSpan remaingTime = endDateTexMex - DateTime.Now;
			int day =remaingTime.Days;
			int hour =remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec=remaingTime.Seconds;
			string timeRemaining =day +"d:"+hour+"h:"+min+"m";
			autoCookerTexMex.autoCookerTimerLableTexMex.text = timeRemaining;
			autoCookerTexMex.autoCookerUnlockInfoPopupTimerLableTexMex.text = timeRemaining;
			if (day <=0 && hour <=0 && min <=0 && sec <=0) 
			{
				Global.isAutoCookerUnlockedForMaxicon=false;
				Global.isAutoCookerPurchasedTimerEndTexMex=true;
				SetUIForAutoCooker(Global.isAutoCookerUnlockedForMaxicon);

				UpdateApplianceUI();
			}
			
		}
		
	}
	
	//---asian
	
	private IEnumerator CheckTimerAsian(){
		
		// Asian countdown, with the same steps and expiry rule as CheckTimer.
		while (Global.isAutoCookerUnlockedForAsian && !Global.isAutoCookerPurchasedForAsian) 
		{
			yield return new WaitForSeconds(0.2f);
			TimeSpan remaingTime = endDateAsian - DateTime.Now;
			int day =remaingTime.Days;
			int hour =remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec=remaingTime.Seconds;
			string timeRemaining =day +"d:"+hour+"h:"+min+"m";
			autoCookerAsian.autoCookerTimerLableAsian.text = timeRemaining;
			autoCookerAsian.autoCookerUnlockInfoPopupTimerLableAsian.text = timeRemaining;
			if (day <=0 && hour <=0 && min <=0 && sec <=0) 
			{
				Global.isAutoCookerUnlockedForAsian=false;
				Global.isAutoCookerPurchasedTimerEndAsian=true;
				SetUIForAutoCooker(Global.isAutoCookerUnlockedForAsian);

				UpdateApplianceUI();
			}
			
		}
		
	}



	//---bbq
	
	private IEnumerator CheckTimerBBQ(){
		
		// BBQ auto oven countdown, with the same steps and expiry rule as CheckTimer.
		while (Global.isAutoOvenUnlockedForBBQ && !Global.isAutoOvenPurchasedForBBQ) 
		{
			yield return new WaitForSeconds(0.2f);
			TimeSpan remaingTime = endDateBBQ - DateTime.Now;
			int day =remaingTime.Days;
			int hour =remaingTime.Hours;
			int min = remaingTime.Minutes;
			int sec=remaingTime.Seconds;
			string timeRemaining =day +"d:"+hour+"h:"+min+"m";
			autoOvenBBQ.autoOvenTimerLableBBQ.text = timeRemaining;
			autoOvenBBQ.autoOvenUnlockInfoPopupTimerLableBBQ.text	  = timeRemaining;
			if (day <=0 && hour <=0 && min <=0 && sec <=0) 
			{
				Global.isAutoOvenUnlockedForBBQ=false;
				Global.isAutoOvenPurchasedTimerEndBBQ=true;
				SetUIForAutoCooker(Global.isAutoOvenUnlockedForBBQ);
				UpdateApplianceUI();
			}
		
		}
		
	}
	//------------BreakFast------------------------------
	private IEnumerator CheckTimerBreakFast()
	{
		// Breakfast countdown, with the same steps and expiry rule as CheckTimer.
		while (Global.isAutoCookerUnlockedForBreakFast && !Global.isAutoCookerPurchasedForBreakFast)
		{	
			yield return new WaitForSeconds (0.2f);
				TimeSpan remaingTime = endDateBreakFast - DateTime.Now;
				int day = remaingTime.Days;
				int hour = remaingTime.Hours;
				int min = remaingTime.Minutes;
				int sec = remaingTime.Seconds;
				string timeRemaining = day + "d:" + hour + "h:" + min + "m";
				autoCookerBreakFast.autoCookerTimerLableBreakFast.text = timeRemaining;
				autoCookerBreakFast.autoCookerUnlockInfoPopupTimerLableBreakFast.text = timeRemaining;
				if (day <= 0 && hour <= 0 && min <= 0 && sec <= 0) {
					Global.isAutoCookerUnlockedForBreakFast = false;
					Global.isAutoCookerPurchasedTimerEndBreakFast = true;
					SetUIForAutoCooker (Global.isAutoCookerUnlockedForBreakFast);

					UpdateApplianceUI ();
				}
			
		}
	}
	//-----------end------------------

}
