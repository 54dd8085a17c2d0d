// Stand-in for NGUI (not here): the base of every drawn widget; it keeps its size.
using UnityEngine;

public class UIWidget : UIRect
{
    public int width { get; set; }

    public int height { get; set; }
}
