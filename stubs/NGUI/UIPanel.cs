// Replacement for NGUI's UIPanel, written from the game's callers: a draw depth and a clip region.
using UnityEngine;

public class UIPanel : MonoBehaviour
{
    public int depth;
    /// <summary>Centre x, y and width, height of the clip in the panel's own space.</summary>
    public Vector4 baseClipRegion;
    /// <summary>How far the content was scrolled: the clip moves against the panel's own movement.</summary>
    public Vector2 clipOffset;

    public Vector4 finalClipRegion
    {
        get { return new Vector4(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y, baseClipRegion.z, baseClipRegion.w); }
    }

    /// <summary>
    /// The move that brings content spanning min..max to fit the clip: content smaller than the
    /// clip stays inside it, larger content leaves no gap at the clip's edges.
    /// </summary>
    public Vector3 CalculateConstrainOffset(Vector2 min, Vector2 max)
    {
        Vector4 c = finalClipRegion;
        return new Vector3(Constrain(min.x, max.x, c.x - c.z / 2, c.x + c.z / 2), Constrain(min.y, max.y, c.y - c.w / 2, c.y + c.w / 2), 0);
    }

    private static float Constrain(float min, float max, float clipMin, float clipMax)
    {
        bool smaller = max - min < clipMax - clipMin;
        if (smaller ? min < clipMin : min > clipMin)
        {
            return clipMin - min;
        }
        if (smaller ? max > clipMax : max < clipMax)
        {
            return clipMax - max;
        }
        return 0;
    }
}
