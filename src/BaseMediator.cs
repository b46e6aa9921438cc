using System.Collections.Generic;

/// <summary>
/// A screen: its view (Resources/Views/CLASSNAME.txt) is read on the first Open, and AddEvent then
/// runs once, before the rest of Open. GameMain calls Update on every open mediator each frame.
/// </summary>
public class BaseMediator
{
    public static readonly List<BaseMediator> OpenMediators = new List<BaseMediator>();

    protected CPanel panel;

    public bool IsOpen { get; private set; }

    protected void LoadView()
    {
        if (panel == null)
        {
            panel = CPanel.Load(GetType().Name, null, GetType().Name);
            panel.SetActive(false);
            AddEvent();
        }
    }

    protected virtual void AddEvent()
    {
    }

    public virtual void Open()
    {
        LoadView();
        panel.SetActive(true);
        if (!IsOpen)
        {
            IsOpen = true;
            OpenMediators.Add(this);
        }
    }

    public virtual void Close(CButton source = null)
    {
        if (panel != null)
        {
            panel.SetActive(false);
        }
        IsOpen = false;
        OpenMediators.Remove(this);
    }

    public virtual void Update()
    {
    }
}
