/*
 * Nothing here turns ToggleValue off again, and the handler, if set, always sees it already true.
 * The constructor replaces any onClick already on the object.
 */
using UnityEngine;

/// <summary>A tab: a click turns it on and tells its handler.</summary>
public class CTabButton : CElementBase
{
    public delegate void ClickDelegate(CTabButton button);

    private ClickDelegate m_click;

    public CTabButton(GameObject go) : base(go)
    {
        UIEventListener.Get(go).onClick = OnClick;
    }

    public bool ToggleValue { get; set; }

    private void OnClick(GameObject go)
    {
        ToggleValue = true;
        if (m_click != null)
        {
            m_click(this);
        }
    }

    public void SetClickDelegate(ClickDelegate click)
    {
        m_click = click;
    }
}
