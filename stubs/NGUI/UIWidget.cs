// Replacement for NGUI's widgets, written from the game's callers: a widget is a rectangle of
// width x height centred on its object, with a colour; sprites, labels and textures hold what they
// show. Nothing is drawn.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
    public int width = 100;
    public int height = 100;
    public int depth;
    public Color color = Color.white;
    public float alpha { get { return color.a; } set { color.a = value; } }
}

public class UIDrawCall
{
    public int finalRenderQueue;
}

public class UISprite : UIWidget
{
    public string spriteName;
    /// <summary>The draw call batching this sprite; none while nothing is rendered.</summary>
    public UIDrawCall drawCall;
}

public class UILabel : UIWidget
{
    public string text = "";
    public Color effectColor;
}

public class UITexture : UIWidget
{
    public Texture mainTexture;
}

/// <summary>Delegates run when the UICamera sends a click to the object.</summary>
public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public VoidDelegate onClick;

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    public static UIEventListener Get(GameObject go)
    {
        return go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
    }
}

public static class NGUITools
{
    /// <summary>Adds a copy of prefab (its widgets and children) under parent.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = new GameObject(prefab.name);
        go.transform.parent = parent.transform;
        go.transform.localPosition = prefab.transform.localPosition;
        go.transform.localScale = prefab.transform.localScale;
        go.layer = prefab.layer;
        UISprite from = prefab.GetComponent<UISprite>();
        if (from != null)
        {
            UISprite to = go.AddComponent<UISprite>();
            to.spriteName = from.spriteName;
            to.width = from.width;
            to.height = from.height;
            to.color = from.color;
        }
        for (int i = 0; i < prefab.transform.childCount; i++)
        {
            AddChild(go, prefab.transform.GetChild(i).gameObject);
        }
        return go;
    }
}

public static class RealTime
{
    public static float deltaTime { get { return Time.deltaTime; } }
}

/// <summary>A bar filled to value, 0 to 1.</summary>
public class UIProgressBar : UIWidget
{
    public float value;
}
