using UnityEngine;

/// <summary>The render queue an effect's renderers draw in; drawing is the renderer's.</summary>
public class UIEffectRendererQueueManage : MonoBehaviour
{
    public int RendererQueue;
}
