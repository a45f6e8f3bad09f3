/*
 * Fills the attached Text from a localization key on start and on each enable, after first setting
 * the localization language to the global selected one. It can also refresh whenever that language
 * changes. An empty key leaves the text unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class UiLocalize :MonoBehaviour {
	[SerializeField]
	string key;
	[SerializeField]
	bool formatNLocalize;
	[SerializeField]
	bool LocalizeOnChangeLang;
	Text resultText;
	string prevLang;
	void Start () {

        resultText = GetComponent<Text>();
        Display();
	
	}
	void Display()
	{
        Localization.language = Global.oldLanguageSelected;
        if (!string.IsNullOrEmpty(key))
        {
            if (!formatNLocalize)
            {

                resultText.text = Localization.Get(key);
            }
            else
            {
                resultText.text = Localization.LocalizeAndReplaceVal(key);
            }
        }

        prevLang = Global.oldLanguageSelected;
    }
    private void OnEnable()
    {
        resultText = GetComponent<Text>();
        Display();
    }
    // Update is called once per frame
    void Update () {
		// prevLang is set only by Display, so this refreshes once per language change rather than
		// every frame.
		if(LocalizeOnChangeLang && Global.oldLanguageSelected!=prevLang)
		{
			Display();
		}
	}
	public void CheckLocalization()
	{
		if(gameObject.transform.parent.gameObject.activeSelf)
		{
			Display ();
		}
	}
}
