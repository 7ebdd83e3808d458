using UnityEngine;

/// <summary>
/// The rate-the-game popup.
/// </summary>
public class RateScript : MonoBehaviour
{
    public GameObject ratePopup;

    public void Later()
    {
        ratePopup.SetActive(false);
    }
}
