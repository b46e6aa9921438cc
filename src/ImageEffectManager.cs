/*
 * Records which full-screen effect a camera has, at what level, whether it is on, and the blur
 * parameters.
 */
using UnityEngine;

public enum eImageEffect
{
    None,
    FastBlur,
}

public enum eObjectDestroyType
{
    Memory,
}

/// <summary>The full-screen effect laid on a camera and its parameters; drawing it is the renderer's.</summary>
public class ImageEffectManager
{
    public Camera EffectCamera { get; private set; }
    public eImageEffect Effect { get; private set; }
    public int Level { get; private set; }
    public bool Enabled { get; private set; }
    public int Downsample { get; private set; }
    public float BlurSize { get; private set; }
    public float BlurSpread { get; private set; }

    public void CreateImageEffect(Camera camera, eImageEffect effect, int level)
    {
        EffectCamera = camera;
        Effect = effect;
        Level = level;
        // Creating an effect always turns it on again, even after CloseEffect.
        Enabled = true;
    }

    public void SetFastBlurParam(int downsample, float blurSize, float blurSpread)
    {
        Downsample = downsample;
        BlurSize = blurSize;
        BlurSpread = blurSpread;
    }

    public void CloseEffect()
    {
        // Only Enabled is cleared. The camera, effect, level and blur parameters all stay.
        Enabled = false;
    }

    public void Release()
    {
        // Level, Enabled and the blur parameters are left as they were.
        EffectCamera = null;
        Effect = eImageEffect.None;
    }
}
