using UnityEngine;

public static class Common
{
    /// <summary>The name as a player sees it; a missing name shows empty.</summary>
    public static string SetPlayerName(string name)
    {
        return name ?? string.Empty;
    }

    /// <summary>Distance between a and b in x and z, heights left out.</summary>
    public static float Get2DVecter3Length(Vector3 a, Vector3 b)
    {
        return new Vector3(a.x - b.x, 0, a.z - b.z).magnitude;
    }

    /// <summary>The point distance away from "from", on the way towards "towards".</summary>
    public static Vector3 GetRayPosition(Vector3 from, Vector3 towards, float distance)
    {
        return from + (towards - from).normalized * distance;
    }
}
