/*
 * Requests Android runtime permissions through a Java class and records each outcome for four
 * permissions as flags stored through PlayerPrefsX. GrantPermission and GrantPermissionStatus
 * first set up a shared game object, the Java class handle and the current activity, then pass the
 * enum's integer value to the Java side. Replies come in as colon-separated strings handled by two
 * private methods, which update the flags and the Global status strings. A write-storage result of
 * any recognised kind starts the matching GET_ACCOUNTS call, so the two permissions are handled
 * one after the other.
 */
using UnityEngine;
using System;

public class NukePermissionGranter : MonoBehaviour   {
	/// <summary>
	/// Holds the raw message last given to the status callback, or a joined marker string set by
	/// the request callback for the ALREADY_GRANTED, LOWEST_VERSION and ERROR replies.
	/// </summary>
	private string status = "NBothing";

	/// <summary>
	/// Set to true only on an ERROR:PERMISSION_DENIED reply, and nothing in this class sets it back
	/// to false.
	/// </summary>
	public static bool showPermissionPopup;

	/// <summary>
	/// Each of the twelve flag properties reads and writes PlayerPrefsX under a key equal to its
	/// own name and defaults to false, so every assignment in the callbacks is written to storage
	/// at once.
	/// </summary>
	public static bool isGrantedWriteExternalStoragePermission
	{
		get { return PlayerPrefsX.GetBool("isGrantedWriteExternalStoragePermission", false); }
		set { PlayerPrefsX.SetBool("isGrantedWriteExternalStoragePermission", value); }
	}

	public static bool isDenyWriteExternalStoragePermission
	{
		get { return PlayerPrefsX.GetBool("isDenyWriteExternalStoragePermission", false); }
		set { PlayerPrefsX.SetBool("isDenyWriteExternalStoragePermission", value); }
	}

	public static bool isNeverAskWriteExternalStoragePermission
	{
		get { return PlayerPrefsX.GetBool("isNeverAskWriteExternalStoragePermission", false); }
		set { PlayerPrefsX.SetBool("isNeverAskWriteExternalStoragePermission", value); }
	}

	public static bool isGrantedGetAccountsPermission
	{
		get { return PlayerPrefsX.GetBool("isGrantedGetAccountsPermission", false); }
		set { PlayerPrefsX.SetBool("isGrantedGetAccountsPermission", value); }
	}

	public static bool isDenyGetAccountsPermission
	{
		get { return PlayerPrefsX.GetBool("isDenyGetAccountsPermission", false); }
		set { PlayerPrefsX.SetBool("isDenyGetAccountsPermission", value); }
	}

	public static bool isNeverAskGetAccountsPermission
	{
		get { return PlayerPrefsX.GetBool("isNeverAskGetAccountsPermission", false); }
		set { PlayerPrefsX.SetBool("isNeverAskGetAccountsPermission", value); }
	}

	public static bool isGrantedReadPhoneStatePermission
	{
		get { return PlayerPrefsX.GetBool("isGrantedReadPhoneStatePermission", false); }
		set { PlayerPrefsX.SetBool("isGrantedReadPhoneStatePermission", value); }
	}

	public static bool isDenyReadPhoneStatePermission
	{
		get { return PlayerPrefsX.GetBool("isDenyReadPhoneStatePermission", false); }
		set { PlayerPrefsX.SetBool("isDenyReadPhoneStatePermission", value); }
	}

	public static bool isNeverAskReadPhoneStatePermission
	{
		get { return PlayerPrefsX.GetBool("isNeverAskReadPhoneStatePermission", false); }
		set { PlayerPrefsX.SetBool("isNeverAskReadPhoneStatePermission", value); }
	}

	public static bool isGrantedAccessFineLocationPermission
	{
		get { return PlayerPrefsX.GetBool("isGrantedAccessFineLocationPermission", false); }
		set { PlayerPrefsX.SetBool("isGrantedAccessFineLocationPermission", value); }
	}

	public static bool isDenyAccessFineLocationPermission
	{
		get { return PlayerPrefsX.GetBool("isDenyAccessFineLocationPermission", false); }
		set { PlayerPrefsX.SetBool("isDenyAccessFineLocationPermission", value); }
	}

	public static bool isNeverAskAccessFineLocationPermission
	{
		get { return PlayerPrefsX.GetBool("isNeverAskAccessFineLocationPermission", false); }
		set { PlayerPrefsX.SetBool("isNeverAskAccessFineLocationPermission", value); }
	}

