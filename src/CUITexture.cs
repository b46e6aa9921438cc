/*
 * Wraps an object's UITexture. ResetTexture clears its mainTexture, looking the component up each
 * time.
 */
using UnityEngine;

public class CUITexture : CElementBase
{
    public CUITexture(GameObject go) : base(go)
    {
    }

    public UITexture MyTexture { get { return ElementObj.GetComponent<UITexture>(); } }

    public void ResetTexture()
    {
        MyTexture.mainTexture = null;
    }
}
