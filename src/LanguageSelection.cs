using UnityEngine;

/// <summary>
/// The first-launch language picker: the choice is stored and "firstTimeLanguage" set, so the
/// picker and its blocker stay hidden from then on.
/// </summary>
public class LanguageSelection : MonoBehaviour
{
    public GameObject languageSelectionParent, languageSelectionBlocker;

    public void SelectLanguage(string language)
    {
        PlayerPrefs.SetString("language", language);
        PlayerPrefs.SetInt("firstTimeLanguage", 1);
        PlayerPrefs.Save();
        languageSelectionParent.SetActive(false);
        languageSelectionBlocker.SetActive(false);
    }
}
