/*
 * Recycling scroll view for the ranking list. A fixed set of row transforms under DynamicComponent
 * is reused instead of one row per rank, and child i is driven by mPanelLists[i], so both must be
 * in the same order. Init picks the container, reads the loaded count and sets the edge threshold.
 * Each MoveRelative step moves rows that cross one edge to the other end, shifts the first shown
 * rank mItemNum by one per row and refills the row through InitEquip. It also switches the
 * own-rank display and asks for more data. RestrictWithinBounds pins content shorter than the clip
 * area to the top.
 */
using UnityEngine;
using System.Collections.Generic;
using XLua;

[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag = GenFlag.No)]
/// <summary>
/// 天梯排行的滚动视图
/// </summary>
public class RankScrollview : UIScrollView
{

    /// <summary>
    /// item height
    /// </summary>
    private int mItemHeight = 110;
    /// <summary>
    /// Distance from the panel centre used for the recycle edges: half the clip height plus one and
    /// a half rows. For example, a clip height of 880 gives 440 + 110 + 55 = 605, so a row is
    /// recycled above y 550 or below y -495.
    /// </summary>
    private float offsetY;
    /// <summary>
    /// Holds the y of the outermost row during recycling.
    /// </summary>
    private float positionY;
    /// <summary>
    /// store all item
    /// </summary>
    private List<Transform> mList = new List<Transform>();
    /// <summary>
    /// show item num ,default is 8
    /// </summary>
    public int itemCount = 8;  //visible item numbers
    /// <summary>
    /// item num
    /// </summary>
    [HideInInspector]
    public int mItemNum;
    /// <summary>
    /// max item num
    /// </summary>
    public int mMaxNum;
    /// <summary>
    /// store panel
    /// </summary>
    private List<RankModelEquip> mPanelLists;
    /// <summary>
    /// store transform
    /// </summary>
    private List<Transform> m_tTransList = new List<Transform>();
    /// <summary>
    /// ui panel
    /// </summary>
    private UIPanel mUiPanel;
    /// <summary>
    /// component transfrom
    /// </summary>
    public Transform DynamicComponent;

    /// <summary>
    /// Both branches do the same setup with a different row container. The first takes its count
    /// from the manager's brief rank data; the second builds a new empty list, so mMaxNum becomes 0
    /// there.
    /// </summary>
    public void Init(bool isfriend)
    {
        if (isfriend)
        {
            CDynamicComponent componentmodel = SingletonObject<RankMediator>.GetInst().RankSeverModelComponent;
            mPanelLists = SingletonObject<RankMediator>.GetInst().ComponentList;
            List<stRankData> rankData = SingletonObject<RankManager>.GetInst().mstRankBriefData;

            mMaxNum = rankData.Count;
            if (null == mUiPanel)
            {
                mUiPanel = gameObject.GetComponent<UIPanel>();
            }
            Vector4 PanelRect = mUiPanel.finalClipRegion;
            // Here mItemHeight/2 is integer division, which gives exactly 55 for a height of 110.
            offsetY = PanelRect.w*0.5f + mItemHeight + mItemHeight/2;
            DynamicComponent = componentmodel.ElementObj.transform;
            mItemNum = 0;
            itemCount = 8;
            // This makes itemCount the larger of 8 and mMaxNum. For example, 50 loaded gives 50
            // and 5 loaded gives 8.
            itemCount = mMaxNum < itemCount ? itemCount : mMaxNum;
            // mItemNum was just set to 0, so a self rank from 0 to 8 takes the last branch and any
            // rank above 8 takes the middle one.
            if (SingletonObject<RankManager>.GetInst().uiSelfRank < mItemNum)
            {
                SingletonObject<RankMediator>.GetInst().EnableMyRank(true, true);

            }
            else if (SingletonObject<RankManager>.GetInst().uiSelfRank > mItemNum + 8)
            {
                SingletonObject<RankMediator>.GetInst().EnableMyRank(false, true);

            }
            else
            {
                SingletonObject<RankMediator>.GetInst().EnableMyRank(true, false);
            }
        }
        else
        {
            CDynamicComponent componentmodel = SingletonObject<RankMediator>.GetInst().RankFriendModelComponent;
            mPanelLists = SingletonObject<RankMediator>.GetInst().ComponentList;
            List<stRankData> rankData = new List<stRankData>();

            mMaxNum = rankData.Count;
            if (null == mUiPanel)
            {
                mUiPanel = gameObject.GetComponent<UIPanel>();
            }
            Vector4 PanelRect = mUiPanel.finalClipRegion;
            offsetY = PanelRect.w*0.5f + mItemHeight + mItemHeight/2;
            DynamicComponent = componentmodel.ElementObj.transform;
            mItemNum = 0;
            itemCount = 8;
            itemCount = mMaxNum < itemCount ? itemCount : mMaxNum;
            if (SingletonObject<RankManager>.GetInst().uiSelfRank < mItemNum)
            {
                SingletonObject<RankMediator>.GetInst().EnableMyRank(true, true);

            }
            else if (SingletonObject<RankManager>.GetInst().uiSelfRank > mItemNum + 8)
            {
                SingletonObject<RankMediator>.GetInst().EnableMyRank(false, true);

            }
            else
            {
                SingletonObject<RankMediator>.GetInst().EnableMyRank(true, false);
            }

        }
    }

