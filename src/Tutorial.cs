using UnityEngine;

/// <summary>
/// The tutorial overlay, shown until "TutorialComplete" is set.
/// </summary>
public class Tutorial : MonoBehaviour
{
    public GameObject tutorialOverlay;

    void Start()
    {
        tutorialOverlay.SetActive(PlayerPrefs.GetInt("TutorialComplete") != 1);
    }

    public void isCompleteTutorialDone()
    {
        tutorialOverlay.SetActive(false);
    }
}
