// Stand-in for NGUI (not here): the camera that turns touches into widget events. With nothing
// rendered there is nothing under a touch to pass it to.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    /// <summary>
    /// Passes the current touch on to whatever lies under the widget that got it.
    /// </summary>
    public static void TouchPassToNext(string eventName)
    {
    }
}
