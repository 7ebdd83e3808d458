using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The popup that confirms a reward; it sits on the popup object itself.
/// </summary>
public class AdRewardPopup : MonoBehaviour
{
    public static AdRewardPopup Instance { get; private set; }

    public Text rewardText;

    void Awake()
    {
        Instance = this;
    }

    public void ShowPopup(GameState.AdRewardType rewardType, int amount, bool success)
    {
        rewardText.text = "+" + amount + (rewardType == GameState.AdRewardType.low_currency_cash ? " cash" : " medals");
        gameObject.SetActive(true);
    }

    public void HidePopup()
    {
        gameObject.SetActive(false);
    }
}
