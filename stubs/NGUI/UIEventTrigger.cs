// Stand-in for NGUI (not here): runs its lists when its object is touched or dragged; current is
// the trigger being handled and dragDelta the drag's movement.
using System.Collections.Generic;
using UnityEngine;

public class UIEventTrigger : MonoBehaviour
{
    public static UIEventTrigger current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    public List<EventDelegate> onDrag = new List<EventDelegate>();

    public Vector2 dragDelta { get; private set; }

    public void OnClick()
    {
        current = this;
        EventDelegate.Execute(onClick);
        current = null;
    }

    public void OnDrag(Vector2 delta)
    {
        current = this;
        dragDelta = delta;
        EventDelegate.Execute(onDrag);
        current = null;
    }
}
