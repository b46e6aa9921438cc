/*
 * Sets the value on the wrapped object's UIProgressBar, looking the component up on each call.
 */
using UnityEngine;

public class CProgressBar : CElementBase
{
    public CProgressBar(GameObject go) : base(go)
    {
    }

    public void SetValue(float value)
    {
        ElementObj.GetComponent<UIProgressBar>().value = value;
    }
}
