/*
 * Holds one GameObject and passes active state, local position and local scale straight through to
 * it. CLabel, CButton and the other wrappers derive from it.
 */
using UnityEngine;

/// <summary>A view object as the game's UI code handles it.</summary>
public class CElementBase
{
    public CElementBase(GameObject go)
    {
        ElementObj = go;
    }

    public GameObject ElementObj { get; private set; }

    public void SetActive(bool active)
    {
        ElementObj.SetActive(active);
    }

    public Vector3 LocalPosition
    {
        get { return ElementObj.transform.localPosition; }
        set { ElementObj.transform.localPosition = value; }
    }

    public Vector3 LocalScale
    {
        get { return ElementObj.transform.localScale; }
        set { ElementObj.transform.localScale = value; }
    }
}
