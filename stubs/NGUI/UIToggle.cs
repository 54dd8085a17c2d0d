// Stand-in for NGUI (not here): an on/off switch; turning one of a group on turns the others of
// its group off, and each change runs onChange.
using System.Collections.Generic;
using UnityEngine;

public class UIToggle : UIWidget
{
    public int group;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    private bool m_Value;

    public bool value
    {
        get
        {
            return m_Value;
        }
        set
        {
            if (m_Value == value)
            {
                return;
            }

            m_Value = value;
            if (value && group != 0)
            {
                foreach (UIToggle other in Object.FindObjectsOfType<UIToggle>())
                {
                    if (other != this && other.group == group)
                    {
                        other.value = false;
                    }
                }
            }

            EventDelegate.Execute(onChange);
        }
    }

    /// <summary>
    /// A touch turns it on, or off when it is not in a group.
    /// </summary>
    public void OnClick()
    {
        value = group == 0 ? !value : true;
    }
}
