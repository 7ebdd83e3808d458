// Stand-in for the analytics service: events are printed, not sent.
using UnityEngine;

public class AnalyticsManager
{
    static AnalyticsManager instance;

    public static AnalyticsManager GetInstance { get { return instance ?? (instance = new AnalyticsManager()); } }

    public void FunnelTutorialWithStep(int step, string stepName)
    {
        Debug.Log("analytics: tutorial step " + step + " " + stepName);
    }
}
