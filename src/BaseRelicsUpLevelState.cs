/*
 * Base class for the relic upgrade view states. Each state keeps the state value it was built
 * with, and after EnterState runs it also keeps the RelicsLoading it acts on. UpData and
 * LeaveState do nothing here.
 */
using XLua;
[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag = GenFlag.No)]
public class BaseRelicsUpLevelState
{
    protected RelicesUpLevelState m_state;
    protected RelicsLoading mRelics;
    public BaseRelicsUpLevelState(RelicesUpLevelState state)
    {
        m_state = state;
    }
    public virtual void UpData()
    {
    }
    /// <summary>
    ///  状态开始
    /// </summary>
    public virtual void EnterState(RelicsLoading mRelics)
    {
        this.mRelics = mRelics;
    }
    /// <summary>
    /// 状态结束
    /// </summary>
    public virtual void LeaveState()
    {
    }
    public RelicesUpLevelState GetState()
    {
        return m_state;
    }
}
