// Replacement for NGUI's scroll view, written from the game's callers: a drag moves the view and
// its panel's clip in step, so the content scrolls under a fixed clip; a release springs it back
// within its bounds.
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement { Horizontal, Vertical }
    public enum DragEffect { None, Momentum, MomentumAndSpring }

    public Movement movement = Movement.Horizontal;
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    public delegate void OnDragNotification();
    public OnDragNotification onDragFinished;

    protected Transform mTrans;
    protected UIPanel mPanel;
    protected Vector3 mMomentum = Vector3.zero;
    protected float mScroll;

    void Awake()
    {
        mTrans = transform;
        mPanel = GetComponent<UIPanel>();
    }

    /// <summary>The rectangle of the active widgets under the view, in the view's own space.</summary>
    public Bounds bounds
    {
        get
        {
            Bounds b = new Bounds();
            bool any = false;
            for (int i = 0; i < mTrans.childCount; i++)
            {
                AddBounds(mTrans.GetChild(i), Vector3.zero, Vector3.one, ref b, ref any);
            }
            return b;
        }
    }

    private static void AddBounds(Transform t, Vector3 origin, Vector3 scale, ref Bounds b, ref bool any)
    {
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        Vector3 pos = origin + Vector3.Scale(scale, t.localPosition);
        scale = Vector3.Scale(scale, t.localScale);
        UIWidget w = t.GetComponent<UIWidget>();
        if (w != null)
        {
            Vector3 half = new Vector3(Mathf.Abs(w.width * scale.x / 2), Mathf.Abs(w.height * scale.y / 2));
            if (!any)
            {
                b = new Bounds(pos - half, pos + half);
                any = true;
            }
            b.Encapsulate(pos - half);
            b.Encapsulate(pos + half);
        }
        for (int i = 0; i < t.childCount; i++)
        {
            AddBounds(t.GetChild(i), pos, scale, ref b, ref any);
        }
    }

    public virtual void MoveRelative(Vector3 relative)
    {
        Move(relative);
    }

    private void Move(Vector3 relative)
    {
        mTrans.localPosition = mTrans.localPosition + relative;
        mPanel.clipOffset = new Vector2(mPanel.clipOffset.x - relative.x, mPanel.clipOffset.y - relative.y);
    }

    public virtual bool RestrictWithinBounds(bool instant, bool horizontal, bool vertical)
    {
        Bounds b = bounds;
        Vector3 offset = mPanel.CalculateConstrainOffset(b.min, b.max);
        if (!horizontal) offset.x = 0;
        if (!vertical) offset.y = 0;
        if (offset.magnitude <= 1f)
        {
            return false;
        }
        if (!instant && dragEffect == DragEffect.MomentumAndSpring)
        {
            SpringPanel.Begin(mPanel.gameObject, mTrans.localPosition + offset, 13f);
        }
        else
        {
            MoveRelative(offset);
        }
        return true;
    }

    /// <summary>Puts the content's top (vertical) or left edge (horizontal) at the clip's edge.</summary>
    public void ResetPosition()
    {
        StopSpring();
        Bounds b = bounds;
        Vector4 c = mPanel.finalClipRegion;
        Move(movement == Movement.Vertical ? new Vector3(0, c.y + c.w / 2 - b.max.y) : new Vector3(c.x - c.z / 2 - b.min.x, 0));
    }

    private void StopSpring()
    {
        SpringPanel spring = GetComponent<SpringPanel>();
        if (spring != null)
        {
            spring.enabled = false;
        }
    }

    public void Press(bool pressed)
    {
        if (pressed)
        {
            mMomentum = Vector3.zero;
            StopSpring();
            return;
        }
        RestrictWithinBounds(dragEffect == DragEffect.None, movement == Movement.Horizontal, movement == Movement.Vertical);
        if (onDragFinished != null)
        {
            onDragFinished();
        }
    }

    /// <summary>A drag moves the content along the view's axis; once it moves, the touch gives no click.</summary>
    public void Drag(Vector2 delta)
    {
        Vector3 move = movement == Movement.Vertical ? new Vector3(0, delta.y) : new Vector3(delta.x, 0);
        if (move.magnitude > 0)
        {
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
            MoveRelative(move);
        }
    }
}

/// <summary>Forwards presses and drags on its object to the scroll view.</summary>
public class UIDragScrollView : MonoBehaviour
{
    public UIScrollView scrollView;

    void OnPress(bool pressed)
    {
        if (scrollView && scrollView.enabled)
        {
            scrollView.Press(pressed);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (scrollView && scrollView.enabled)
        {
            scrollView.Drag(delta);
        }
    }
}

/// <summary>Moves a scroll view's panel (and against it, its clip) to a target over frames.</summary>
public class SpringPanel : MonoBehaviour
{
    public Vector3 target;
    public float strength = 10f;

    public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
    {
        SpringPanel sp = go.GetComponent<SpringPanel>() ?? go.AddComponent<SpringPanel>();
        sp.target = pos;
        sp.strength = strength;
        sp.enabled = true;
        return sp;
    }

    void Update()
    {
        Vector3 gap = target - transform.localPosition;
        float part = 1f - (float)System.Math.Exp(-strength * Time.deltaTime);
        Vector3 step = gap.magnitude < 0.5f ? gap : gap * part;
        transform.localPosition = transform.localPosition + step;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.clipOffset = new Vector2(panel.clipOffset.x - step.x, panel.clipOffset.y - step.y);
        }
        if ((target - transform.localPosition).magnitude < 0.01f)
        {
            enabled = false;
        }
    }
}
