/*
 * Builds a view from its text description and hands out typed wrappers for its objects. Load
 * creates the object tree line by line, GetElementBase finds an object by name and caches its
 * wrapper, and FindChild follows an exact path. Depth and LocalRotation act on the root object
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

/// <summary>
/// A view's root object. Its objects are read from Resources/Views/NAME.txt, one a line:
/// "path kind x y" then by kind: sprite W H NAME, label W H TEXT, texture W H, bar W H, panel DEPTH [CX CY CW CH]
/// (the clip region), obj. Missing parents of a path are made at 0,0.
/// </summary>
public class CPanel : CElementBase
{
    /// <summary>
    /// Wrappers are cached per full key, type included, so the same key always returns the same
    /// wrapper.
    /// </summary>
    private readonly Dictionary<string, CElementBase> m_elements = new Dictionary<string, CElementBase>();

    public CPanel(GameObject go) : base(go)
    {
    }

    public static CPanel Load(string view, Transform parent, string name)
    {
        GameObject root = new GameObject(name);
        root.transform.parent = parent;
        foreach (string line in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Views", view + ".txt")))
        {
            // A null separator splits on any whitespace, and empty entries are dropped, so runs of
            // spaces or tabs count as one gap.
            string[] f = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length < 4 || f[0].StartsWith("#"))
            {
                continue;
            }
            Transform t = root.transform;
            // Each step reuses a child of that name when it exists. A later line can therefore add
            // to an object an earlier line made, and a missing parent is created and left at 0,0.
            foreach (string step in f[0].Split('/'))
            {
                Transform child = t.Find(step);
                if (child == null)
                {
                    child = new GameObject(step).transform;
                    child.parent = t;
                }
                t = child;
            }
            t.localPosition = new Vector3(Num(f[2]), Num(f[3]));
            // Everything from the seventh field on is joined back with single spaces. "title label
            // 0 40 200 30 Relic name" gives the text "Relic name".
            string rest = f.Length > 6 ? string.Join(" ", f, 6, f.Length - 6) : null;
            // Kinds without a case, such as obj, get only the object and its position. A panel
            // line needs a fifth field for the depth, and it sets a clip region only when there
            // are nine fields.
            switch (f[1])
            {
                case "sprite": Size(t.gameObject.AddComponent<UISprite>(), f).spriteName = rest; break;
                case "label": Size(t.gameObject.AddComponent<UILabel>(), f).text = rest ?? ""; break;
                case "texture": Size(t.gameObject.AddComponent<UITexture>(), f); break;
                case "bar": Size(t.gameObject.AddComponent<UIProgressBar>(), f); break;
                case "panel":
                    UIPanel p = t.gameObject.AddComponent<UIPanel>();
                    p.depth = (int)Num(f[4]);
                    if (f.Length > 8) p.baseClipRegion = new Vector4(Num(f[5]), Num(f[6]), Num(f[7]), Num(f[8]));
                    break;
            }
        }
        return new CPanel(root);
    }

    private static float Num(string s)
    {
        // The invariant culture makes "1.5" parse the same under any system locale.
        return float.Parse(s, CultureInfo.InvariantCulture);
    }

    private static T Size<T>(T w, string[] f) where T : UIWidget
    {
        // The int cast cuts off any fraction, so 120.7 becomes 120.
        w.width = (int)Num(f[4]);
        w.height = (int)Num(f[5]);
        return w;
    }

    /// <summary>"(Type)name": the nearest object of that name under the panel, as that element type.</summary>
    public CElementBase GetElementBase(string key)
    {
        CElementBase element;
        if (m_elements.TryGetValue(key, out element))
        {
            return element;
        }
        // For "(Label)name" the type is "Label" and the name is "name". A key with no ')' makes
        // Substring throw.
        int close = key.IndexOf(')');
        string type = key.Substring(1, close - 1), name = key.Substring(close + 1);
        Queue<Transform> queue = new Queue<Transform>();
        queue.Enqueue(ElementObj.transform);
        // The search is breadth-first and stops at the first match, so the shallowest object with
        // the name wins. The panel's root never matches itself.
        while (queue.Count > 0 && element == null)
        {
            Transform t = queue.Dequeue();
            if (t.gameObject.name == name && t != ElementObj.transform)
            {
                element = Create(type, t.gameObject);
            }
            for (int i = 0; i < t.childCount; i++)
            {
                queue.Enqueue(t.GetChild(i));
            }
        }
        // Only hits are cached. A name that is not found is searched again on every call and gives
        // null.
        if (element != null)
        {
            m_elements[key] = element;
        }
        return element;
    }

    private static CElementBase Create(string type, GameObject go)
    {
        switch (type)
        {
            case "Sprite": return new CSprite(go);
            case "Label": return new CLabel(go);
            case "Button": return new CButton(go);
            case "TabButton": return new CTabButton(go);
            case "DynamicComponent": return new CDynamicComponent(go);
            case "Texture": return new CUITexture(go);
            case "ProgressBar": return new CProgressBar(go);
            // An unknown type name still gives a plain CElementBase for the object found.
            default: return new CElementBase(go);
        }
    }

    public GameObject FindChild(string path)
    {
        Transform t = ElementObj.transform;
        foreach (string step in path.Split('/'))
        {
            // The first missing step makes every later step null, so any broken path gives null
            // rather than throwing.
            t = t == null ? null : t.Find(step);
        }
        return t == null ? null : t.gameObject;
    }

    public UITweenControl<TweenScale> GetTweenScale()
    {
        return new UITweenControl<TweenScale>();
    }

    public UITweenControl<TweenPosition> GetTweenPosition()
    {
        return new UITweenControl<TweenPosition>();
    }

    public Quaternion LocalRotation
    {
        get { return ElementObj.transform.localRotation; }
        set { ElementObj.transform.localRotation = value; }
    }

    public int Depth
    {
        get { return ElementObj.GetComponent<UIPanel>().depth; }
        // Reading the depth throws when the root has no UIPanel. Setting it adds one.
        set { (ElementObj.GetComponent<UIPanel>() ?? ElementObj.AddComponent<UIPanel>()).depth = value; }
    }
}
