// Stand-in for NGUI (not here): lays its children out in rows, in the order they were added.
using UnityEngine;

public class UITable : MonoBehaviour
{
    public bool repositionNow;

    public void Reposition()
    {
        repositionNow = false;
        int row = 0;
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                child.localPosition = new Vector3(0f, -100f * row++, 0f);
            }
        }
    }
}
