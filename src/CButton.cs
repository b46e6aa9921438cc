/*
 * Turns a view object into a button. The constructor takes over the object's UIEventListener
 * onClick, and each click calls the handler from SetClickDelegate, but only while EnabledEvent has
 * left it enabled.
 */
using UnityEngine;

public class CButton : CElementBase
{
    public delegate void ClickDelegate(CButton button);

    private ClickDelegate m_click;
    private bool m_bEnabled = true;

    public CButton(GameObject go) : base(go)
    {
        // Assigning replaces any onClick already on the object, so the last wrapper made for an
        // object is the only one that gets its clicks.
        UIEventListener.Get(go).onClick = OnClick;
    }

    private void OnClick(GameObject go)
    {
        if (m_bEnabled && m_click != null)
        {
            m_click(this);
        }
    }

    /// <summary>null detaches the handler.</summary>
    public void SetClickDelegate(ClickDelegate click)
    {
        m_click = click;
    }

    /// <summary>Makes the button take touches anywhere on the screen.</summary>
    public void SetFullScreenButton()
    {
        // An existing UIWidget is reused. One is added only if the object has none.
        UIWidget w = ElementObj.GetComponent<UIWidget>() ?? ElementObj.AddComponent<UIWidget>();
        w.width = Screen.width;
        w.height = Screen.height;
        ElementObj.transform.position = Vector3.zero;
    }

    public void EnabledEvent(bool enabled)
    {
        m_bEnabled = enabled;
    }
}
