// Stand-in for NGUI (not here): a button; a click runs its onClick list, with current set to the
// button while it runs. A disabled button ignores clicks.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : UIButtonColor
{
    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    public bool isEnabled = true;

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
