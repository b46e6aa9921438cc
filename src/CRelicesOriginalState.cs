/*
 * Relic state that calls IsActivate on the RelicsLoading when the state is entered, then rotates
 * that relic on each UpData once one has been stored.
 */
using XLua;
[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag = GenFlag.No)]
public class CRelicesOriginalState : BaseRelicsUpLevelState
{
    public CRelicesOriginalState(RelicesUpLevelState mState) : base(mState)
    {
    }
    public override void EnterState(RelicsLoading mRelics)
    {
        base.EnterState(mRelics);
        mRelics.IsActivate();
    }
    public override void UpData()
    {
        base.UpData();
        if (mRelics != null)
        {
            mRelics.Rotation();
        }
    }
}
