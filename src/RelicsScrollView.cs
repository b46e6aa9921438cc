using UnityEngine;

/// <summary>The relic carousel: a horizontal scroll view whose centred entry is the chosen one.</summary>
public class RelicsScrollView : UIScrollView
{
    /// <summary>The move of the view that puts item at the clip's centre.</summary>
    public Vector3 CenterOffset(Transform item)
    {
        Vector3 position = Vector3.zero;
        for (Transform t = item; t != null && t != transform; t = t.parent)
        {
            position = position + t.localPosition;
        }
        return new Vector3(mPanel.finalClipRegion.x - position.x, 0);
    }

    public bool isCenter(Transform item)
    {
        return CenterOffset(item).magnitude < 1f;
    }
}
