using UnityEngine;

public class CProgressBar : CElementBase
{
    public CProgressBar(GameObject go) : base(go)
    {
    }

    public void SetValue(float value)
    {
        throw new System.NotImplementedException();
    }
}
