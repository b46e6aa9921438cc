using UnityEngine;

/// <summary>The relic carousel screen.</summary>
public class RelicsMediator : BaseMediator
{
    private RelicsScrollView m_scrollView;

    protected override void AddEvent()
    {
        base.AddEvent();
        m_scrollView = panel.FindChild("relicslist").AddComponent<RelicsScrollView>();
    }

    public RelicsScrollView ScrollView
    {
        get { return m_scrollView; }
    }

    /// <summary>Springs the carousel until item is at its centre.</summary>
    public void CenterOn(Transform item)
    {
        SpringPanel.Begin(m_scrollView.gameObject, m_scrollView.transform.localPosition + m_scrollView.CenterOffset(item), 13f);
    }

    /// <summary>Slides the carousel off the bottom of the screen, then closes it.</summary>
    public void TweenPositionClose()
    {
        UITweenControl<TweenPosition> tween = panel.GetTweenPosition();
        tween.Begin(panel.ElementObj, panel.LocalPosition, panel.LocalPosition + new Vector3(0, -Screen.height), 0.3f);
        tween.SetFinishCallBack(() => Close(), true);
    }
}
