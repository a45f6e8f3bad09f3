/*
 * Manages downloadable art for six city slots. LoadCityImages decides between showing sprites
 * already loaded and starting a bundle load. LoadBundle either downloads the bundle to persistent
 * storage or reads the saved file, then loads it into memory. ShowImage extracts its sprites into
 * per-city lookups, and ChangeSprite applies them to the SpriteBundle-tagged children of the city
 * prefabs. Static arrays indexed 0–5 hold the shared state. downloadCounter is decremented as each
 * load ends, and DisableLoadingBG waits for it to drop to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Game : MonoBehaviour {
	private static Game _instance;
	public static AssetBundle[] myBundle = new AssetBundle[6];
	public static bool[] isLoaded = new bool[6];
	public static List<SpriteAsset>[] spriteAsset = new List<SpriteAsset>[6];
	public static Dictionary<string,Sprite>[] spriteDict = new Dictionary<string, Sprite>[6];

	public string[] bundleURL;
	public GameObject[] gameplayPrefab;
	public GameObject[] exteriorPrefab;

	public Image progressBar;
	public Text progressText;

	/// <summary>
	/// Stored enumerators let StopLoadingBundle halt the exact LoadBundle run it started.
	/// </summary>
	private IEnumerator[] coroutine = new IEnumerator[6];
	private static float[] downloadProgress = new float[6];
	/// <summary>
	/// Once set for a city, an outdated saved file no longer forces a re-download, and
	/// StopLoadingBundle keeps the file on disk.
	/// </summary>
	public bool[] canSkipDownloadToAvoidStuck = new bool[6];
	private string[] filePath = new string[] { "","","","","",""};
	private int[] bundleVersion = new int[6];
	/// <summary>
	/// Only slots 2–5 have file names, which matches the four cities Start can load.
	/// </summary>
	private string[] bundleFileName = new string[]{string.Empty, string.Empty, "assetCity3", "assetCity4", "assetCity5", "assetCity6"};
	public bool changeSprite = true;
	public static bool makeReturn = false;
	public static bool isLoadCityImagesRunning = false;
	public static bool[] isCoroutineRunning = new bool[6];

	private int currentIndex;
	/// <summary>
	/// Set when the stored bundle version differs from Global.bundleVersion and a saved file
	/// exists, meaning the file must be replaced.
	/// </summary>
	public static bool[] isNeedsOverrite = new bool[6];

	public static int downloadCounter = 0;

	public static Game instance 
	{ 
		get 
		{ 
			if (_instance == null) 
			{ 
				_instance = FindObjectOfType<Game>(); 
			}
			return _instance; 
		} 
	} 
	/// <summary>
	/// The static sprite containers are created only where a slot is still null, so sprites loaded
	/// by an earlier instance survive.
	/// </summary>
	void Awake () 
	{ 
		if (_instance == null) { 
			_instance = this; 
		}
		for (int i = 0; i < spriteAsset.Length; i++) {
			if (spriteAsset [i] == null) {
				spriteAsset [i] = new List<SpriteAsset> ();
			}
		}
		for (int i = 0; i < spriteDict.Length; i++) {
			if (spriteDict [i] == null) {
				spriteDict [i] = new Dictionary<string, Sprite> ();
			}
		}
	}

	/// <summary>
	/// Only cities already marked downloaded are loaded here, so no prompt appears at startup.
	/// </summary>
	void Start(){
		if (Global.citiesDownloaded [2]) {
			StartCoroutine(LoadCityImages (2));
		}
		if (Global.citiesDownloaded [3]) {
			StartCoroutine(LoadCityImages (3));
		}
		if (Global.citiesDownloaded [4]) {
			StartCoroutine(LoadCityImages (4));
		}
		if (Global.citiesDownloaded [5]) {
			StartCoroutine(LoadCityImages (5));
		}
	}

	public IEnumerator LoadCityImages(int index){
		changeSprite = true;
		isLoadCityImagesRunning = true;
		// With no bundle in memory, a city that was never downloaded shows the offline popup and
		// waits for a connection. A downloaded city waits one frame and then loads from its saved
		// file.
		if (myBundle[index] == null) {
			if (!Global.citiesDownloaded [index]) {
				if (!MenuSystem.CheckInternetConnection ()) {
					CitySelectionState.instance.downloadCityPopup.SetActive (true);
					CitySelectionState.instance.OnDownloadCityLoadCityName ();
					CitySelectionState.instance.noInternetDownloadCityPopup.SetActive (true);
					CitySelectionState.instance.internetDownloadCityPopup.SetActive (false);
					makeReturn = true;
				}
				// The lambda returns true only once CheckInternetConnection reports a connection,
				// so this wait lasts until the device is back online.
				yield return new WaitUntil (() => {bool isConnected= true; return MenuSystem.CheckInternetConnection() == isConnected;});
			} else {
				yield return 0;
			}

			if (!Global.citiesDownloaded [index]) {
				CitySelectionState.instance.downloadCityPopup.SetActive (true);
				CitySelectionState.instance.OnDownloadCityLoadCityName ();
				CitySelectionState.instance.noInternetDownloadCityPopup.SetActive (false);
				CitySelectionState.instance.internetDownloadCityPopup.SetActive (true);
			}
			// After the wait, loading starts only if the city has a saved copy or a connection is
			// now available.
			if (Global.citiesDownloaded [index] || MenuSystem.CheckInternetConnection ()) { 
				StartLoadingBundle (index);
			}
		}
		else{
			StartCoroutine(ShowImage(index));
		}

		// The download popup header takes the localized street name for the index, and only while
		// the city selection screen is current.
		if (MenuSystem.instance.CurrentStateID == StateID.CitySelectionState) {
			switch (index) {
			case 0:
				CitySelectionState.instance.downloadPopupHeader.text = Localization.Get ("pastaStreet");
				break;
			case 1:
				CitySelectionState.instance.downloadPopupHeader.text = Localization.Get ("pizzaStreet");
				break;
			case 2:
				CitySelectionState.instance.downloadPopupHeader.text = Localization.Get ("texMexStreet");
				break;
			case 3:
				CitySelectionState.instance.downloadPopupHeader.text = Localization.Get ("bakerStreet");
				break;
			case 4:
				CitySelectionState.instance.downloadPopupHeader.text = Localization.Get ("sandwichStreet");
				break;
			case 5:
				CitySelectionState.instance.downloadPopupHeader.text = Localization.Get ("orientalStreet");
				break;
			}
		}
	}

	/// <summary>
	/// Versions are stored as "bundleVersion0" to "bundleVersion5" and default to 0 when absent.
	/// </summary>
	private void LoadBundleVersions() {
		for (int i = 0; i < bundleVersion.Length; ++i) {
			bundleVersion [i] = PlayerPrefs.GetInt("bundleVersion" + i, 0);
		}
	}

	private void SaveBundleVersions() {
		for (int i = 0; i < bundleVersion.Length; ++i) {	
			PlayerPrefs.SetInt("bundleVersion" + i, bundleVersion[i]);
		}
	}

	private void SaveBundleVersions(int index) {
		PlayerPrefs.SetInt("bundleVersion" + index, bundleVersion[index]);
	}

	public IEnumerator LoadBundle(int index) {

		// Remembered so that OnApplicationFocus can restart this city's download.
		currentIndex = index;

		// Blocks StartLoadingBundle from running a second load for the same city until
		// StopLoadingBundle clears the flag.
		isCoroutineRunning [index] = true;

		LoadBundleVersions ();

		filePath [index] = System.IO.Path.Combine (Application.persistentDataPath, bundleFileName [index]);

		// For example, a stored version of 0 against a Global version of 2, with the file present,
		// marks the city for overwrite.
		if (bundleVersion[index] != Global.bundleVersion[index] && System.IO.File.Exists(filePath[index])) {
			isNeedsOverrite [index] = true;
		}

		// A file on disk for a city not yet marked downloaded is deleted, so the check below
		// downloads the bundle fresh.
		if ((int)downloadProgress [index] != 100 && !Global.citiesDownloaded [index] && System.IO.File.Exists (filePath [index])) {
			System.IO.File.Delete (filePath [index]);
		}

		if (!System.IO.File.Exists (filePath [index]) || (isNeedsOverrite[index] && !canSkipDownloadToAvoidStuck[index])) {
			//if bundle doesn't exist or overrite is needed download it again
			WWW www = new WWW (bundleURL[index].Trim());

		    // Polled once a frame. For example, progress 0.374 fills the bar to 0.374 and shows
		    // the localized progress text followed by "- 37%".
		    while (!www.isDone) {
				if (progressBar != null && MenuSystem.CheckInternetConnection ()) {
					progressBar.fillAmount = www.progress;
					downloadProgress [index] = www.progress;
					progressText.text = string.Format(Localization.Get ("progress") + "- {0}%",(int)(progressBar.fillAmount * 100));
				} else if(!Global.citiesDownloaded[index]){
					CitySelectionState.instance.downloadCityPopup.SetActive (true);
					CitySelectionState.instance.noInternetDownloadCityPopup.SetActive (true);
					CitySelectionState.instance.internetDownloadCityPopup.SetActive (false);
				}
				else{
					// An update for a city already downloaded is abandoned. The skip flag is set
					// before StopLoadingBundle, so the existing file is kept rather than deleted.
					Game.isNeedsOverrite [index] = false;
					canSkipDownloadToAvoidStuck [index] = true;
					downloadCounter--;
					StopLoadingBundle (index);
				}
				yield return null;
			}
			if (!string.IsNullOrEmpty (www.error)) {
				
				// For the same case after an error, a city that was already downloaded keeps its
				// old file and counts its load as finished.
				if (!MenuSystem.CheckInternetConnection ()) {
					if (!Global.citiesDownloaded [index]) {
						CitySelectionState.instance.downloadCityPopup.SetActive (true);
						CitySelectionState.instance.noInternetDownloadCityPopup.SetActive (true);
						CitySelectionState.instance.OnDownloadCityLoadCityName ();
						CitySelectionState.instance.internetDownloadCityPopup.SetActive (false);
					} else {
						Game.isNeedsOverrite [index] = false;
						canSkipDownloadToAvoidStuck [index] = true;
						downloadCounter--;
						StopLoadingBundle (index);
						yield break;
					}
				}
				// A lost connection restarts the whole coroutine; StopLoadingBundle clears the running
				// flag so the restart is allowed. Other errors abandon this bundle.
				StopLoadingBundle (index);
				if (!MenuSystem.CheckInternetConnection ()) {
					StartLoadingBundle (index);
				} else {
					downloadCounter--;
				}
				yield break;
			
			} else {
				// A successful download counts as finished, and any open popup switches to its
				// online state.
				downloadCounter--;	
				if (CitySelectionState.instance.downloadCityPopup.activeSelf) {
					CitySelectionState.instance.noInternetDownloadCityPopup.SetActive (false);
					CitySelectionState.instance.internetDownloadCityPopup.SetActive (true);	
				}
			}
			   
			if (www.bytes != null) {
				// After an overwrite, the new version is saved for this slot alone. The skip flag
				// then stops further forced downloads.
				if (isNeedsOverrite [index]) {
					isNeedsOverrite [index] = false;
					canSkipDownloadToAvoidStuck [index] = true;
					if (bundleVersion [index] != Global.bundleVersion [index]) {
						bundleVersion [index] = Global.bundleVersion [index];
						SaveBundleVersions (index);
					}
				}
				byte[] bundle = www.bytes;
				// The bytes are written to disk and then read back from that file, so the loaded
				// bundle always comes from the saved copy.
				System.IO.File.WriteAllBytes (filePath [index], bundle);
				if (System.IO.File.Exists (filePath [index])) {
					byte[] objFile = System.IO.File.ReadAllBytes (filePath [index]);
					myBundle [index] = AssetBundle.LoadFromMemory (objFile);
				}
			}
		} else {
			//if it exists, load it from that file path
			byte[] objFile = System.IO.File.ReadAllBytes (filePath [index]);
			myBundle [index] = AssetBundle.LoadFromMemory (objFile);
			downloadCounter--;
		}

		// Only a bundle that actually loaded marks the city downloaded, saves city details, and
		// triggers sprite extraction.
		if (myBundle [index] != null) {
			Game.isLoadCityImagesRunning = false;
			Global.citiesDownloaded[index] = true;
			makeReturn = false;
			Global.SaveCityDetails ();
			StartCoroutine(ShowImage(index));
		}
	}

	/// <summary>
	/// Sprites are extracted only on a city's first load. Later calls go straight to applying them.
	/// </summary>
	private IEnumerator ShowImage(int index){
		if (!isLoaded [index]) {
			// Covers a call from LoadCityImages that arrives before the bundle has finished
			// loading.
			yield return new WaitUntil (() => myBundle [index] != null);
			AssetBundleRequest myPre = null;
			myPre = myBundle [index].LoadAllAssetsAsync<Sprite> ();
			yield return myPre;
			Sprite[] assetObjects = null;
			assetObjects = new Sprite[myPre.allAssets.Length];
			for (int i = 0; i < assetObjects.Length; i++) {
				assetObjects [i] = myPre.allAssets [i] as Sprite;
				if (!spriteAsset [index].Contains(new SpriteAsset(assetObjects [i].name, assetObjects [i]))) {
					spriteAsset [index].Add (new SpriteAsset(assetObjects [i].name, assetObjects [i]));
				}
				// When two sprites share a name, the first one kept in the dictionary is the one
				// later applied.
				if (!spriteDict[index].ContainsKey(assetObjects[i].name)) {
					spriteDict [index].Add (assetObjects [i].name, assetObjects [i]);
				}
			}
		}
		isLoaded [index] = true;
		changeSprite = true;
		StartCoroutine (ChangeSprite(index));
	}
	/// <summary>
	/// Applies sprites by name to Image components under the exterior prefab and SpriteRenderer
	/// components under the gameplay prefab, inactive children included. A name not found in
	/// spriteDict leaves that sprite unchanged. The flag is cleared after each pass, so another
	/// pass runs only if something sets changeSprite back to true during that frame.
	/// </summary>
	public IEnumerator ChangeSprite(int index){
		while (changeSprite) {
			if (exteriorPrefab != null && exteriorPrefab [index] != null) {
				SpriteBundle[] sb = exteriorPrefab [index].GetComponentsInChildren<SpriteBundle> (true);
				Image[] img = new Image[sb.Length];
				for (int i = 0; i < img.Length; i++) {
					img [i] = sb [i].gameObject.GetComponent<Image> ();
					if (spriteDict [index].ContainsKey (sb [i].spriteName)) {
						img [i].sprite = spriteDict [index] [sb [i].spriteName];
					}
				}
			}
			if (gameplayPrefab != null && gameplayPrefab [index] != null) {
				SpriteBundle[] sb1 = gameplayPrefab [index].GetComponentsInChildren<SpriteBundle> (true);
				SpriteRenderer[] img1 = new SpriteRenderer[sb1.Length];
				for (int i = 0; i < img1.Length; i++) {
					img1 [i] = sb1 [i].gameObject.GetComponent<SpriteRenderer> ();
					if (spriteDict [index].ContainsKey (sb1 [i].spriteName)) {
						img1 [i].sprite = spriteDict [index] [sb1 [i].spriteName];
					}
				}
			}
			 
			yield return new WaitForEndOfFrame ();
			changeSprite = false;
		}
	}

	public void StopLoadingBundle(int index)
	{
		// The saved file is deleted unless skip is set, so a stopped first download leaves no file
		// to be mistaken for a complete bundle.
		if (System.IO.File.Exists (filePath [index]) && !canSkipDownloadToAvoidStuck [index]) {
			System.IO.File.Delete (filePath [index]);
		}
		isCoroutineRunning [index] = false;
		if (coroutine [index] != null) {
			// When LoadBundle calls this on its own index, its own run ends here.
			StopCoroutine (coroutine [index]);
		}
	}

	public void StartLoadingBundle(int index)
	{
		// The running flag keeps overlapping requests from starting duplicate downloads. A fresh
		// enumerator is stored so it can be stopped later.
		if (!isCoroutineRunning [index]) {
			coroutine [index] = null;
			coroutine [index] = LoadBundle (index);
			StartCoroutine (coroutine [index]);
		}
	}

	public void OnApplicationFocus(bool isFocused){
		if (!isFocused) {
			return;
		}
		// When the app regains focus online while the download popup is open, the current city's
		// load is stopped and restarted from the beginning.
		if (MenuSystem.CheckInternetConnection() && MenuSystem.instance.CurrentStateID == StateID.CitySelectionState && CitySelectionState.instance.downloadCityPopup.activeSelf) {
				CitySelectionState.instance.noInternetDownloadCityPopup.SetActive (false);
				CitySelectionState.instance.internetDownloadCityPopup.SetActive (true);
				StopLoadingBundle (currentIndex);
				StartLoadingBundle (currentIndex);
		}
	}

	public IEnumerator DisableLoadingBG() {
		// Waits until every counted bundle load has reported completion, then starts play with no
		// delay.
		yield return new WaitUntil (() => downloadCounter <= 0);
		StartCoroutine (MainMenuState.instance.OnClickPlayButton (0.0f));
	}
}
