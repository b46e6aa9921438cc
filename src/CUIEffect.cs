using UnityEngine;

/// <summary>A particle effect laid on a sprite: the object that holds it.</summary>
public class CUIEffect
{
    public GameObject EffectObj;
}
