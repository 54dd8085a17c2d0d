// Stand-in for NGUI (not here): a button; a click runs its onClick list.
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public List<EventDelegate> onClick = new List<EventDelegate>();

    public bool isEnabled = true;

    /// <summary>
    /// What a touch on the button does.
    /// </summary>
    public void OnClick()
    {
        if (isEnabled)
        {
            EventDelegate.Execute(onClick);
        }
    }
}
