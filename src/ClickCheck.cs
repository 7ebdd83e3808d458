using UnityEngine;

/// <summary>
/// Test shortcuts of the weapon shop.
/// </summary>
public class ClickCheck : MonoBehaviour
{
    public GameObject lockGUn, selectGun;

    // Owns the shop's selected weapon without spending medals.
    public void ForceBuySelectedWeapon()
    {
        PlayerPrefs.SetInt("WeaponOwned" + GetComponent<ShopManagerNew>().selectedWeapon, 1);
        PlayerPrefs.Save();
        lockGUn.SetActive(false);
        selectGun.SetActive(true);
    }
}