    /// <summary>
    /// move
    /// </summary>
    /// <param name="relative"></param>
    public override void MoveRelative(Vector3 relative)
    {
        // Each step is clamped to 50 units vertically, so no call moves by much more than one row
        // before rows are checked.
        relative.y = Mathf.Clamp(relative.y, -50,50);
        base.MoveRelative(relative);

        if (null == DynamicComponent)
        {
            return;
        }

        if (mUiPanel == null)
        {
            MyLog.LogError("没有uipanel");
            return;
        }

        // When the content is shorter than the clip area every row is already visible, so nothing
        // is recycled.
        if (mUiPanel.finalClipRegion.w > bounds.size.y)
        {
            return;
        }
        m_tTransList.Clear();
        mList.Clear();
        // A fresh snapshot of the children is taken on each call, because recycled rows change
        // their positions.
        for (int i = 0, imax = DynamicComponent.childCount; i < imax; i++)
        {
            m_tTransList.Add(DynamicComponent.GetChild(i));
        }

        if (relative.y > 0)
        {
            positionY = float.MaxValue;
            for (int i = 0, imax = DynamicComponent.childCount; i < imax; i++)
            {
                // Dragging up: a row whose position, summed over its own, the view's and the
                // container's local y, passes offsetY - 55 is recycled to the bottom. The smallest
                // y seen is tracked at the same time so recycled rows can be stacked below it.
                if (m_tTransList[i].localPosition.y + transform.localPosition.y + DynamicComponent.localPosition.y > offsetY - 55)
                {
                    // Once mItemNum + 8 reaches mMaxNum, for example 22 + 8 with 30 loaded, no
                    // more rows go downward and the method returns.
                    if(mItemNum + 8 >= mMaxNum)
                    {
                        return;
                    }
                    // When mItemNum + 8 leaves remainder 30 mod 31, for example at mItemNum 22 or
                    // 53, the manager is asked for more entries starting at mMaxNum + 1, with its
                    // two flags cleared first.
                    if ((mItemNum + 8) % 31 == 30)
                    {
                        SingletonObject<RankManager>.GetInst().m_bClear = false;
                        SingletonObject<RankManager>.GetInst().m_bisfirst = false;
                        SingletonObject<RankManager>.GetInst().Requestpplayerinfo((uint)(mMaxNum+1));

                    }
                    mItemNum++;
                    // The three branches compare the self rank with mItemNum and mItemNum + 8 to
                    // pick the EnableMyRank arguments, the same test Init uses.
                    if (SingletonObject<RankManager>.GetInst().uiSelfRank < mItemNum)
                    {
                        SingletonObject<RankMediator>.GetInst().EnableMyRank(true, true);

                    }
                    else if (SingletonObject<RankManager>.GetInst().uiSelfRank > mItemNum + 8)
                    {
                        SingletonObject<RankMediator>.GetInst().EnableMyRank(false, true);

                    }
                    else
                    {
                        SingletonObject<RankMediator>.GetInst().EnableMyRank(true, false);
                    }
                    // After the increment the row shows rank mItemNum + 8. For example, going from
                    // 0 to 1 refills the row with rank 9.
                    mPanelLists[i].InitEquip(mItemNum + 8);
                    mList.Add(m_tTransList[i]);
                }
                if (m_tTransList[i].localPosition.y < positionY)
                {
                    positionY = m_tTransList[i].localPosition.y;
                }
            }

            for (int i = 0, imax = mList.Count; i < imax; i++)
            {
                // Recycled rows are stacked one row height apart below the lowest row, in the
                // order found. For example, with the lowest row at -770 they go to -880, then
                // -990.
                mList[i].localPosition = new Vector3(0, positionY - mItemHeight*(i + 1), 0);

            }
        }
        else if (relative.y < 0)
        {
            positionY = float.MinValue;
            for (int i = 0, imax = DynamicComponent.childCount; i < imax; i++)
            {
                // Dragging down mirrors the upward case. A row below -offsetY + mItemHeight is
                // moved to the top, and the largest y is tracked so the rows can be stacked above
                // it.
                if (m_tTransList[i].localPosition.y + transform.localPosition.y + DynamicComponent.localPosition.y < -offsetY + mItemHeight)
                {
                    if (mItemNum <= 0)
                    {
                        return;
                    }
                    mItemNum--;
                    if (SingletonObject<RankManager>.GetInst().uiSelfRank < mItemNum)
                    {
                        SingletonObject<RankMediator>.GetInst().EnableMyRank(true, true);
                    }
                    else if (SingletonObject<RankManager>.GetInst().uiSelfRank > mItemNum + 8)
                    {
                        SingletonObject<RankMediator>.GetInst().EnableMyRank(false, true);
                    }
                    else
                    {
                        SingletonObject<RankMediator>.GetInst().EnableMyRank(true, false);
                    }
                    // After the decrement the row shows rank mItemNum + 1. For example, going from
                    // 1 to 0 refills it with rank 1.
                    mPanelLists[i].InitEquip(mItemNum + 1);
                    mList.Add(m_tTransList[i]);
                }
                if (m_tTransList[i].localPosition.y > positionY)
                {
                    positionY = m_tTransList[i].localPosition.y;
                }
            }
            for (int i = 0, imax = mList.Count; i < imax; i++)
            {
                // Rows are stacked one height apart above the highest row, the mirror of the
                // upward stacking.
                mList[i].localPosition = new Vector3(0, positionY + mItemHeight*(i + 1), 0);

            }
        }
    }

