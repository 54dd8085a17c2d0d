// Stand-in for NGUI (not here): hands an object's touches to delegates.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);

    public VoidDelegate onClick;

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }

    public void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }
}
