using UnityEngine;

/// <summary>A character in the world: its object and the radius it keeps from walls.</summary>
public class CBaseNpc
{
    public Transform m_transform;
    public float CharacterRadius;

    public void SetPosition(Vector3 position, bool grounded)
    {
        m_transform.position = position;
    }
}
