using UnityEngine;

/// <summary>
/// The weapon shop's panels and the shop tutorial, whose state is kept in PlayerPrefs. The tutorial
/// leads the player from the shop to the map: leaving the shop once it is opened closes that step.
/// </summary>
public class ShopManagerNew : MonoBehaviour
{
    public enum TutorialState { not_started, shop_opened, shop_closed }

    public TutorialState tutorialState;
    public GameObject gunpannelGui, notEnoughMedals, weaponBuyPopup, weaponUpgradePopup;
    public int selectedWeapon;

    void Awake()
    {
        tutorialState = (TutorialState)PlayerPrefs.GetInt("ShopTutorialState", 0);
    }

    public void UpdateTutorialStateTo(TutorialState state)
    {
        tutorialState = state;
        PlayerPrefs.SetInt("ShopTutorialState", (int)state);
        PlayerPrefs.Save();
    }

    public void ShowShopMenu()
    {
        gunpannelGui.SetActive(true);
    }

    public void HideShopMenu()
    {
        gunpannelGui.SetActive(false);

        if (tutorialState == TutorialState.shop_opened)
            UpdateTutorialStateTo(TutorialState.shop_closed);
    }

    public void VanishConfirmPurchase()
    {
        weaponBuyPopup.SetActive(false);
    }

    public void VanishConfirmUpgrade()
    {
        weaponUpgradePopup.SetActive(false);
    }
}
