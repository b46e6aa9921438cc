using UnityEngine;

/// <summary>Plays an NGUI tween of type T on an object.</summary>
public class UITweenControl<T> where T : UITweener
{
    private T m_tween;

    public void Begin(GameObject go, Vector3 from, Vector3 to, float seconds)
    {
        m_tween = go.GetComponent<T>() ?? go.AddComponent<T>();
        TweenScale scale = m_tween as TweenScale;
        TweenPosition position = m_tween as TweenPosition;
        if (scale != null)
        {
            scale.from = from;
            scale.to = to;
        }
        else if (position != null)
        {
            position.from = from;
            position.to = to;
        }
        m_tween.duration = seconds;
        m_tween.PlayForward();
    }

    /// <summary>Runs callback when the tween ends; a oneShot callback only the first time.</summary>
    public void SetFinishCallBack(EventDelegate.Callback callback, bool oneShot)
    {
        EventDelegate.Callback wrapper = null;
        wrapper = () =>
        {
            if (oneShot)
            {
                m_tween.onFinished.Remove(wrapper);
            }
            callback();
        };
        m_tween.onFinished.Add(wrapper);
    }
}
