using UnityEngine;

namespace Achievements
{
    /// <summary>
    /// The achievements panel; it sits on the panel itself.
    /// </summary>
    public class AchievementsUI : MonoBehaviour
    {
        public GameObject mainGui;

        public void Back()
        {
            gameObject.SetActive(false);
            mainGui.SetActive(true);
        }
    }
}
