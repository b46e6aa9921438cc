using System;

public enum PopFrameType
{
    singleOkButton,
}

/// <summary>A pop-up with a text and an OK button; OK closes it and runs the callback.</summary>
public class PopFrameMediator : BaseMediator
{
    private Action m_onOk;

    protected override void AddEvent()
    {
        base.AddEvent();
        (panel.GetElementBase("(Button)ok") as CButton).SetClickDelegate(OnOk);
    }

    public void SetPopFrameText(string text, PopFrameType type, Action onOk)
    {
        Open();
        (panel.GetElementBase("(Label)text") as CLabel).Text = text;
        m_onOk = onOk;
    }

    private void OnOk(CButton button)
    {
        Close(button);
        if (m_onOk != null)
        {
            m_onOk();
        }
    }
}
