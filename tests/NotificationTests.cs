using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class NotificationTests
{
	// The reminders handed to the phone since the list was cleared: (seconds from now, id).
	static (int seconds, int id)[] Scheduled ()
	{
		const string call = "com.solvalor.android.NotificationHandler.setNotification(";
		return AndroidJavaObject.calls.Where (c => c.StartsWith (call)).Select (c => c.Substring (call.Length).Split (", "))
			.Select (a => (int.Parse (a[3]), int.Parse (a[4]))).ToArray ();
	}

	// Job 16: going to the background schedules the reminders at the player's usual hour; coming back cancels them.
	[Fact]
	public void PauseSchedulesRemindersAndResumeCancelsThem ()
	{
		GameSession.Start ();
		AndroidJavaObject.calls.Clear ();
		GameSession.Run ("pause true");
		SessionData session = JsonUtility.FromJson<SessionData> (PlayerPrefs.GetString ("previousWeekDaySessionData"));
		DateTime usual = DateTime.Now.Date.AddDays (1) + Convert.ToDateTime (session.sessionStartTime).TimeOfDay;
		(int seconds, int id)[] scheduled = Scheduled ();
		Assert.InRange (scheduled.Single (n => n.id == Global.dailyRewardNotificationID).seconds, (usual - DateTime.Now).TotalSeconds - 5, (usual - DateTime.Now).TotalSeconds + 1);
		Assert.Equal (30 * 60, scheduled.Single (n => n.id == Global.incompleteOnboardingNotificationID1).seconds);
		Assert.Equal (Global.nudgeOnboardingIDs.Take (6), scheduled.Where (n => n.id > 100).Select (n => n.id));
		Assert.Contains ("com.solvalor.android.NotificationHandler.cancelAllNotification()", AndroidJavaObject.calls);

		AndroidJavaObject.calls.Clear ();
		GameSession.Run ("pause false");
		Assert.Equal ("com.solvalor.android.NotificationHandler.cancelAllNotification()", AndroidJavaObject.calls[0]);
		Assert.All (Scheduled (), n => Assert.Equal (24 * 3600 * 1000, n.seconds));
		Assert.Contains (Scheduled (), n => n.id == Global.nudgeOnboardingIDs[0]);
	}

	// Job 16 rule: a reminder's id is offset by 30 per language, so a launch from it tells the language apart.
	[Fact]
	public void ReminderIdsCarryTheLanguageOffset ()
	{
		GameSession.Start ();
		GameSession.Run ("tap SettingScript.OnClickLocalizationOption 2");
		AndroidJavaObject.calls.Clear ();
		GameSession.Run ("pause true");
		Assert.Contains (Scheduled (), n => n.id == 2 * 30 + Global.dailyRewardNotificationID);
		Assert.DoesNotContain (Scheduled (), n => n.id == Global.dailyRewardNotificationID);
	}

	// Job 16: the support mail is the MailText template with every placeholder filled in.
	[Fact]
	public void SupportMailFillsTheTemplate ()
	{
		GameSession.Start ();
		StringWriter output = new StringWriter ();
		TextWriter console = Console.Out;
		Console.SetOut (output);
		try {
			GameSession.Run ("tap SettingScript.SocialButtonClick 2\nwait 1");
		} finally {
			Console.SetOut (console);
		}
		string mail = output.ToString ();
		Assert.Contains ("Application.OpenURL: mailto:support%40gamestudio.example?subject=Support%20request&body=", mail);
		Assert.DoesNotContain ("Replace", mail);
		Assert.Contains ("Game%20version%3A%201.0", mail);
		Assert.Contains ("Facebook%20ID%3A%20null", mail);
		Assert.Contains ("Best%20time%20to%20reach%20you%3A%20" + DateTime.Now.AddDays (1).ToString ("MM/dd/yyyy").Replace ("/", "%2F"), mail);
	}
}
