using UnityEngine;

public class CSprite : CElementBase
{
    public CSprite(GameObject go) : base(go)
    {
    }

    public UISprite MySprite { get { return ElementObj.GetComponent<UISprite>(); } }

    public string spriteName { get { return MySprite.spriteName; } }

    /// <summary>The effect laid on this sprite; null while it has none.</summary>
    public CUIEffect EffectObj { get; set; }

    public void SetSprite(string name)
    {
        SetSprite(name, false);
    }

    /// <summary>
    /// Shows the named sprite. makePixelPerfect would size it to the sprite's art; there is no atlas
    /// art here, so the widget keeps its size.
    /// </summary>
    public void SetSprite(string name, bool makePixelPerfect)
    {
        MySprite.spriteName = name;
    }

    public void SetAlpha(float alpha)
    {
        MySprite.alpha = alpha;
    }

    public Vector2 GetSpriteSize()
    {
        return new Vector2(MySprite.width, MySprite.height);
    }

    public void SetSpriteSize(Vector2 size)
    {
        MySprite.width = (int)size.x;
        MySprite.height = (int)size.y;
    }

    public void ReleaceParticle()
    {
        if (EffectObj != null)
        {
            Object.Destroy(EffectObj.EffectObj);
            EffectObj = null;
        }
    }
}
