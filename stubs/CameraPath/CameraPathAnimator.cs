// Stand-in for the Camera Path Animator plug-in (not here): moves an object along its camera
// path. Nothing is drawn, so a played path has run to its end at once.
using UnityEngine;

public class CameraPathAnimator : MonoBehaviour
{
    public delegate void AnimationFinishedEventHandler();

    /// <summary>
    /// Raised when a played path has been run to its end.
    /// </summary>
    public event AnimationFinishedEventHandler AnimationFinishedEvent;

    public bool normalised;

    public bool playOnStart = true;

    /// <summary>
    /// The object moved along the path.
    /// </summary>
    public Transform animationObject;

    public void Play()
    {
        if (AnimationFinishedEvent != null)
        {
            AnimationFinishedEvent();
        }
    }
}
