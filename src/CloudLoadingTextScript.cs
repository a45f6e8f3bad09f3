using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills a loading screen with a random tip and an animated "loading" label. When enabled, it
/// places the dot group for the current language, hides the dots, and picks a text layout. A tip
/// appears only after a level click that was not reached by the back button. The dots then blink in
/// a 1.4-second cycle that repeats.
/// </summary>
public class CloudLoadingTextScript : MonoBehaviour 
{
	[System.Serializable]
	public class LoadingText
	{
		public string loadingText;
		public float loadingTime;
		public string[] Tips;
	}

	public LoadingText loadingTextData;
	public Text tipText;
	public Text loadingText;
	private int tipNo;

	public GameObject dot1;
	public GameObject dot2;
	public GameObject dot3;

	public RectTransform parentDot;
	public Vector3[] parentPos;
	public static bool isBackPressedForLoading;

	void OnEnable()
	{
		// Dots are positioned before they are hidden so that they appear in the right spot on the
		// first blink.
		ResetDotPosition (Global.oldLanguageSelected);
		dot1.SetActive (false);
		dot2.SetActive (false);
		dot3.SetActive (false);
		StartCoroutine (DisplayLoadingText ());
	}

	IEnumerator DisplayLoadingText()
	{
		// Expects at least one tip, since the index is drawn from zero up to Tips.Length minus
		// one.
		int randomNo = Random.Range (0, loadingTextData.Tips.Length);
		if (MenuSystem.isLevelClicked && !isBackPressedForLoading) {
			tipText.text = loadingTextData.Tips [randomNo];
			// English shows the tip alone, with no loading label and no dot animation.
			if (Global.oldLanguageSelected.Equals ("English")) {
				loadingText.text = string.Empty;
			} else {
				loadingText.text = Localization.Get ("loading");
				StartCoroutine (LoadingAnimation ());
			}
			yield return new WaitForSeconds (0.5f);

		} else {
			// Without a level click, or after the back button, the tip is cleared and only the
			// label and dots are shown.
			tipText.text = string.Empty;
			loadingText.text = Localization.Get ("loading");
			StartCoroutine (LoadingAnimation ());
		}
		yield return null;
	}

	/// <summary>
	/// parentPos must hold at least 11 positions, one for each listed language in order. An
	/// unlisted language leaves the dots where they are.
	/// </summary>
	public void ResetDotPosition(string language){
		switch(language){
		case "English":
			parentDot.localPosition = parentPos [0];
			break;
		case "Chinese":
			parentDot.localPosition = parentPos [1];
			break;
		case "German":
			parentDot.localPosition = parentPos [2];
			break;
		case "Spanish":
			parentDot.localPosition = parentPos [3];
			break;
		case "French":
			parentDot.localPosition = parentPos [4];
			break;
		case "Indonesian":
			parentDot.localPosition = parentPos [5];
			break;
		case "Italian":
			parentDot.localPosition = parentPos [6];
			break;
		case "Japanese":
			parentDot.localPosition = parentPos [7];
			break;
		case "Korean":
			parentDot.localPosition = parentPos [8];
			break;
		case "Portuguese":
			parentDot.localPosition = parentPos [9];
			break;
		case "Russian":
			parentDot.localPosition = parentPos [10];
			break;

		}
	}

	/// <summary>
	/// A cycle of 0.2 + 0.3 + 0.4 + 0.2 + 0.3 seconds reveals the dots one by one, then hides all
	/// three before restarting.
	/// </summary>
	public IEnumerator LoadingAnimation(){
		yield return new WaitForSeconds (0.2f);
		dot1.SetActive (true);
		yield return new WaitForSeconds (0.3f);
		dot2.SetActive (true);
		yield return new WaitForSeconds (0.4f);
		dot3.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		dot1.SetActive (false);
		dot2.SetActive (false);
		dot3.SetActive (false);
		yield return new WaitForSeconds (0.3f);
		StartCoroutine (LoadingAnimation ());
	}
}
