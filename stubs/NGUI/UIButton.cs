// Stand-in for NGUI (not here): a button; a click runs its onClick list, with current set to the
// button while it runs. A disabled button (or one switched off) ignores clicks.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    private bool m_IsEnabled = true;

    /// <summary>
    /// Whether the button takes clicks: it is switched on and not made inactive.
    /// </summary>
    public bool isEnabled
    {
        get
        {
            return enabled && m_IsEnabled;
        }
        set
        {
            m_IsEnabled = value;
        }
    }

    public string normalSprite;

    /// <summary>
    /// What a touch on the button does.
    /// </summary>
    public void OnClick()
    {
        if (isEnabled)
        {
            UIButton previous = current;
            current = this;
            EventDelegate.Execute(onClick);
            current = previous;
        }
    }
}
