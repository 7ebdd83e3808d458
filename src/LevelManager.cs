using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The mission map: chapter and mission selection, mission locks from the saved progress of each
/// mode, and the stars per mode.
/// </summary>
public class LevelManager : MonoBehaviour
{
    public static LevelManager Instance { get; private set; }

    public int selectedChapter;
    public bool chapterSelected;

    public GameObject chaptersPanel, missionsPanel, chapterLockedWarning;
    // One lock icon per mission, counted across chapters.
    public GameObject[] heroicMissionLocks, legendaryMissionLocks;
    public GameObject heroicMissions, legendaryMissions;
    public Text starsTextHeroic, starsTextLegendary;

    void Awake()
    {
        Instance = this;
    }

    // The chapter button.
    public void SelectChapter(int chapter)
    {
        if (ChapterCheckLockedWarning(chapter)) return;

        selectedChapter = chapter;
        OpenMissionSelection();
    }

    public void OpenMissionSelection()
    {
        chapterSelected = true;
        missionsPanel.SetActive(true);
        chaptersPanel.SetActive(false);
        CheckMissionLocksCompletedRewards();
        CheckMissionLocksCompletedRewardsLegendary();
    }

    public void OpenChapterSelection()
    {
        chapterSelected = false;
        chaptersPanel.SetActive(true);
        missionsPanel.SetActive(false);
    }

    public void Reset()
    {
        OpenChapterSelection();
    }

    /// <summary>
    /// A chapter is locked while fewer missions are completed than all the chapters before it hold;
    /// the warning shows when it is.
    /// </summary>
    public bool ChapterCheckLockedWarning(int chapter)
    {
        int missionsBefore = 0;
        for (int i = 0; i < chapter; i++)
            missionsBefore += MissionDetails.GetInstance.chaptersList[i].Count;

        bool locked = PlayerPrefs.GetInt("MissionsCompleted", 0) < missionsBefore;
        if (locked)
            chapterLockedWarning.SetActive(true);
        return locked;
    }

    /// <summary>
    /// Mission n is unlocked when n is at most the completed count plus 1 or, past the first chapter,
    /// when it was unlocked on its own under "MissionUnlockedNumber" + n.
    /// </summary>
    public void CheckMissionLocksCompletedRewards()
    {
        int firstChapterCount = MissionDetails.GetInstance.chaptersList[0].Count;
        ShowLocks(heroicMissionLocks, PlayerPrefs.GetInt("MissionsCompleted", 0), firstChapterCount);
    }

    public void CheckMissionLocksCompletedRewardsLegendary()
    {
        ShowLocks(legendaryMissionLocks, PlayerPrefs.GetInt("MissionsCompletedLegendary", 0), int.MaxValue);
    }

    void ShowLocks(GameObject[] locks, int missionsCompleted, int unlockableAfter)
    {
        for (int n = 1; n <= locks.Length; n++)
        {
            bool unlocked = n <= missionsCompleted + 1 || (n > unlockableAfter && PlayerPrefs.GetInt("MissionUnlockedNumber" + n, 0) == 1);
            locks[n - 1].SetActive(!unlocked);
        }
    }

    public void CalculateAndShowStars()
    {
        starsTextHeroic.text = StarsOutOfTotal(GameState.GameMode.Heroic);
    }

    public void CalculateAndShowStarsLegendary()
    {
        starsTextLegendary.text = StarsOutOfTotal(GameState.GameMode.Legendary);
    }

    string StarsOutOfTotal(GameState.GameMode mode)
    {
        return GameState.GetInstance.GetTotalStars(mode.ToString()) + "/" + 3 * GameState.GetInstance.totalMissionsHeroic;
    }

    public void SwitchToHeroic()
    {
        heroicMissions.SetActive(true);
        legendaryMissions.SetActive(false);
    }

    public void SwitchToLegendary()
    {
        legendaryMissions.SetActive(true);
        heroicMissions.SetActive(false);
    }
}
