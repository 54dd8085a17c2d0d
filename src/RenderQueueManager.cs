using UnityEngine;

/// <summary>
/// Keeps an effect drawn in the order of the NGUI panel it sits in (Target): an effect is not a
/// widget, so the panel doesn't order it by itself.
/// </summary>
public class RenderQueueManager : MonoBehaviour
{
    public UIPanel Target { get; set; }
}
