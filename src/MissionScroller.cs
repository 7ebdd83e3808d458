using UnityEngine;

/// <summary>
/// Scrolls the mission list so that a given mission stands at its start.
/// </summary>
public class MissionScroller : MonoBehaviour
{
    public RectTransform content;
    public float missionWidth = 300;

    public void ScrollToIndex(int index)
    {
        content.anchoredPosition = new Vector2(-index * missionWidth, content.anchoredPosition.y);
    }
}
