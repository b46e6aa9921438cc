/*
 * Opens the upgrade view for one relic, shows its model in the view's texture, and runs a small
 * state machine. ChangeState leaves the current state and enters the new one with the loaded
 * relic. Update passes each frame to the current state after the base mediator's own update.
 */
using System.Collections.Generic;

/// <summary>The relic upgrade view: it holds the relic shown and drives its upgrade states.</summary>
public class RelicsUpLevelMediator : BaseMediator
{
    private readonly Dictionary<RelicesUpLevelState, BaseRelicsUpLevelState> m_states = new Dictionary<RelicesUpLevelState, BaseRelicsUpLevelState>
    {
        { RelicesUpLevelState.Original, new CRelicesOriginalState(RelicesUpLevelState.Original) },
        { RelicesUpLevelState.UpLevel, new CRelicsUpLevelState(RelicesUpLevelState.UpLevel) },
    };
    private BaseRelicsUpLevelState m_current;
    private RelicsLoading m_relics;

    public void ShowRelics(CReliceLoader loader)
    {
        Open();
        (panel.GetElementBase("(Label)name") as CLabel).Text = loader.GetReliceName();
        if (m_relics != null)
        {
            // The previous relic is released before it is replaced, so only one loaded relic is
            // held at a time.
            m_relics.Release(eObjectDestroyType.Memory);
        }
        m_relics = new RelicsLoading(loader);
        m_relics.SetUITexture = panel.GetElementBase("(Texture)relics") as CUITexture;
        ChangeState(RelicesUpLevelState.Original);
    }

    public void ChangeState(RelicesUpLevelState state)
    {
        if (m_current != null)
        {
            m_current.LeaveState();
        }
        // The state objects are made once and reused on every change. A state not in m_states
        // throws KeyNotFoundException.
        m_current = m_states[state];
        m_current.EnterState(m_relics);
    }

    public override void Update()
    {
        base.Update();
        if (m_current != null)
        {
            m_current.UpData();
        }
    }
}
