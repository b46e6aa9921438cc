/*
 * Shows one relic in the relic scroll list: a panel added to the dynamic component with the
 * relic's model texture, name and experience bar. ChangeInfo loads a new relic into the same
 * component, rebuilding the model each time. Clicking a relic that is not centred centres it.
 * Clicking the centred one opens the upgrade view when the relic is open, or a message box when it
 * is not. Release drops the model, texture and references, after which the members that check the
 * panel return early, null or zero.
 */
using UnityEngine;
using XLua;
[Hotfix(HotfixFlag.Stateless)]
[LuaCallCSharp(GenFlag = GenFlag.No)]
//文物组件类
public class RelicsComponent
{
    CPanel mPanel;
    CUITexture mTexture;//模型图片
    CButton mButton;//按钮
    CLabel nameText;//名称
    CProgressBar mBar;//进度条
    CDynamicComponent mCDynamicComponent;
    CReliceLoader mLoader;
    PYXLoading mModle;//模型类
    UITweenControl<TweenPosition> mTweenPosition;
    public RelicsComponent(CDynamicComponent parent,CReliceLoader mLoader)
    {
        mCDynamicComponent = parent;
        mPanel = mCDynamicComponent.AddItem("component_relics",true);
        mTexture = mPanel.GetElementBase("(Texture)relics") as CUITexture;
        mButton = mPanel.GetElementBase("(Button)relicsclick") as CButton;
        nameText = mPanel.GetElementBase("(Label)relicsname") as CLabel;
        mBar = mPanel.GetElementBase("(ProgressBar)relicsplan") as CProgressBar;

        mTweenPosition = mPanel.GetTweenPosition();
        mButton.SetClickDelegate(OnRelicsClick);
        // The button is given a UIDragScrollView if it lacks one, so the relic button carries the
        // drag component.
        UIDragScrollView mDragScrollView = mButton.ElementObj.GetComponent<UIDragScrollView>();
        if (mDragScrollView == null)
        {
            mDragScrollView = mButton.ElementObj.AddComponent<UIDragScrollView>();
        }
        ChangeInfo(mLoader);
    }
    /// <summary>
    /// This is static, so the 2-unit click throttle in OnRelicsClick is shared by every
    /// RelicsComponent rather than kept per relic.
    /// </summary>
    static float ClickTime = 0;
    /// <summary>
    /// 切换文物信息
    /// </summary>
    /// <param name="mLoader"></param>
    public void ChangeInfo(CReliceLoader mLoader)
    {
        this.mLoader = mLoader;
        PYXItemManager mPYXMedia = SingletonObject<PYXItemManager>.GetInst();
        // The previous model is released before a new one is built for the new loader. The first
        // call, from the constructor, has none to release.
        if (mModle != null)
            mModle.Release(eObjectDestroyType.Memory);
        mModle = new PYXLoading(false);
        mModle.InitPYX(mLoader);
        mModle.SetUITexture = mTexture;
        nameText.Text = mLoader.GetReliceName();
        // The bar shows current experience as a fraction of the relic's total. For example, 30 out
        // of 120 gives 0.25.
        mBar.SetValue((float)mPYXMedia.GetCurrentExp(mLoader.GetKey()) / (float)CReliceLoader.GetAllExp(mLoader.GetKey()));
    }
    /// <summary>
    /// 深度
    /// </summary>
    /// <param name="mDepth"></param>
    public void SetDepth(int mDepth)
    {
        if (mPanel != null)
        {
            mPanel.Depth = mDepth;
        }
    }
    /// <summary>
    /// 位置
    /// </summary>
    /// <param name="mPosition"></param>
    public void SetPosition(Vector3 mPosition)
    {
        mPanel.LocalPosition = mPosition;
    }
    /// <summary>
    /// 角度
    /// </summary>
    /// <param name="mRotation"></param>
    public void SetRotation(Vector3 mRotation)
    {
        mPanel.LocalRotation = Quaternion.Euler(mRotation);
    }
    /// <summary>
    /// 获取当前文物背单独的GameObject
    /// </summary>
    /// <returns></returns>
    public GameObject GetRelicsGameObject()
    {
        if (mPanel != null)
        {
            return mPanel.ElementObj;
        }
        return null;
    }
    /// <summary>
    /// 获取当前文物形体
    /// </summary>
    public Transform transform
    {
        get
        {
            if (mPanel != null)
            {
                return mPanel.ElementObj.transform;
            }
            return null;
        }
    }
    /// <summary>
    /// 获取当前文物坐标
    /// </summary>
    public Vector3 localPosition
    {
        get
        {
            if (mPanel != null)
            {
                return mPanel.ElementObj.transform.localPosition;
            }
            return Vector3.zero;
        }
    }
    /// <summary>
    /// 按钮交互是否打开
    /// </summary>
    /// <param name="enable"></param>
    public void SetButtonEnable(bool enable)
    {
        mButton.EnabledEvent(enable);
    }
    /// <summary>
    /// 模型点击
    /// </summary>
    /// <param name="source"></param>
    private void OnRelicsClick(CButton source)
    {
        if (mPanel == null)
            return;

        RelicsMediator mMediator = SingletonObject<RelicsMediator>.GetInst();
        RelicsScrollView mScrollView = mMediator.ScrollView;
        PYXItemManager mPYXMedia = SingletonObject<PYXItemManager>.GetInst();
        // Only the centred relic reacts to a click with an action; any other relic is first
        // centred by the mediator.
        if (mScrollView.isCenter(mPanel.ElementObj.transform))
        {
            uint uKey = mLoader.GetKey();
            if (mPYXMedia.IsOpenRelics(uKey))//当前文物也可以升级
            {
                // A second open within 2 of the last one, measured by TimerEx.CurTime, is ignored.
                // For example, a last click at 10.0 and a new one at 11.5 returns here.
                if (TimerEx.CurTime - ClickTime < 2)
                {
                    return;
                }
                ClickTime = TimerEx.CurTime;
                mMediator.TweenPositionClose();
                SingletonObject<RelicsUpLevelMediator>.GetInst().ShowRelics(mLoader);
            }
            else
            {
                SingletonObject<PopFrameMediator>.GetInst().SetPopFrameText(CGUITextLoader.GetText(9100089u), PopFrameType.singleOkButton, null);
            }
        }
        else
        {
            mMediator.CenterOn(mPanel.ElementObj.transform);
        }
    }
    /// <summary>
    /// 设定文物显示
    /// </summary>
    /// <param name="show"></param>
    public void SetActive(bool show)
    {
        mPanel.SetActive(show);
    }

    /// <summary>
    /// mModle is released without a null check, so this expects the model built by ChangeInfo to
    /// still exist. The panel is only dropped, not removed from the dynamic component.
    /// </summary>
    public void Release()
    {
        mModle.Release(eObjectDestroyType.Memory);
        mModle = null;
        mTexture.ResetTexture();
        mTexture = null;
        mPanel = null;
        mLoader = null;
        mCDynamicComponent = null;
    }
}