	/// <summary>
	/// The cast to int sends these positions to Java: WRITE_EXTERNAL_STORAGE is 0, READ_PHONE_STATE
	/// 1, ACCESS_FINE_LOCATION 2, CAMERA 3 and GET_ACCOUNTS 4, so reordering changes what is
	/// requested. CAMERA has no flags and no callback case, so a reply starting with CAMERA changes
	/// nothing.
	/// </summary>
	public enum NukeAndroidPermission {	
		WRITE_EXTERNAL_STORAGE = 0,
		READ_PHONE_STATE,
		ACCESS_FINE_LOCATION,
		CAMERA,
		GET_ACCOUNTS
	}

	public static Action<bool> PermissionRequestCallback = null;
	
	/// <summary>
	/// These must match the colon-separated fields of the reply messages exactly, since the
	/// callbacks compare them in case-sensitive string switches and equality checks.
	/// </summary>
	private const string WRITE_EXTERNAL_STORAGE = "WRITE_EXTERNAL_STORAGE";
	private const string READ_PHONE_STATE = "READ_PHONE_STATE";
	private const string ACCESS_FINE_LOCATION = "ACCESS_FINE_LOCATION";
	private const string GET_ACCOUNTS = "GET_ACCOUNTS";
	private const string ALREADY_GRANTED = "ALREADY_GRANTED";
	private const string LOWEST_VERSION = "LOWEST_VERSION";
	private const string ERROR = "ERROR";
	private const string PERMISSION_GRANTED = "PERMISSION_GRANTED";
	private const string PERMISSION_DENIED = "PERMISSION_DENIED";
	private const string PERMISSION_DONT_ASK_DENIED = "PERMISSION_DONT_ASK_DENIED";
	private const string PERMISSION_BLOCKED = "PERMISSION_BLOCKED";

	/// <summary>
	/// Both Awake and initialize force the game object to this name.
	/// </summary>
	private const string SOLVALOR_PERMISSION_GRANTER = "NukePermissionGranter";

	/// <summary>
	/// The instance, the initialized flag, the Java class and the activity are static and are set
	/// by initialize before any Java call.
	/// </summary>
	private static NukePermissionGranter instance;
	
	private static bool initialized;
	private static AndroidJavaClass nukePermissionGranterClass;
	private static AndroidJavaObject activity;


	/// <summary>
	/// The request callback also calls this for GET_ACCOUNTS after any write-storage reply.
	/// </summary>
	public static void GrantPermission(NukePermissionGranter.NukeAndroidPermission permission)
	{

		if (!initialized)
		{
			initialize();
		}

		// The enum is passed as its integer, for example GET_ACCOUNTS as 4.
		nukePermissionGranterClass.CallStatic("grantPermission", activity, (int)permission);
	}

	/// <summary>
	/// Adds the permission name to Global.permissions before asking Java for its status.
	/// </summary>
	public static void GrantPermissionStatus(NukePermissionGranter.NukeAndroidPermission permission)
	{

		if (!initialized) {
			initialize();
		}

		try{
			// Each name is added once with a '|' after it, for example an empty list becomes
			// "WRITE_EXTERNAL_STORAGE|". No name is part of another, so Contains does not confuse
			// them. Any exception in this step is only logged, and the Java call still runs.
			if(!Global.permissions.Contains(permission.ToString())){
				Global.permissions = Global.permissions  + permission.ToString() + "|";
			}
		} catch (Exception e){
			Debug.Log("Exception:  "+e.Message );
		}

		nukePermissionGranterClass.CallStatic("getPermissionStatus", activity, (int)permission);

    }

	/// <summary>
	/// Instance points at the component whose Awake ran last, and DontDestroyOnLoad keeps its
	/// object across scene loads.
	/// </summary>
	public void Awake()
	{
		instance = this;
		DontDestroyOnLoad(this.gameObject);
		if (this.name != SOLVALOR_PERMISSION_GRANTER)
		{
			this.name = SOLVALOR_PERMISSION_GRANTER;
		}
	}
	
	/// <summary>
	/// Creates the component only when none exists yet. AddComponent runs Awake, which also sets
	/// instance and the name. The initialized flag is set only after the activity is read, so a
	/// failure before then leads to a new attempt on the next call.
	/// </summary>
	private static void initialize()
	{
		if (instance == null)
		{
			GameObject gameObject = new GameObject();
			instance = gameObject.AddComponent<NukePermissionGranter>();
			gameObject.name = SOLVALOR_PERMISSION_GRANTER;
		}
		
		nukePermissionGranterClass = new AndroidJavaClass("com.solvalor.android.PermissionManager");
		AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		activity = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
		initialized = true;
	}

