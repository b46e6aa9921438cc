using System.Collections.Generic;
using UnityEngine;

/// <summary>Calls a callback once, a number of seconds of the frame clock after it was added. GameMain ticks it each frame.</summary>
public class UnityCallBackManager
{
    public delegate void CallBack(params object[] args);

    private class Entry
    {
        public uint id;
        public float dueTime;
        public CallBack callBack;
        public object[] args;
    }

    private readonly List<Entry> m_entries = new List<Entry>();
    private uint m_uiNextId = 0;

    /// <summary>Returns the callback's id, never 0.</summary>
    public uint AddCallBack(float seconds, CallBack callBack, params object[] args)
    {
        Entry e = new Entry { id = ++m_uiNextId, dueTime = Time.time + seconds, callBack = callBack, args = args };
        m_entries.Add(e);
        return e.id;
    }

    public void RemoveCallBack(uint id)
    {
        m_entries.RemoveAll(e => e.id == id);
    }

    public void Update()
    {
        foreach (Entry e in m_entries.ToArray())
        {
            if (e.dueTime <= Time.time && m_entries.Remove(e))
            {
                e.callBack(e.args);
            }
        }
    }
}
