/*
 * Wraps a view object's UILabel. MyLabel looks the component up again on every call, so an object
 * without a UILabel makes each member throw.
 */
using UnityEngine;

public class CLabel : CElementBase
{
    public CLabel(GameObject go) : base(go)
    {
    }

    public UILabel MyLabel { get { return ElementObj.GetComponent<UILabel>(); } }

    public string Text
    {
        get { return MyLabel.text; }
        set { MyLabel.text = value; }
    }

    public void SetColor(Color color)
    {
        MyLabel.color = color;
    }

    public float SetAlpha
    {
        set { MyLabel.alpha = value; }
    }
}