	/// <summary>
	/// Reads "PERMISSION:RESULT" messages, for example "READ_PHONE_STATE:PERMISSION_DENIED" sets
	/// granted to false and deny to true. A first field that matches a case needs a second field,
	/// or indexing splitString[1] throws. An unknown result leaves all flags as they were.
	/// </summary>
	private void permissionRequestStatusCallbackInternal(string message) 
	{
		string[] splitString = message.Split(new char[]{':'});
		// Stores the whole raw message, not just one of its fields.
		status = message;
		
		switch (splitString[0])
		{
			case WRITE_EXTERNAL_STORAGE:
				switch (splitString[1])
				{
					case PERMISSION_GRANTED:
						isGrantedWriteExternalStoragePermission = true;
						isDenyWriteExternalStoragePermission = false;
						Global.writePermissionStatus = "accepted";
						GrantPermissionStatus(NukePermissionGranter.NukeAndroidPermission.GET_ACCOUNTS);
						break;
					case PERMISSION_DENIED:
						isGrantedWriteExternalStoragePermission = false;
						isDenyWriteExternalStoragePermission = true;
						Global.writePermissionStatus = "denied";
						GrantPermissionStatus(NukePermissionGranter.NukeAndroidPermission.GET_ACCOUNTS);
						break;
					// BLOCKED clears both granted and deny, so only the never-ask flag, when set,
					// tells it apart from not asked yet.
					case PERMISSION_BLOCKED:
						isGrantedWriteExternalStoragePermission = false;
						isDenyWriteExternalStoragePermission = false;
						Global.writePermissionStatus = "denied";
						GrantPermissionStatus(NukePermissionGranter.NukeAndroidPermission.GET_ACCOUNTS);
						// Never-ask is recorded only after the first game session, for example a
						// blocked reply with gameSession 1 leaves it as it was.
						if(ServerDataHandler.gameSession > 1){
							isNeverAskWriteExternalStoragePermission = true;
						}
						break;
				}
				break;
			case READ_PHONE_STATE:
				switch (splitString[1])
				{
					case PERMISSION_GRANTED:
						isGrantedReadPhoneStatePermission = true;
						isDenyReadPhoneStatePermission = false;
						break;
					case PERMISSION_DENIED:
						isGrantedReadPhoneStatePermission = false;
						isDenyReadPhoneStatePermission = true;
						break;
					case PERMISSION_BLOCKED:
						isGrantedReadPhoneStatePermission = false;
						isDenyReadPhoneStatePermission = false;
						if(ServerDataHandler.gameSession > 1){
							isNeverAskReadPhoneStatePermission = true;
						}
						break;
				}
				break;
			case ACCESS_FINE_LOCATION:
				switch (splitString[1])
				{
					case PERMISSION_GRANTED:
						isGrantedAccessFineLocationPermission = true;
						isDenyAccessFineLocationPermission = false;
						break;
					case PERMISSION_DENIED:
						isGrantedAccessFineLocationPermission = false;
						isDenyAccessFineLocationPermission = true;
						break;
					case PERMISSION_BLOCKED:
						isGrantedAccessFineLocationPermission = false;
						isDenyAccessFineLocationPermission = false;
						if(ServerDataHandler.gameSession > 1){
							isNeverAskAccessFineLocationPermission = true;
						}
						break;
				}
				break;
			case GET_ACCOUNTS:
				switch (splitString[1])
				{
					case PERMISSION_GRANTED:
						isGrantedGetAccountsPermission = true;
						isDenyGetAccountsPermission = false;
						Global.getAccountPermissionStatus = "accepted";
						break;
					case PERMISSION_DENIED:
						isGrantedGetAccountsPermission = false;
						isDenyGetAccountsPermission = true;
						Global.getAccountPermissionStatus = "denied";
						break;
					case PERMISSION_BLOCKED:
						isGrantedGetAccountsPermission = false;
						isDenyGetAccountsPermission = false;
						Global.getAccountPermissionStatus = "denied";
						if(ServerDataHandler.gameSession > 1){
							isNeverAskGetAccountsPermission = true;
						}
						break;
				}
				break;
		}
	}

