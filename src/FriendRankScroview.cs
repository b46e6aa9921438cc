/*
 * Scrolls a fixed pool of row views over a longer data list by recycling them. Init stores the
 * rows and their data. Every MoveRelative, whether it comes from dragging or from
 * RestrictWithinBounds, sorts the rows by height and finds rows on the trailing side whose
 * combined height has crossed zero. It moves those rows just beyond the leading row and rebinds
 * each to the next data entry. Rows are spaced mItemHeight apart, so the code treats a row's |y| /
 * 90 as its data index. ScrollType exposes the last direction.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class FriendRankScroview : UIScrollView {

    /// <summary>
    /// Row spacing in local units; both the index calculation and the placement of recycled rows
    /// depend on it.
    /// </summary>
    private int mItemHeight =90;
    private int dataCount;
    private float positionY;

    private List<FriendRankModelEquip> m_rmeMoveList=new List<FriendRankModelEquip>();
    private List<FriendRankModelEquip> m_rmeChildList;
    private List<stRankData> m_strdDataList;
    private int m_iControlNum;

    private float centerY;
    private float downY;
    private float upY;
    public Transform DynamicComponent;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="component"></param>
    /// <param name="rank"></param>
    public void Init(List<FriendRankModelEquip> component, List<stRankData> rank)
    {
        this.dataCount = rank.Count;
        this.m_rmeChildList = component;
        this.m_strdDataList = rank;
        
        Vector4 region = new Vector4(211, -52, 490, 390);
        this.m_iControlNum = 0;
        downY = this.transform.localPosition.y + region.y - region.w - mItemHeight;
        upY = this.transform.localPosition.y + region.y + 2 * this.mItemHeight;
        onDragFinished = OnDragFinish;
    }

    void OnDragFinish()
    {

    }

	/// 根据滑动情况移动。
	public override void MoveRelative (Vector3 relative){
        // Each step is limited to 50 units either way, so even a large corrective move from
        // RestrictWithinBounds advances at most 50 units per call.
        relative.y =Mathf.Clamp(relative.y, -50, 50);
        base.MoveRelative(relative);
        //先进行排序
        m_rmeChildList.Sort((FriendRankModelEquip a,FriendRankModelEquip b)=>
            {
                return a.GetPositionX().y.CompareTo(b.GetPositionX().y);
            });
        m_rmeMoveList.Clear();
        //如果y是往下移
        if (relative.y < 0)
        {
            m_iControlNum = -1;
            Transform temptrans=m_rmeChildList[m_rmeChildList.Count-1].GetTransform();
            positionY = temptrans.localPosition.y;
            // UpNum counts the data entries above the highest row: a top row at y = -270 gives 3.
            int UpNum = Mathf.Abs((int)(positionY / mItemHeight));
            if (UpNum > 0)
            {                
                //先判断是否盒子是否滑过
                for (int i = 0; i < m_rmeChildList.Count; i++)
                {
                    temptrans=m_rmeChildList[i].GetTransform();
                        if ((temptrans.localPosition.y + this.transform.localPosition.y + DynamicComponent.localPosition.y) > 0)
                        {
                            break;
                        }
                        else
                        {
                            m_rmeMoveList.Add(m_rmeChildList[i]);
                        }
                }
                // Each collected row is stacked one spacing higher and bound to the preceding
                // entry. With the top at -270, the first goes to -180 with data index 2 (rank 3
                // plus PageNum × 5), the next to -90 with index 1, then to 0 with index 0. UpNum
                // reaching 0 ends the loop.
                for (int i = 0; i < m_rmeMoveList.Count; i++)
                {
                    if (UpNum <= 0)
                    {
                        break;
                    }
                    else
                    {
                        UpNum--;
                        m_rmeMoveList[i].GetTransform().localPosition=new Vector3(0,(this.mItemHeight*(i+1))+positionY,0);
                        m_rmeMoveList[i].InitEquip(UpNum + 1 + SingletonObject<RankMediator>.GetInst().PageNum * 5, m_strdDataList[UpNum]);
                    }
                }
            }
        }
        //如果y是往上移
        else if (relative.y > 0)
        {
            m_iControlNum = 1;
            Transform temptrans = m_rmeChildList[0].GetTransform();
            positionY = temptrans.localPosition.y;
            // DownNum is the data index of the lowest row; nothing is recycled once that row
            // already shows entry dataCount - 1.
            int DownNum = Mathf.Abs((int)(positionY / mItemHeight));
            if (DownNum <this.dataCount-1)
            {
                // Walks down from the highest row, collecting rows whose combined y is zero or
                // above, until one falls below zero.
                for (int i = m_rmeChildList.Count - 1; i >= 0; i--)
                {
                    temptrans = m_rmeChildList[i].GetTransform();
                        if ((temptrans.localPosition.y + this.transform.localPosition.y + DynamicComponent.localPosition.y) < 0f)
                        {
                            break;
                        }
                        else
                        {
                            m_rmeMoveList.Add(m_rmeChildList[i]);
                        }
                }
                // Collected rows go one spacing below the lowest row in turn: with the lowest at
                // -360 (DownNum 4), the first moves to -450 and shows data index 5 as rank 6 plus
                // PageNum × 5. The loop stops once index dataCount - 1 has been bound.
                for (int i = 0; i < m_rmeMoveList.Count; i++)
                {
                    if (DownNum >= this.dataCount-1)
                    {
                        break;
                    }
                    else
                    {
                        DownNum++;
                     m_rmeMoveList[i].GetTransform().localPosition=new Vector3(0,positionY-(this.mItemHeight*(i+1)),0);
                     m_rmeMoveList[i].InitEquip(DownNum + 1 + SingletonObject<RankMediator>.GetInst().PageNum * 5, m_strdDataList[DownNum]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Replaces the base bounds check. When the viewport is taller than the content, the content's
    /// top is aligned to the viewport's top; otherwise the panel's constrain offset is used, with
    /// axes that were not requested set to zero. An offset over one unit is applied in one of two
    /// ways. It goes to a SpringPanel with a rounded target when the call is not instant and
    /// MomentumAndSpring is set; otherwise this class's MoveRelative applies it, recycling rows,
    /// and momentum and scroll are cleared. Returns true only when a correction was applied.
    /// </summary>
    public override bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        Bounds b = bounds;
        Vector3 constraint;

        Vector4 clipRegion = mPanel.finalClipRegion;
        float hh = clipRegion.w * 0.5f;

        if (clipRegion.w > b.size.y)
        {
            // Example: a clip centre at y 0 with height 400 (hh 200) and content top at 150 gives
            // a constraint of 50 upwards.
            constraint = new Vector3(0, clipRegion.y + hh - b.max.y, 0);

            if (constraint.magnitude > 1f)
            {
                if (!instant && dragEffect == DragEffect.MomentumAndSpring)
                {
                    Vector3 pos = mTrans.localPosition + constraint;
                    pos.x = Mathf.Round(pos.x);
                    pos.y = Mathf.Round(pos.y);
                    SpringPanel.Begin(mPanel.gameObject, pos, 13f);
                }
                else
                {
                    MoveRelative(constraint);

                    mMomentum = Vector3.zero;
                    mScroll = 0f;
                }
                return true;
            }
        }
        else
        {
            constraint = mPanel.CalculateConstrainOffset(b.min, b.max);

            if (!horizontal) constraint.x = 0f;
            if (!vertical) constraint.y = 0f;

            if (constraint.magnitude > 1f)
            {
                if (!instant && dragEffect == DragEffect.MomentumAndSpring)
                {
                    Vector3 pos = mTrans.localPosition + constraint;
                    pos.x = Mathf.Round(pos.x);
                    pos.y = Mathf.Round(pos.y);
                    SpringPanel.Begin(mPanel.gameObject, pos, 13f);
                }
                else
                {
                    MoveRelative(constraint);

                    mMomentum = Vector3.zero;
                    mScroll = 0f;
                }
                return true;
            }
        }
        return false;
    }   
    /// <summary>
    /// -1 after a downward step and 1 after an upward one, 0 from Init; a step with zero y leaves
    /// it unchanged.
    /// </summary>
    public int ScrollType
    {
        get { return m_iControlNum;}
        set { m_iControlNum=value; }
    }
}
