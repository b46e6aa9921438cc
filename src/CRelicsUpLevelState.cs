/*
 * Upgrade state whose enter, leave and update steps only run the base versions. Entering stores
 * the RelicsLoading and each update does nothing more.
 */
using XLua;

[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag = GenFlag.No)]
public class CRelicsUpLevelState : BaseRelicsUpLevelState
{
    public CRelicsUpLevelState(RelicesUpLevelState mState) : base(mState)
    {
    }
    Timer holdClick = new Timer();
    /// <summary>
    ///  状态开始
    /// </summary>
    public override void EnterState(RelicsLoading mRelics)
    {
        base.EnterState(mRelics);
    }
    /// <summary>
    /// 状态结束
    /// </summary>
    public override void LeaveState()
    {
        base.LeaveState();
    }
    public override void UpData()
    {
        base.UpData();

    }    
}
