using System.Collections;
using System.IO;
using AdAssemblyCSharp;
using ConfigCSharp;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives in Splash and obtains the game configuration. The storage server named in
/// AssemblyCSharp.Constant is not reached in this build, so the offline copies bundled in
/// Resources are used: "ServerData" goes through ConfigResponse (encrypted cache, then the
/// parsers) and "ServerDataForAd" through AdConfigResponse. Then Google Play sign-in is tried; its
/// callbacks and the cloud-save paths call LoadNextScene, which opens the main menu.
/// </summary>
public class ServerDataHandler : MonoBehaviour
{
	public static ServerDataHandler instance;

	// Trace of the steps ConfigResponse reached, and the share of the loading bar done.
	public static string reachedCounter = string.Empty;
	public static float progressCounter;
	public static ServerData.BucketDetail bucketDetail;
	public static double gameSession;
	public static bool isPermissionGranted;

	public int applicationCurrentVersionCode = 1;
	public string buildVersionNumber = "1.0";

	bool isNextSceneLoading;

	void Awake()
	{
		// Splash is loaded again after a cloud restore; the new handler takes over.
		if (instance != null && instance != this)
		{
			Destroy(instance.gameObject);
		}
		instance = this;
		// Kept for the settings screen, which shows the version numbers.
		DontDestroyOnLoad(gameObject);
		gameSession = PlayerPrefs.GetInt("gameSession", 0) + 1;
		PlayerPrefs.SetInt("gameSession", (int)gameSession);
	}

	IEnumerator Start()
	{
		reachedCounter += "1 ";
		// One frame, so the other Splash objects have started.
		yield return null;
		CallLoadOfflineAdConfig();
		CallLoadOfflineGameData();
		yield return null;
		SignInOrMoveOn();
	}

	/// <summary>
	/// Passes the bundled configuration through the encrypted cache and the parsers.
	/// </summary>
	public void CallLoadOfflineGameData()
	{
		reachedCounter += "OFFLINE ";
		TextAsset offline = Resources.Load("ServerData") as TextAsset;
		if (offline == null)
		{
			Debug.Log("ServerDataHandler: no offline game data in Resources");
			return;
		}
		new ConfigResponse().WriteDataIntoText(offline.text);
		progressCounter = Mathf.Max(progressCounter, 0.1f);
	}

	public void CallLoadOfflineAdConfig()
	{
		TextAsset offline = Resources.Load("ServerDataForAd") as TextAsset;
		if (offline == null)
		{
			Debug.Log("ServerDataHandler: no offline ad config in Resources");
			return;
		}
		new AdConfigResponse().WriteAdDataIntoText(offline.text);
	}

	/// <summary>
	/// True when the named text file exists in the persistent data folder.
	/// </summary>
	public bool IsFileExists(string fileName)
	{
		return File.Exists(Path.Combine(Application.persistentDataPath, fileName + ".txt"));
	}

	// A player who has not signed out is signed in again; a failed sign-in goes on through
	// GooglePlayServices' own call to LoadNextScene. Otherwise the menu opens at once.
	void SignInOrMoveOn()
	{
		if (GooglePlayServices.instance != null && GooglePlayServices.checkAuthentication)
		{
			try
			{
				GooglePlayServices.instance.LogIn();
			}
			catch (System.Exception e)
			{
				Debug.Log("ServerDataHandler: sign-in failed: " + e.Message);
				LoadNextScene();
				return;
			}
			StartCoroutine(MoveOnIfSignInStalls());
		}
		else
		{
			LoadNextScene();
		}
	}

	// Without a signed-in player there is no cloud save to wait for.
	IEnumerator MoveOnIfSignInStalls()
	{
		yield return new WaitForSecondsRealtime(5f);
		if (!Social.localUser.authenticated)
		{
			LoadNextScene();
		}
	}

	/// <summary>
	/// Opens the main menu, once; later calls (a sign-in from the menus that fails) do nothing.
	/// </summary>
	public void LoadNextScene()
	{
		if (isNextSceneLoading)
			return;
		isNextSceneLoading = true;
		progressCounter = Mathf.Max(progressCounter, 0.1f);
		Debug.Log("ServerDataHandler: loading MainMenu (" + reachedCounter.Trim() + ")");
		SceneManager.LoadScene("MainMenu");
	}
}
