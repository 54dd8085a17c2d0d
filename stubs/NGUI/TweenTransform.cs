// Stand-in for NGUI (not here): moves its object between two transforms. Nothing is animated, so
// playing puts it at the end at once, and the tween's onFinished list runs then.
using System.Collections.Generic;
using UnityEngine;

public class TweenTransform : MonoBehaviour
{
    public Transform from;

    public Transform to;

    public List<EventDelegate> onFinished = new List<EventDelegate>();

    public void ResetToBeginning()
    {
        if (from != null)
        {
            transform.position = from.position;
        }
    }

    public void PlayForward()
    {
        if (to != null)
        {
            transform.position = to.position;
        }

        EventDelegate.Execute(onFinished);
    }

    public void PlayReverse()
    {
        if (from != null)
        {
            transform.position = from.position;
        }

        EventDelegate.Execute(onFinished);
    }
}
