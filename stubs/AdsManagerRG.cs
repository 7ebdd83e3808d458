// Stand-in for the ad networks (banners, interstitials and rewarded videos): no ad is shown; each
// call prints what it would do, and a rewarded video always plays to the end.
using UnityEngine;

public class AdsManagerRG : MonoBehaviour
{
    public static AdsManagerRG Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void AdmobShowBanner()
    {
        Debug.Log("ads: banner shown");
    }

    public void AdmobHideBanner()
    {
        Debug.Log("ads: banner hidden");
    }

    public void AdmobShowForceInterstitial(bool skippable)
    {
        Debug.Log("ads: interstitial shown");
    }

    // An ad is always loaded.
    public bool UnityRewardedAdAvailable(string placement)
    {
        return true;
    }

    public void UnityShowRewardedAd(GameState.AdRewardType rewardType, string placement, int amount)
    {
        Debug.Log("ads: rewarded video " + placement + " watched, reward " + rewardType);
        if (rewardType == GameState.AdRewardType.mission_unlock)
            GUIManager.Instance.ForceUnlockNextMission();
    }
}
