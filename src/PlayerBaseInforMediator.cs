/// <summary>A player's base information screen: it shows the name it is given, also while open.</summary>
public class PlayerBaseInforMediator : BaseMediator
{
    private CLabel m_clName;
    private string m_name;

    protected override void AddEvent()
    {
        base.AddEvent();
        m_clName = panel.GetElementBase("(Label)name") as CLabel;
    }

    public override void Open()
    {
        base.Open();
        m_clName.Text = Common.SetPlayerName(m_name);
    }

    public string Name
    {
        get { return m_name; }
        set
        {
            m_name = value;
            if (m_clName != null)
            {
                m_clName.Text = Common.SetPlayerName(value);
            }
        }
    }
}
