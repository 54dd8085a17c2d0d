// Stand-in for NGUI (not here): lays its children out in a grid, in the order of their names.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
    public float cellWidth = 200f;

    public float cellHeight = 200f;

    /// <summary>
    /// Orders the active children by name and puts them one cell apart, top to bottom.
    /// </summary>
    public void Reposition()
    {
        List<Transform> children = new List<Transform>();
        foreach (Transform child in transform)
        {
            if (child.gameObject.activeSelf)
            {
                children.Add(child);
            }
        }

        children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        for (int i = 0; i < children.Count; i++)
        {
            children[i].SetSiblingIndex(i);
            children[i].localPosition = new Vector3(0f, -cellHeight * i, 0f);
        }
    }
}
