/*
 * Bridges Unity to Android through static calls on the plugin's Java classes, made with
 * AndroidJavaClass and AndroidJavaObject. It covers toasts, the gallery, install-referrer data,
 * local notifications, text and image sharing, and mailing a file. One component serves as the
 * shared instance, claimed in Awake or found lazily by the instance property. ShowToast stores the
 * message and duration in fields, then queues CallUIToast on the Android UI thread, which reads
 * those fields. The created toast is kept so CancelToast can cancel it. The callback methods only
 * log the string they receive.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Android native.
/// To learn more about Notification in native Android:
/// http://developer.android.com/training/notify-user/build-notification.html
/// </summary>
public class AndroidNative : MonoBehaviour {

	private static AndroidNative _instance;
	//new Android Instance and Intializing Variables
	private AndroidJavaObject toast = null;
	private string toastMessage = "";
	private int notifIDOffset = 30;
	private string mainActivity = "com.unity3d.player.UnityPlayerActivity";
	/// <summary>
	/// Holds the name of a static int field on android.widget.Toast, which is looked up with
	/// GetStatic when the toast is built.
	/// </summary>
	private string toastDuration = "LENGTH_SHORT";
	public string referrerData = string.Empty;
	public string acquisitionSource = "null";
	public string medium = "null";

	/// <summary>
	/// Falls back to a scene search when Awake has not run yet, and returns null if no
	/// AndroidNative exists in the scene.
	/// </summary>
	public static AndroidNative instance{
		get{
			if(_instance == null){
				_instance = GameObject.FindObjectOfType<AndroidNative>();
			}
			return _instance;
		}
	}

	void Awake(){
		// Only the first instance claims the static slot; later ones do not replace it.
		if(_instance == null){
			_instance = this;
		}
	}

	public bool IsGoogleAccountAdded(){
		AndroidJavaClass obj = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		obj.CallStatic("showGallery");
		bool result =obj.CallStatic<bool>("hasDeviceGoogleAccount"); 
		return result;
	}

	public void SendReferrerData(){
		AndroidJavaClass obj = new AndroidJavaClass("com.solvalor.android.ReferrerListner");
		referrerData = obj.CallStatic<string>("getReferrerData");		
		// Expects at least two '&'-separated key=value pairs, with the campaign first and the
		// medium second. For example, "utm_source=abc&utm_medium=cpc" gives acquisitionSource
		// "abc" and medium "cpc". With fewer pairs or no '=', the indexing throws.
		if(!referrerData.Equals(string.Empty)) {
			string[] campaignData = referrerData.Split('&');
			string[] split_campaign = campaignData[0].Split('=');
			string[] split_medium = campaignData[1].Split('=');
			acquisitionSource = split_campaign[1];
			medium = split_medium[1]; 
		}
		else {
			// The literal string "null" marks that no referrer data was available.
			acquisitionSource = "null";
			medium = "null";
		}
	}

	public void ShowToast(string toastMessage,bool isShortDuration) {
		if (isShortDuration) {
			toastDuration = "LENGTH_SHORT";
		}
		else{
			toastDuration = "LENGTH_LONG";
		}
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
 		AndroidJavaObject currentView = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
 		this.toastMessage = toastMessage;
 		// A runnable cannot take arguments, so the message reaches CallUIToast through the
 		// toastMessage field set just above.
 		currentView.Call("runOnUiThread", new AndroidJavaRunnable(CallUIToast));
	}

	void CallUIToast () {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject view = currentActivity.Call<AndroidJavaObject>("getApplicationContext");
 		
 		AndroidJavaClass toastClass = new AndroidJavaClass("android.widget.Toast");
 		AndroidJavaObject javaString = new AndroidJavaObject("java.lang.String", toastMessage);
 		// The toast is stored in a field so that CancelToast can cancel the most recent one.
 		toast = toastClass.CallStatic<AndroidJavaObject>("makeText", view, javaString, toastClass.GetStatic<int>(toastDuration));
 		toast.Call ("show");
	}

	public void CancelToast() {
		if(toast != null) {
			toast.Call ("cancel");
		}
	}

	public void OpenGallery(){
		AndroidJavaClass obj = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		obj.CallStatic("showGallery");
	}

	IEnumerator LoadImage(string imagePath) {
		WWW www = new WWW("file:///" + imagePath);
		yield return www;
		if (www.error == null) {
			Texture2D tex = www.texture;
			Sprite sp = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));

			Texture texture = www.texture;
		}
	}

	public void ImagePickerCallback(string result){
		Debug.Log(result);
	}

	//Notifications
	public void SendNotification(string name,string title,string message, int secondsFromNow, int notificationId, string mainActivity, 
		string largeIconResource, string smallIconResource, string soundResource, string imagePath,bool vibrate) {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.solvalor.android.NotificationHandler");
		// Every pending notification is cleared before the new one is scheduled, so only one stays
		// queued from this call path.
		instance.CancelAllNotification();

		title = Localization.Get (title);
		message = Localization.Get(message);
		// Offsets the ID by language: with languageSelected 2 and notificationId 5, the result is
		// 2*30+5 = 65. Base IDs below 30 keep the ranges of different languages apart.
		notificationId = (int) SettingScript.languageSelected * notifIDOffset + notificationId;
		unityPlayer.CallStatic("setNotification",name, title, message, secondsFromNow, notificationId, this.mainActivity, 
			largeIconResource, smallIconResource, soundResource, imagePath, vibrate,0);
	}

	public void CancelAllNotification() {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.solvalor.android.NotificationHandler");
		unityPlayer.CallStatic("cancelAllNotification");
	}

	public void CancelPendingNotification(int notificationID) {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.solvalor.android.NotificationHandler");
		unityPlayer.CallStatic("cancelPendingNotification", notificationID);
	}

	private string  status = "Nothing";
	/// <summary>
	/// Also stores the ID's text in status.
	/// </summary>
	public int GetNotificationID() {
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.solvalor.android.NotificationHandler");
		int ID = unityPlayer.CallStatic<int>("getNotificationID");
		status = ID.ToString ();
		return ID;
	}

	public void NotificationSetCallback(string result){
		Debug.Log(result);
	}

	//Sharing
	public void ShareText(string subject, string message, string shareTitle)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		unityPlayer.CallStatic("shareText", subject, message, shareTitle);
	}

	public void ShareTextOnWhatsapp(){
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		// Sends fixed placeholder subject, body and title strings.
		unityPlayer.CallStatic("shareTextOnWhatsapp", "Test Subject", "Test Body", "Test Title");
	}

	public void ShareImage(string subject, string message, string imagePath, string shareTitle)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		unityPlayer.CallStatic("shareImage", subject, message, imagePath, shareTitle);
	}

	public void SendAnalytics(string sendTo, string filePath)
	{
		AndroidJavaClass unityPlayer = new AndroidJavaClass("com.solvalor.android.AndroidNative");
		// Mails the file at filePath to sendTo with a fixed subject and body.
		unityPlayer.CallStatic("sendMail", "Flurry Analytics", sendTo, "PFA Flurry Analytics File", filePath);
	}

	public void AndroidNativeCallback(string result){
		Debug.Log(result);
	}
}
