// Stand-in for NGUI (not here): the base of every drawn widget; it keeps its size. Nothing is
// drawn, so a widget has no material and no panel puts it in a draw call.
using UnityEngine;

public class UIWidget : UIRect
{
    public bool fillGeometry = true;

    [System.NonSerialized]
    public UIDrawCall drawCall;

    public int width { get; set; }

    public int height { get; set; }

    public virtual Material material
    {
        get
        {
            return null;
        }
    }

    public virtual void MarkAsChanged()
    {
    }

    protected virtual void Awake()
    {
    }

    protected virtual void OnUpdate()
    {
    }

    protected virtual void OnDisable()
    {
    }
}
