// Stand-in for NGUI (not here): its helpers for building and clearing the widget tree.
using UnityEngine;

public static class NGUITools
{
    /// <summary>
    /// A copy of the prefab as the parent's last child.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject child = Object.Copy(prefab, parent.transform);
        child.name = prefab.name;
        return child;
    }

    /// <summary>
    /// Puts the object and all below it in the layer.
    /// </summary>
    public static void SetChildLayer(Transform t, int layer)
    {
        t.gameObject.layer = layer;
        foreach (Transform child in t)
        {
            SetChildLayer(child, layer);
        }
    }

    /// <summary>
    /// Destroys the object; outside the editor NGUI leaves it to the end of the frame. Null is
    /// ignored.
    /// </summary>
    public static void DestroyImmediate(Object obj)
    {
        Object.Destroy(obj);
    }

    public static void DestroyChildren(this Transform t)
    {
        foreach (Transform child in t)
        {
            Object.Destroy(child.gameObject);
        }
    }
}
