/*
 * Tracks the player's app sessions and a server-supplied clock for a singleton component that
 * survives scene loads. Start loads the saved weekday and weekend reference sessions from
 * PlayerPrefs and stamps the current start time. SaveSessionData measures the session, decides
 * which references to replace, and stores them as JSON. CalculateOptimalTime turns those
 * references' start times into seconds until a notification on a given date. GetServerTime
 * downloads a JSON object, writes the server date and feature flags into Global, and on its first
 * success starts a coroutine that advances currentTimeFromServer each second; Update keeps that
 * clock moving while Time.timeScale is zero, when WaitForSeconds stalls.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Net;
using MiniJSON;
using System.Collections.Generic;

public class SessionHandler: MonoBehaviour {

	/// <summary>
	/// Set by Awake for the first instance, or found in the scene on first access through the
	/// instance property.
	/// </summary>
	private static SessionHandler _instance;
	/// <summary>
	/// Start stamps the start time; SaveSessionData fills in the length.
	/// </summary>
	public SessionData currentSession= new SessionData();
	/// <summary>
	/// Stays at its defaults until PlayerPrefs holds saved JSON or SaveSessionData seeds it.
	/// </summary>
	public SessionData previousWeekDaySessionData= new SessionData();
	public SessionData previousWeekEndSessionData= new SessionData();
	public  DateTime optimalTime;
	private string serverResponse = string.Empty;
	// The time server; the start points it at a local stand-in.
	public static string timeServerURL = "http://203.0.113.10/services/index.php";
	/// <summary>
	/// Static, so every instance shares it. The first successful fetch sets it, sending later calls
	/// down the branch that starts no second coroutine.
	/// </summary>
	public static bool isServerTimeFetched = false;
	public  DateTime serverDate;
	public  DateTime currentTimeFromServer;

	/// <summary>
	/// Seconds added to serverDate, counted by both the coroutine and Update.
	/// </summary>
	int tick = 0;
	/// <summary>
	/// Unscaled time at which Update last advanced tick.
	/// </summary>
	float unscaleTime = 0;
	public SessionHandler()
	{
	}
	public static SessionHandler instance
	{
		get {
			if (_instance == null) {
				_instance = FindObjectOfType(typeof(SessionHandler)) as SessionHandler;
			}
			return _instance;
		}
	}
	// Use this for initialization
	void Awake()
	{

		// Only the first instance becomes the singleton, but every instance is kept across scene
		// loads.
		if (_instance == null) {
			_instance = this;
		}
		DontDestroyOnLoad (this.gameObject);

		// Turns off Unity's logger, so the Debug.Log calls below print nothing.
		Debug.logger.logEnabled = false;
	}
	void LoadPreviousSessionData()
	{
		// A missing key reads back as an empty string, so a fresh install keeps the default
		// objects.
		if(PlayerPrefs.GetString("previousWeekDaySessionData")!="")
			previousWeekDaySessionData= JsonUtility.FromJson<SessionData>(PlayerPrefs.GetString("previousWeekDaySessionData"));
		if(PlayerPrefs.GetString ("previousWeekEndSessionData")!="")
			previousWeekEndSessionData= JsonUtility.FromJson<SessionData>(PlayerPrefs.GetString("previousWeekEndSessionData"));

	}
	public void SaveSessionData()
	{
		try{
			// Fallback when Start has not stamped a start time.
			if(string.IsNullOrEmpty(currentSession.sessionStartTime))
				currentSession.sessionStartTime=System.DateTime.Now.ToString();
			// Stores the length as TimeSpan text, such as "00:25:10". Convert.ToDateTime reads
			// that as a time of day today, so subtracting two lengths gives their difference:
			// 00:25:10 minus 00:20:00 is 5m10s.
			currentSession.sessionLength= (System.DateTime.Now- System.Convert.ToDateTime(currentSession.sessionStartTime)).ToString();
			// On the first save both references become the current session, so every difference
			// below is zero.
			if (string.IsNullOrEmpty(previousWeekDaySessionData.sessionStartTime))
				previousWeekDaySessionData = currentSession;
			if (string.IsNullOrEmpty(previousWeekEndSessionData.sessionStartTime))
				previousWeekEndSessionData = currentSession;

			TimeSpan weekDayStartTimeDifference = System.Convert.ToDateTime (currentSession.sessionStartTime) - System.Convert.ToDateTime (previousWeekDaySessionData.sessionStartTime);
			TimeSpan weekDayAverageSessionLengthDifference = System.Convert.ToDateTime (currentSession.sessionLength) - System.Convert.ToDateTime (previousWeekDaySessionData.sessionLength);
			TimeSpan weekEndSessionStartTimeDifference = System.Convert.ToDateTime (currentSession.sessionStartTime) - System.Convert.ToDateTime (previousWeekEndSessionData.sessionStartTime);
			TimeSpan weekEndAverageSessionLengthDifference = System.Convert.ToDateTime (currentSession.sessionLength) - System.Convert.ToDateTime (previousWeekEndSessionData.sessionLength);
			// The weekday reference is replaced when the current session began more than a day
			// after it or ran longer.
			if (weekDayStartTimeDifference.TotalDays > 1 || weekDayAverageSessionLengthDifference.TotalSeconds > 0)
				previousWeekDaySessionData = currentSession;
			
			// A weekend reference older than seven days takes the weekday reference, which may
			// itself be the current session by now. Otherwise a longer session replaces it only on
			// a Saturday or Sunday by the device clock.
			if (weekEndSessionStartTimeDifference.TotalDays > 7)
				previousWeekEndSessionData = previousWeekDaySessionData;
			else if (weekEndAverageSessionLengthDifference.TotalSeconds > 0) {
				if (System.DateTime.Now.DayOfWeek == DayOfWeek.Saturday || System.DateTime.Now.DayOfWeek == DayOfWeek.Sunday)
					previousWeekEndSessionData = currentSession;
			}
			string weekDayData = JsonUtility.ToJson(previousWeekDaySessionData);
			string weekEndData = JsonUtility.ToJson(previousWeekEndSessionData);
			PlayerPrefs.SetString("previousWeekDaySessionData",weekDayData);
			PlayerPrefs.SetString("previousWeekEndSessionData",weekEndData);

		}
		catch(Exception ex){
			// Any parse failure above skips both writes.
			Debug.Log("Catched:\t" + ex.Message);
		}
	}
	/// <summary>
	/// Calculates the optimal time based on session average.
	/// </summary>
	/// <param name="dateToNotify">Date of the notification have to trigger.</param>
	/// <returns>returns the number of seconds between the optimal time and current time.</returns>
	public int CalculateOptimalTime(DateTime dateToNotify)
	{
		// Returns a fixed value until both references have a start time.
		if (string.IsNullOrEmpty(previousWeekDaySessionData.sessionStartTime) || string.IsNullOrEmpty(previousWeekEndSessionData.sessionStartTime))
		{
			return 8640000;
		}

		int indexOfAMPM = -1;
		DateTime weekDay = Convert.ToDateTime(previousWeekDaySessionData.sessionStartTime);
		DateTime weekEnd = Convert.ToDateTime(previousWeekEndSessionData.sessionStartTime);

		// Looks for the first standard format with an AM/PM designator and exactly three
		// space-separated parts. The same index is used for the weekday date, because the format
		// list comes in the same order for any DateTime. If no format matches, the index stays -1
		// and the lookup below throws.
		for(int i=0; i < weekEnd.GetDateTimeFormats().Length; i++)
		{
			if((weekEnd.GetDateTimeFormats()[i].Contains("AM") || weekEnd.GetDateTimeFormats()[i].Contains("PM")) && weekEnd.GetDateTimeFormats()[i].Split(' ').Length == 3)
			{
				indexOfAMPM = i;
				break;
			}
		}
		string[] times = weekEnd.GetDateTimeFormats()[indexOfAMPM].Split(' ');
		string[] timesWeekDay = weekDay.GetDateTimeFormats()[indexOfAMPM].Split(' ');

		// Joins the target date, the reference's 24-hour time of day and the designator taken from
		// the third part. For example, 19:30:00 gives "… 19:30:00 PM", which is then parsed in the
		// current culture.
		string timeWeekEnd = dateToNotify.ToString("MM/dd/yyyy") + " " + weekEnd.TimeOfDay + " " + times[2];
		string timeWeekDay = dateToNotify.ToString("MM/dd/yyyy") + " " + weekDay.TimeOfDay + " " + timesWeekDay[2];

		DateTime weekEndOptimalTime = Convert.ToDateTime(timeWeekEnd);
		DateTime weekDayOptimalTime = Convert.ToDateTime(timeWeekDay);
		// Both results carry dateToNotify's date, so this tests the target day, not the reference
		// session's day.
		if (weekEndOptimalTime.DayOfWeek == DayOfWeek.Saturday || weekEndOptimalTime.DayOfWeek == DayOfWeek.Sunday)
			optimalTime = weekEndOptimalTime;
		else
			optimalTime = weekDayOptimalTime;

		// Negative when the chosen time has already passed today.
		TimeSpan diff = optimalTime - DateTime.Now;
		double numSecs = diff.TotalSeconds;
		// The cast drops fractional seconds.
		return (int)numSecs;
	}
	void Start()
	{
		LoadPreviousSessionData ();
		// Stamped after loading, so the saved references are not overwritten.
		currentSession.sessionStartTime = System.DateTime.Now.ToString ();
	}
	public DateTime FromUnixTime(long unixTime)
	{

		DateTime DatefromServer;
		// Counts seconds from the Unix epoch in UTC; 86400 gives one day after it.
		DatefromServer = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(unixTime);
		return DatefromServer;
	}

	public void GetServerTime()
	{
		if(isServerTimeFetched==false)
		{
			// With no connection, the server time is cleared and no request is made.
			if(MenuSystem.CheckInternetConnection() == true)
			{
				try
				{
					using (WebClient wb = new WebClient())
					{
						// DownloadString blocks the calling thread until the response arrives.
						serverResponse = wb.DownloadString(timeServerURL);

						// A response that is not a JSON object leaves dict null, and the
						// ContainsKey call then throws into the catch.
						Dictionary<string, object> dict = Json.Deserialize(serverResponse) as Dictionary<string, object>;


						// server Time checking
						if(dict.ContainsKey("date") && dict["date"] != null) {
							DateTime date = System.Convert.ToDateTime(dict["date"].ToString());
							TimeZone localZone = TimeZone.CurrentTimeZone;
							// Shifts the parsed date by the local UTC offset. The round trip
							// through Global.ServerTime as a string keeps whole seconds only.
							date += localZone.GetUtcOffset(date);
							Global.ServerTime = date.ToString();
							serverDate = Convert.ToDateTime(Global.ServerTime);
							isServerTimeFetched = true;
							StartCoroutine(SetCurrentServerTime());
						}

						//Rate checking
						if(dict.ContainsKey("android_rate") && dict["android_rate"]!= null){
							// Convert.ToBoolean accepts a bool, a number or "True"/"False" text.
							// Anything else throws, which skips the remaining keys.
							Global.isRateEnabledFromServer = System.Convert.ToBoolean(dict["android_rate"]);
						}

						//Offer checking
						if(dict.ContainsKey("android_offer") && dict["android_offer"]!= null){
							Global.isOfferEnableFromServer = System.Convert.ToBoolean(dict["android_offer"]);
						}

						//offerWeek
						if(dict.ContainsKey("android_offerweek") && dict["android_offerweek"]!= null){
							Global.offerWeekOnServer = dict["android_offerweek"].ToString();
						}

						//isDiscountAvailable
						if(dict.ContainsKey("android_isDiscountAvailableForCity") && dict["android_isDiscountAvailableForCity"]!= null){
							Global.isDiscountAvailableForCity = System.Convert.ToBoolean(dict["android_isDiscountAvailableForCity"].ToString());
						}
					}
				}
				catch(Exception webExcp)
				{
					// On failure only ServerTime is cleared; serverDate and the flags keep their
					// earlier values.
					Global.ServerTime="";
					Debug.Log("Error ="+webExcp.Message);
				}
			}
			else
			{
				Global.ServerTime="";
			}
		}
		else
		{
			// A refresh parses the same keys but neither sets the flag nor starts another
			// coroutine.
			if(MenuSystem.CheckInternetConnection() == true){
				try
				{
					using (WebClient wb = new WebClient())
					{
						serverResponse = wb.DownloadString(timeServerURL);

						Dictionary<string, object> dict = Json.Deserialize(serverResponse) as Dictionary<string, object>;


						// server Time checking
						if(dict.ContainsKey("date") && dict["date"] != null) {
							DateTime date = System.Convert.ToDateTime(dict["date"].ToString());
							TimeZone localZone = TimeZone.CurrentTimeZone;
							date += localZone.GetUtcOffset(date);

							Global.ServerTime = date.ToString();
							serverDate = Convert.ToDateTime(Global.ServerTime);
						}

						//Rate checking
						if(dict.ContainsKey("android_rate") && dict["android_rate"]!= null){
							Global.isRateEnabledFromServer = System.Convert.ToBoolean(dict["android_rate"]);
						}

						//Offer checking
						if(dict.ContainsKey("android_offer") && dict["android_offer"]!= null){
							Global.isOfferEnableFromServer = System.Convert.ToBoolean(dict["android_offer"]);
						}

						//offerWeek
						if(dict.ContainsKey("android_offerweek") && dict["android_offerweek"]!= null){
							Global.offerWeekOnServer = dict["android_offerweek"].ToString();
						}

						//isDiscountAvailable
						if(dict.ContainsKey("android_isDiscountAvailableForCity") && dict["android_isDiscountAvailableForCity"]!= null){
							Global.isDiscountAvailableForCity = System.Convert.ToBoolean(dict["android_isDiscountAvailableForCity"].ToString());
						}
					}
				}
				catch(Exception webExcp)
				{
					Global.ServerTime="";
					Debug.Log("Error ="+webExcp.Message);
				}
			}
		}
	}

	/// <summary>
	/// Runs for the component's lifetime, and its first value is serverDate plus one second.
	/// </summary>
	IEnumerator SetCurrentServerTime()
	{
		while(true) {
			tick++;
			currentTimeFromServer = serverDate.AddSeconds(tick);
			// Uses scaled time, so it pauses when timeScale is zero.
			yield return new WaitForSeconds(1f);
		}
	}

	void Update()
	{
		if(Time.timeScale == 0)
		{
			// Advances tick at most once per unscaled second while paused.
			if(unscaleTime + 1f <= Time.unscaledTime)
			{
				unscaleTime = Time.unscaledTime;
				tick++;
				currentTimeFromServer = serverDate.AddSeconds(tick);
			}
		}
	}
}
