/*
 * Animates one gem icon flying along a curve for the gem upgrade effect. The constructor adds a
 * panel to the dynamic component at the icon's world position, and Init builds a Bezier path from
 * there to a target. The caller then calls Update every frame until it returns true, and then
 * calls Release, which removes the panel.
 */
using UnityEngine;
using XLua;

[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag = GenFlag.No)]
//宝石强化飞行效果类
public class GemComponent
{
    CDynamicComponent mCDynamicComponent;
    CPanel mPanel;
    Bezier mBezier;
    float mIndex;
    /// <summary>
    /// 创建
    /// </summary>
    /// <param name="mComponent"></param>
    /// <param name="mIcon"></param>
    public GemComponent(CDynamicComponent mComponent, CSprite mIcon)
    {
        mCDynamicComponent = mComponent;
        mPanel = mComponent.AddItem("component_gem", true);
        mPanel.ElementObj.transform.position = mIcon.ElementObj.transform.position;
        // An empty panel gets a copy of the icon as its child; a panel that already has children
        // only takes the icon's sprite name.
        if (mPanel.ElementObj.transform.childCount == 0)
            NGUITools.AddChild(mPanel.ElementObj, mIcon.ElementObj);
        else
        {
            UISprite mSprite = mPanel.ElementObj.GetComponentInChildren<UISprite>();
            if (mSprite != null)
            {
                mSprite.spriteName = mIcon.spriteName;
            }
        }
    }

    public void Init(Vector3 to)
    {
        //------》设置路劲点
        Vector3 start = LocalPosition;
        //-------》设置路劲的弯曲角度
        mIndex = 0;
        mBezier = new Bezier();
        // The inner points sit 200 right and 100 down of the start, and 200 left and 200 up of the
        // target. For example, a target of (0,0,0) gives (-200,200,0).
        mBezier.Init(start, start + new Vector3(200, -100, 0), to + new Vector3(-200, 200, 0), to);
    }

    /// <summary>
    /// 坐标
    /// </summary>
    Vector3 LocalPosition
    {
        get
        {
            return mPanel.ElementObj.transform.localPosition;
        }
        set
        {
            mPanel.ElementObj.transform.localPosition = value;
        }
    }
    /// <summary>
    /// 释放
    /// </summary>
    public void Release()
    {
        if (mPanel != null)
        {
            mCDynamicComponent.RemoveItem(mPanel);
            mPanel = null;
            mCDynamicComponent = null;
            mBezier = null;
        }
    }
    /// <summary>
    /// 进度增长
    /// </summary>
    /// <returns></returns>
    public bool Update()
    {
        // Init must run first or mBezier is null. The position is written before t grows by 0.05,
        // so about 20 calls end the flight, and the call that returns true places the gem near t =
        // 0.95.
        LocalPosition = mBezier.GetPointAtTime(mIndex);
        mIndex += 0.05f;
        if (mIndex >= 1)
        {
            return true;
        }
        return false;
    }
}