    /// <summary>
    /// Replaces the base bounds clamp. Content shorter than the clip area is aligned by its top
    /// edge, and any other content uses the panel's constrain offset. It returns true only when a
    /// correction larger than 1 unit was started or applied.
    /// </summary>
    public override bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        Bounds bounds = this.bounds;
        Vector3 offset;
        Vector4 cr = mPanel.finalClipRegion;
        float hy = cr.w * 0.5f;
        if (cr.w > bounds.size.y)
        {
            // The offset moves the content's top onto the clip area's top. The horizontal and
            // vertical flags are not applied in this branch.
            offset = new Vector3(0f, (cr.y + hy) - bounds.max.y, 0f);
            if (offset.magnitude > 1f)
            {
                if (!instant && dragEffect == DragEffect.MomentumAndSpring)
                {
                    Vector3 constraintPos = mTrans.localPosition + offset;
                    constraintPos.x = Mathf.Round(constraintPos.x);
                    constraintPos.y = Mathf.Round(constraintPos.y);

                    // The target is rounded to whole units and reached with a spring of strength
                    // 13, instead of jumping there.
                    SpringPanel.Begin(mPanel.gameObject, constraintPos, 13f);
                }
                else
                {
                    // This is the override above, so the y step is clamped to ±50 and may recycle
                    // rows. Momentum and scroll are cleared so the view does not keep drifting.
                    MoveRelative(offset);
                    mMomentum = Vector3.zero;
                    mScroll = 0f;
                }
                return true;
            }
            return false;
        }
        else
        {
            // The NGUI constrain offset is used, with the x and y parts dropped when that axis is
            // not restricted.
            offset = mPanel.CalculateConstrainOffset(bounds.min, bounds.max);
            if (!horizontal)
            {
                offset.x = 0f;
            }
            if (!vertical)
            {
                offset.y = 0f;
            }
            if (offset.magnitude > 1f)
            {
                if (!instant && dragEffect == DragEffect.MomentumAndSpring)
                {
                    Vector3 constraintPos = mTrans.localPosition + offset;
                    constraintPos.x = Mathf.Round(constraintPos.x);
                    constraintPos.y = Mathf.Round(constraintPos.y);

                    SpringPanel.Begin(mPanel.gameObject, constraintPos, 13f);
                }
                else
                {
                    MoveRelative(offset);
                    mMomentum = Vector3.zero;
                    mScroll = 0f;
                }
                return true;
            }
            return false;
        }        
    }    
}
