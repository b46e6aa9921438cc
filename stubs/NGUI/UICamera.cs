// Replacement for NGUI's UICamera, written from the game's callers: it sends a touch to the object
// under it as OnPress, OnDrag and OnClick messages. Input comes from the player's typed commands.
using UnityEngine;

public class UICamera : MonoBehaviour
{
    public enum ClickNotification { None, Always, BasedOnDelta }

    public class MouseOrTouch
    {
        public ClickNotification clickNotification = ClickNotification.Always;
    }

    public static MouseOrTouch currentTouch = new MouseOrTouch();

    /// <summary>A press and release on go, then a click.</summary>
    public static void Click(GameObject go)
    {
        Drag(go, new Vector2(0, 0));
    }

    /// <summary>
    /// A press on go, a drag by delta sent in steps of at most 20 units, the release, and a click
    /// unless a receiver of the drag set clickNotification to None.
    /// </summary>
    public static void Drag(GameObject go, Vector2 delta)
    {
        currentTouch = new MouseOrTouch();
        go.SendMessage("OnPress", true);
        int steps = (int)System.Math.Ceiling(((Vector3)delta).magnitude / 20f);
        for (int i = 0; i < steps; i++)
        {
            go.SendMessage("OnDrag", new Vector2(delta.x / steps, delta.y / steps));
        }
        go.SendMessage("OnPress", false);
        if (currentTouch.clickNotification != ClickNotification.None)
        {
            go.SendMessage("OnClick");
        }
    }
}
