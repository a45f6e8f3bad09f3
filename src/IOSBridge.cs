/*
 * Binds C# calls to native functions linked into the iOS app for the rating prompt, sharing,
 * iCloud key-value save and load, and local notifications. Each public method forwards to its
 * extern. AddNotification localizes the title and body first, and initwithCloudData also marks
 * GooglePlayServices.isiCloudInitComplete.
 */
using UnityEngine;
using System.Runtime.InteropServices;

public class IOSBridge
{

    #region Native interface

	/// <summary>
	/// "__Internal" binds to symbols linked into the app binary itself, so these calls resolve only
	/// in iOS builds.
	/// </summary>
	[DllImport("__Internal")]
	public static extern void _AppRaterLaunch();

    [DllImport("__Internal")]
	public static extern void _IntentShareMedia(string path,string message);

    [DllImport("__Internal")]
	public static extern void _IntentShareText(string message);

    [DllImport("__Internal")]
	public static extern void _SaveDataToIcloud(string cloudStoreKey,string cloudStoreData);
	
	[DllImport("__Internal")]
	public static extern void _LoadDataToIcloud(string cloudStoreKey);

	[DllImport("__Internal")]
	public static extern void _initwithCloudData();

	[DllImport("__Internal")]
	public static extern void _AddNotificationCenter(string dateOfNotify, string bodyToNotify, string titleToNotify, string idOfNotify);

	[DllImport("__Internal")]
	public static extern void _DeleteNotificationWithID(string notifyIdToDelete);

    #endregion

	public static void AddNotification(string dateOfNotify, string bodyToNotify, string titleToNotify, string idOfNotify) {
		// The date and id go through unchanged, while the body and title are passed as
		// localization keys.
		bodyToNotify = Localization.Get(bodyToNotify);
		titleToNotify = Localization.Get(titleToNotify);
		_AddNotificationCenter(dateOfNotify, bodyToNotify, titleToNotify, idOfNotify);
	}
	
	public static void DeleteNotificationWithID(string notifyIdToDelete) {
		_DeleteNotificationWithID(notifyIdToDelete);
	}
    
    public static void Appraterlaunch(){
    	_AppRaterLaunch();
    }
	
    public static void IntentShareMedia(string path,string message){
		_IntentShareMedia(path,message);
    }
	
    /// <summary>
    /// This overload takes only a message and shares text alone.
    /// </summary>
    public static void IntentShareMedia(string message){
		_IntentShareText(message);
    }
	
	public static void SaveDataToIcloud(string cloudStoreKey,string cloudStoreData){
		_SaveDataToIcloud(cloudStoreKey,cloudStoreData);
	}
	
	public static void LoadDataToIcloud(string cloudStoreKey){
		_LoadDataToIcloud(cloudStoreKey);
	}

	public static void initwithCloudData()
	{
		_initwithCloudData();
		// The flag is set as soon as the native call returns, not from any native callback.
		GooglePlayServices.isiCloudInitComplete = true;
	}

}
