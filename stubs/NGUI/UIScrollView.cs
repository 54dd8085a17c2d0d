// Stand-in for NGUI (not here): a scrolled panel; nothing is drawn, so its position is always
// the start.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public void ResetPosition()
    {
    }
}