	/// <summary>
	/// Unlike the status callback, this updates the granted and never-ask flags and leaves the deny
	/// flags unchanged. It uses DONT_ASK_DENIED, not BLOCKED, for the never-ask case.
	/// </summary>
	private void permissionRequestCallbackInternal(string message) 
	{
		string[] splitString = message.Split(new char[]{':'});
		
		switch (splitString[0])
		{
			case WRITE_EXTERNAL_STORAGE:
				if (splitString[1] == PERMISSION_GRANTED)
				{
					isGrantedWriteExternalStoragePermission = true;
					isNeverAskWriteExternalStoragePermission = false;
					Global.writePermissionStatus = "accepted";
				}
				else if (splitString[1] == PERMISSION_DENIED)
				{
					isGrantedWriteExternalStoragePermission = false;
					Global.writePermissionStatus = "denied";

				}
				else if (splitString[1] == PERMISSION_DONT_ASK_DENIED)
				{
					isGrantedWriteExternalStoragePermission = false;
					isNeverAskWriteExternalStoragePermission = true;
					Global.writePermissionStatus = "denied";
				}

				// Runs after every write-storage reply, even one whose second field matched no
				// branch, because it sits outside the if chain.
				GrantPermission(NukePermissionGranter.NukeAndroidPermission.GET_ACCOUNTS);
				break;
			case READ_PHONE_STATE:
				
				if (splitString[1] == PERMISSION_GRANTED)
				{
					isGrantedReadPhoneStatePermission = true;
					isNeverAskReadPhoneStatePermission = false;
				}
				else if (splitString[1] == PERMISSION_DENIED)
				{
					isGrantedReadPhoneStatePermission = false;
				}
				else if (splitString[1] == PERMISSION_DONT_ASK_DENIED)
				{
					isGrantedReadPhoneStatePermission = false;
					isNeverAskReadPhoneStatePermission = true;
				}
				break;
			case ACCESS_FINE_LOCATION:
				
				if (splitString[1] == PERMISSION_GRANTED)
				{
					isGrantedAccessFineLocationPermission = true;
					isNeverAskAccessFineLocationPermission = false;
				}
				else if (splitString[1] == PERMISSION_DENIED)
				{
					isGrantedAccessFineLocationPermission = false;
				}
				else if (splitString[1] == PERMISSION_DONT_ASK_DENIED)
				{
					isGrantedAccessFineLocationPermission = false;
					isNeverAskAccessFineLocationPermission = true;
				}
				break;
			case GET_ACCOUNTS:
				if (splitString[1] == PERMISSION_GRANTED)
				{
					isGrantedGetAccountsPermission = true;
					isNeverAskGetAccountsPermission = false;
					Global.getAccountPermissionStatus = "accepted";
				}
				else if (splitString[1] == PERMISSION_DENIED)
				{
					isGrantedGetAccountsPermission = false;
					Global.getAccountPermissionStatus = "denied";
				}
				else if (splitString[1] == PERMISSION_DONT_ASK_DENIED)
				{
					isGrantedGetAccountsPermission = false;
					isNeverAskGetAccountsPermission = true;
					Global.getAccountPermissionStatus = "denied";
				}
				break;
			// Expects three fields, for example
			// "ALREADY_GRANTED:PERMISSION_GRANTED:ACCESS_FINE_LOCATION", where the third names the
			// permission to mark as granted.
			case ALREADY_GRANTED:
				
				if (splitString[1] == PERMISSION_GRANTED)
				{
					status = "ALREADY_GRANTEDPERMISSION_GRANTED";
					switch (splitString[2])
					{
						case WRITE_EXTERNAL_STORAGE:
							isGrantedWriteExternalStoragePermission = true;
							isNeverAskWriteExternalStoragePermission = false;
							break;

						case READ_PHONE_STATE:
							isGrantedReadPhoneStatePermission = true;
							isNeverAskReadPhoneStatePermission = false;
							break;
						case ACCESS_FINE_LOCATION:
							isGrantedAccessFineLocationPermission = true;
							isNeverAskAccessFineLocationPermission = false;
							break;
						case GET_ACCOUNTS:
							isGrantedGetAccountsPermission = true;
							isNeverAskGetAccountsPermission = false;
							break;
						
					}
				}
				break;
			// Marks all four permissions granted but leaves their deny and never-ask flags as they
			// were.
			case LOWEST_VERSION:
				
				if (splitString[1] == PERMISSION_GRANTED)
				{
					status = "LOWEST_VERSIONPERMISSION_GRANTED";
					isGrantedWriteExternalStoragePermission = true;
					isGrantedReadPhoneStatePermission = true;
					isGrantedAccessFineLocationPermission = true;
					isGrantedGetAccountsPermission = true;
				}
				break;
			// Only PERMISSION_DENIED is handled, and it sets the popup flag for other code to
			// read.
			case ERROR:
				
				if (splitString[1] == PERMISSION_DENIED)
				{
					showPermissionPopup = true;
					status = "ERRORPERMISSION_DENIED";
				}
				break;
		
		}
	}
	
}
