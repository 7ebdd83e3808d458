using UnityEngine;

namespace Achievements
{
    /// <summary>
    /// The ten quests, each with a medal claimed once under "QuestMedalClaimed" + its index.
    /// </summary>
    public class AchievementsManager
    {
        static AchievementsManager instance;

        public static AchievementsManager GetInstance { get { return instance ?? (instance = new AchievementsManager()); } }

        public int GetUnclaimedMedals()
        {
            int unclaimed = 0;
            for (int quest = 0; quest < 10; quest++)
                if (PlayerPrefs.GetInt("QuestMedalClaimed" + quest, 0) != 1)
                    unclaimed++;
            return unclaimed;
        }
    }
}
