/*
 * Holds per-mode kill, accuracy, distance and play-time figures plus the shared medal and cash
 * totals, each mirrored in PlayerPrefs under a key equal to its field name. LoadStats copies every
 * stored value into the fields. The two increment methods add to the field in memory and write
 * that sum back over the stored key, so if one runs before LoadStats, a stored total of 40 plus an
 * increment of 5 is saved as 5.
 */
using UnityEngine;

/// <summary>
/// Per-mode statistics and the shared medals and cash, kept in PlayerPrefs under the field names.
/// </summary>
public class GameStatisticsManager : MonoBehaviour
{
    /// <summary>
    /// Set by Awake to the component that woke last; it stays null until one has woken.
    /// </summary>
    public static GameStatisticsManager Instance { get; private set; }

    public int totalKills, totalheadKills;
    public float accuracy, longestShotDistance, totalTimePlayed;
    public int totalKillsLegendary, totalheadKillsLegendary;
    public float accuracyLegendary, longestShotDistanceLegendary, totalTimePlayedLegendary;
    public int totalMedals, totalCash;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// A key that was never written reads as 0, so on a first launch every statistic starts at
    /// zero.
    /// </summary>
    public void LoadStats()
    {
        totalKills = PlayerPrefs.GetInt("totalKills");
        totalheadKills = PlayerPrefs.GetInt("totalheadKills");
        accuracy = PlayerPrefs.GetFloat("accuracy");
        longestShotDistance = PlayerPrefs.GetFloat("longestShotDistance");
        totalTimePlayed = PlayerPrefs.GetFloat("totalTimePlayed");
        totalKillsLegendary = PlayerPrefs.GetInt("totalKillsLegendary");
        totalheadKillsLegendary = PlayerPrefs.GetInt("totalheadKillsLegendary");
        accuracyLegendary = PlayerPrefs.GetFloat("accuracyLegendary");
        longestShotDistanceLegendary = PlayerPrefs.GetFloat("longestShotDistanceLegendary");
        totalTimePlayedLegendary = PlayerPrefs.GetFloat("totalTimePlayedLegendary");
        totalMedals = PlayerPrefs.GetInt("totalMedals");
        totalCash = PlayerPrefs.GetInt("totalCash");
    }

    /// <summary>
    /// With totalMedals at 40, IncrementMedals(10) sets it to 50 and saves at once, so the new
    /// total survives a quit right after.
    /// </summary>
    public void IncrementMedals(int amount)
    {
        totalMedals += amount;
        PlayerPrefs.SetInt("totalMedals", totalMedals);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Works like IncrementMedals but uses the totalCash key, so medals and cash never share a
    /// count.
    /// </summary>
    public void IncrementCash(int amount)
    {
        totalCash += amount;
        PlayerPrefs.SetInt("totalCash", totalCash);
        PlayerPrefs.Save();
    }
}
