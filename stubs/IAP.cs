// Stand-in for store billing: only the purchase menu that the main menu closes; nothing is sold.
using UnityEngine;

public class IAP : MonoBehaviour
{
    public static IAP Instance { get; private set; }

    public GameObject IAPMenuObj;

    void Awake()
    {
        Instance = this;
    }

    public void HideIAPMenu()
    {
        IAPMenuObj.SetActive(false);
    }
}
