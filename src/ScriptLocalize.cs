using UnityEngine;

/// <summary>
/// Settings-screen helper: redraws the localised labels after a language change and marks the
/// language in force in the language list.
/// </summary>
public class ScriptLocalize : MonoBehaviour
{
	public static ScriptLocalize info;

	public GameObject[] currentLanguageTabs = new GameObject[0]; // the "selected" mark of each language button, in Languages order
	public RectTransform currentTabMarker;
	public Vector2[] tabPositions = new Vector2[0]; // where the marker sits for each language, in Languages order

	void Awake()
	{
		info = this;
	}

	/// <summary>Takes the saved language and redraws every active UiLocalize label; inactive ones redraw in OnEnable.</summary>
	public void OnLocalize()
	{
		Localization.language = Global.oldLanguageSelected;
		foreach (UiLocalize label in FindObjectsOfType<UiLocalize>())
		{
			if (label.transform.parent != null)
				label.CheckLocalization();
		}
	}

	public void EnableCurrentLanguageTab(int languageSelected)
	{
		for (int i = 0; i < currentLanguageTabs.Length; i++)
		{
			if (currentLanguageTabs[i] != null)
				currentLanguageTabs[i].SetActive(i == languageSelected);
		}
	}

	public void EnableCurrentLanguageTabPosition(int languageSelected)
	{
		if (currentTabMarker != null && languageSelected >= 0 && languageSelected < tabPositions.Length)
			currentTabMarker.anchoredPosition = tabPositions[languageSelected];
	}

	/// <summary>
	/// Called when a login button beside a label appears or goes; the images are placed by the
	/// engine's layout, which has nothing to redo without rendering.
	/// </summary>
	public void CorrectImagePositions()
	{
	}
}
