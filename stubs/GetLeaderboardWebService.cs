// Stand-in for the game's leaderboard server: prints which board was asked for.
using UnityEngine;

public class GetLeaderboardWebService : MonoBehaviour
{
    public static GetLeaderboardWebService Instance { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    public void HeroicClicked()
    {
        Debug.Log("leaderboard: Heroic board asked for");
    }

    public void LegendaryClicked()
    {
        Debug.Log("leaderboard: Legendary board asked for");
    }
}
