// Replacement for NGUI's tweens, written from the game's callers: a tween moves a value from
// "from" to "to" over duration seconds of frames, then runs its finish callbacks.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;
    public float tweenFactor;
    public List<EventDelegate.Callback> onFinished = new List<EventDelegate.Callback>();

    public void PlayForward()
    {
        tweenFactor = 0;
        enabled = true;
        OnUpdate(0);
    }

    void Update()
    {
        tweenFactor = duration > 0 ? Mathf.Clamp(tweenFactor + Time.deltaTime / duration, 0, 1) : 1;
        OnUpdate(tweenFactor);
        if (tweenFactor >= 1)
        {
            enabled = false;
            foreach (EventDelegate.Callback callback in onFinished.ToArray())
            {
                callback();
            }
        }
    }

    protected abstract void OnUpdate(float factor);
}

public static class EventDelegate
{
    public delegate void Callback();
}

public class TweenPosition : UITweener
{
    public Vector3 from, to;
    protected override void OnUpdate(float f) { transform.localPosition = from + (to - from) * f; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one, to = Vector3.one;
    protected override void OnUpdate(float f) { transform.localScale = from + (to - from) * f; }
}
