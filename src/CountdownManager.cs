/*
 * Counts down leftTimes each frame on a Unity component, registering with the shared
 * CountdownTimeManager at Start and unregistering once time runs out. While running, it subtracts
 * real delta time, calls timeOutflow and writes the value to clabel through StrHelper.SecondTohms.
 * At zero or below it stops and calls dTimeToString. UpdateTime reloads leftTimes from the
 * assigned Timer.
 */
using UnityEngine;

[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
public class CountdownManager : MonoBehaviour
{
    public bool isruning = false;
    private float speed = 1;
    public double leftTimes;
    public CLabel clabel;
    private Timer m_timer;

    public delegate void TimeOutflow(CLabel label, double Sencond, CountdownManager manger);
    public delegate void TimeToString(CLabel label, double Sencond, CountdownManager manger);
    public TimeToString dTimeToString;
    public TimeOutflow timeOutflow;

    public Timer timer
    {
        set { m_timer = value; }
        get { return m_timer; }
    }
    // Use this for initialization
    public void Start()
    {
        isruning = true;
        SingletonObject<CountdownTimeManager>.GetInst().AddCountdown(this);
    }

    // Update is called once per frame
    void Update()
    {
        if (isruning)
        {
            if (leftTimes >= 0)
            {
                leftTimes -= speed * RealTime.deltaTime;
                if (clabel != null)
                {
                    if (timeOutflow != null)
                    {
                        timeOutflow(this.clabel, leftTimes, this);
                    }
                    clabel.Text = StrHelper.SecondTohms(leftTimes);
                }
            }

            // This is a separate check, not an else, so the frame that crosses zero ends the
            // countdown at once: for example, 0.01 minus 0.02 gives -0.01.
            if (leftTimes <= 0)
            {
                isruning = false;
                if (dTimeToString != null)
                {
                    dTimeToString(clabel, leftTimes, this);
                }
                SingletonObject<CountdownTimeManager>.GetInst().RemoveCountdown(this);
            }
        }

    }

    public void UpdateTime()
    {
        // m_timer must be assigned through timer before this is called.
        leftTimes = m_timer.GetLeftRealTime();
    }
}
