using UnityEngine;

/// <summary>
/// The tickets menu and its web view.
/// </summary>
public class TicketsManager : MonoBehaviour
{
    public static TicketsManager Instance { get; private set; }

    public GameObject ticketsPanel, webViewPanel;

    void Awake()
    {
        Instance = this;
    }

    public void CloseWebView()
    {
        webViewPanel.SetActive(false);
    }

    public void CloseTicketsMenu()
    {
        ticketsPanel.SetActive(false);
    }
}
