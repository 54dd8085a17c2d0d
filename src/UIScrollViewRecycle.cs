using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A list that shows itemCount rows with entries copied from its template: each new entry is set
/// up and handed to onItemInstantiate, then given its row; entries left over are reset and hidden.
/// </summary>
public class UIScrollViewRecycle : MonoBehaviour
{
    public UIScrollView scrollView;

    public UIScrollViewItemBase itemTemplate;

    public Action<UIScrollViewItemBase> onItemInstantiate;

    private readonly List<UIScrollViewItemBase> m_Items = new List<UIScrollViewItemBase>();
    private int m_ItemCount;

    public int itemCount
    {
        get
        {
            return m_ItemCount;
        }
        set
        {
            m_ItemCount = value;
            while (m_Items.Count < value)
            {
                UIScrollViewItemBase item = NGUITools.AddChild(gameObject, itemTemplate.gameObject).GetComponent<UIScrollViewItemBase>();
                item.gameObject.SetActive(true);
                item.OnInit();
                if (onItemInstantiate != null)
                {
                    onItemInstantiate(item);
                }

                m_Items.Add(item);
            }

            for (int i = value; i < m_Items.Count; i++)
            {
                if (m_Items[i].gameObject.activeSelf)
                {
                    m_Items[i].ResetData(i);
                    m_Items[i].gameObject.SetActive(false);
                }
            }

            UpdateItemsData();
        }
    }

    /// <summary>
    /// Gives every shown entry its row again.
    /// </summary>
    public void UpdateItemsData()
    {
        for (int i = 0; i < m_ItemCount; i++)
        {
            m_Items[i].gameObject.SetActive(true);
            m_Items[i].SetData(i);
        }
    }
}
