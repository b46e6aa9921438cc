using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A holder of items made from views. Items are children in the order they were added; a removed
/// item waits, hidden, in the pool and is taken again by the next AddItem of its view.
/// </summary>
public class CDynamicComponent : CElementBase
{
    private static GameObject s_pool;
    private readonly List<KeyValuePair<string, CPanel>> m_items = new List<KeyValuePair<string, CPanel>>();
    private readonly List<KeyValuePair<string, CPanel>> m_removed = new List<KeyValuePair<string, CPanel>>();
    private int m_iMade;

    public CDynamicComponent(GameObject go) : base(go)
    {
    }

    public CPanel AddItem(string prefabName, bool isShow)
    {
        CPanel item;
        int i = m_removed.FindIndex(p => p.Key == prefabName);
        if (i >= 0)
        {
            item = m_removed[i].Value;
            m_removed.RemoveAt(i);
            item.ElementObj.transform.parent = ElementObj.transform;
        }
        else
        {
            item = CPanel.Load(prefabName, ElementObj.transform, prefabName + (++m_iMade));
        }
        item.SetActive(isShow);
        m_items.Add(new KeyValuePair<string, CPanel>(prefabName, item));
        return item;
    }

    public void RemoveItem(CPanel item)
    {
        int i = m_items.FindIndex(p => p.Value == item);
        if (i < 0)
        {
            return;
        }
        if (s_pool == null)
        {
            s_pool = new GameObject("ItemPool");
            s_pool.SetActive(false);
        }
        item.ElementObj.transform.parent = s_pool.transform;
        m_removed.Add(m_items[i]);
        m_items.RemoveAt(i);
    }

    public void ClearItem()
    {
        while (m_items.Count > 0)
        {
            RemoveItem(m_items[0].Value);
        }
    }
}
