// Stand-in for NGUI (not here): the base of widgets, which keeps their anchors. Nothing is laid
// out, so an anchor only keeps its offsets.
using UnityEngine;

public class UIRect : MonoBehaviour
{
    public class AnchorPoint
    {
        public int absolute;
    }

    public AnchorPoint topAnchor = new AnchorPoint();
}
