/*
 * Records the horizontal direction of a drag on a pressed UI object and reports it through
 * OnDragFinished when the press is released. OnDrag updates the direction; OnPress on release
 * invokes the callback and resets it.
 */
using UnityEngine;
using XLua;

public enum eDragScrollType
{
    None,
    Vertical,
    HorizontalLeft,
    HorizontalRight
}

#pragma warning disable CS0618
[LuaCallCSharp(GenFlag.No), Hotfix(HotfixFlag.Stateless)]
public class MySpinWithMouse : MonoBehaviour
{
    public delegate void DragFinishedDelegate(eDragScrollType scrollType);
    public DragFinishedDelegate OnDragFinished;

    // Target to spin
    public Transform target;
    private Transform mTrans;

    private bool bIsPressed = false;
    private eDragScrollType scrollType = eDragScrollType.None;

    // Speed of rotation
    public float speed = 1.0f;

    void Start()
    {
        mTrans = transform;
    }

    void OnPress(bool pressed)
    {
        bIsPressed = pressed;

        // A press released without any horizontal drag leaves the type at None, so no callback
        // fires.
        if (!bIsPressed && (scrollType != eDragScrollType.None))
        {
            OnDragFinished?.Invoke(scrollType);
            scrollType = eDragScrollType.None;
        }
    }

    void OnDrag(Vector2 delta)
    {
        // Cancels the click that release would otherwise send after a drag.
        UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

        // The last nonzero x sign wins, so delta (3, -1) gives HorizontalLeft, and a zero x keeps
        // the previous direction.
        if (delta.x > 0)
        {
            scrollType = eDragScrollType.HorizontalLeft;
        }
        else if (delta.x < 0)
        {
            scrollType = eDragScrollType.HorizontalRight;
        }
    }
}
