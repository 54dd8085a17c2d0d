// Stand-in for NGUI (not here): a scrolled panel; nothing is drawn, so its position is always
// the start.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
    }

    public void UpdatePosition()
    {
    }

    /// <summary>
    /// The project's addition: scrolls to the end of the content, where the newest chat line is.
    /// </summary>
    public void ResetPositionToBottom()
    {
    }
}
