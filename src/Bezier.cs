using UnityEngine;

/// <summary>A cubic Bezier curve from p0 to p3, bent by p1 and p2.</summary>
public class Bezier
{
    private Vector3 m_p0, m_p1, m_p2, m_p3;

    public void Init(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
    {
        m_p0 = p0;
        m_p1 = p1;
        m_p2 = p2;
        m_p3 = p3;
    }

    public Vector3 GetPointAtTime(float t)
    {
        float u = 1 - t;
        return u * u * u * m_p0 + 3 * u * u * t * m_p1 + 3 * u * t * t * m_p2 + t * t * t * m_p3;
    }
}
