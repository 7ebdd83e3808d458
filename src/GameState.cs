using System.Linq;
using UnityEngine;

/// <summary>
/// Game-wide state that outlives the scenes: the chosen mode, mission totals, stars and the store
/// and support addresses.
/// </summary>
public class GameState
{
    public enum GameMode { Heroic, Legendary }
    public enum AdRewardType { mission_unlock, low_currency_medals, low_currency_cash }

    static GameState instance;

    public static GameState GetInstance { get { return instance ?? (instance = new GameState()); } }

    public bool openMissionScreen;
    public string currentGameMode = PlayerPrefs.GetString("BattleField_GameMode", GameMode.Heroic.ToString());

    // Legendary has as many missions as Heroic.
    public int totalMissionsHeroic = MissionDetails.GetInstance.chaptersList.Sum(chapter => chapter.Count);

    public string googlePlayURL = "https://play.google.com/store/apps/details?id=com.examplegames.terrorist.shooter.fps";
    public string appleAppStoreURL = "https://itunes.apple.com/us/app/id1192215876?mt=8";
    public string otherURL = "https://play.google.com/store/apps/dev?id=1000000000000000000";
    public string supportEmail = "support@examplegames.com";

    public int GetTotalStarsForCurrentMode()
    {
        return GetTotalStars(currentGameMode);
    }

    /// <summary>
    /// Sums the 0 to 3 stars stored per mission of a mode, under "HeroicStars1" and so on.
    /// </summary>
    public int GetTotalStars(string mode)
    {
        int stars = 0;
        for (int mission = 1; mission <= totalMissionsHeroic; mission++)
            stars += PlayerPrefs.GetInt(mode + "Stars" + mission, 0);
        return stars;
    }
}
