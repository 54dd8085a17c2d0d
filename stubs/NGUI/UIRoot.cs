// Stand-in for NGUI (not here): the root of the screens, scaled to the screen's width or height.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    public bool fitWidth;
}
