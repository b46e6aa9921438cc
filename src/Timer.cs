/// <summary>A countdown on the frame clock; unset or released, it never expires.</summary>
public class Timer
{
    private float m_fEndTime;
    private bool m_bSet;

    public void SetTimer(float seconds)
    {
        m_fEndTime = TimerEx.CurTime + seconds;
        m_bSet = true;
    }

    public void Release()
    {
        m_bSet = false;
    }

    /// <summary>True once the time is up; release stops it from reporting again.</summary>
    public bool IsExpired(bool release)
    {
        bool expired = m_bSet && TimerEx.CurTime >= m_fEndTime;
        if (expired && release)
        {
            Release();
        }
        return expired;
    }

    public float GetLeftRealTime()
    {
        return m_bSet && m_fEndTime > TimerEx.CurTime ? m_fEndTime - TimerEx.CurTime : 0;
    }
}

public static class TimerEx
{
    public static float CurTime { get { return UnityEngine.Time.time; } }
}
