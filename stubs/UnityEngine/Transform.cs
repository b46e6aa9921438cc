// Stand-in for the Unity engine's Transform: parent, children in order, local and world position.
// Rotation is kept but does not turn positions here; no script of this game rotates a parent.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps the parent, the ordered children and the local values. World position and lossyScale
    /// use only the parents' positions and scales, unlike Unity, which also turns them by the
    /// parents' rotations.
    /// </summary>
    public class Transform : Component
    {
        private Transform m_parent;
        private readonly List<Transform> m_children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return m_parent; }
            set
            {
                if (m_parent != null)
                {
                    m_parent.m_children.Remove(this);
                }
                else
                {
                    Engine.Roots.Remove(gameObject);
                }
                m_parent = value;
                if (value != null)
                {
                    value.m_children.Add(this);
                }
                else
                {
                    Engine.Roots.Add(gameObject);
                }
            }
        }

        public int childCount { get { return m_children.Count; } }
        public Transform GetChild(int index) { return m_children[index]; }

        public Transform Find(string childName)
        {
            return m_children.Find(c => c.gameObject.name == childName);
        }

        public Vector3 lossyScale { get { return m_parent == null ? localScale : Vector3.Scale(m_parent.lossyScale, localScale); } }

        public Vector3 position
        {
            get { return m_parent == null ? localPosition : m_parent.position + Vector3.Scale(m_parent.lossyScale, localPosition); }
            set
            {
                if (m_parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 s = m_parent.lossyScale, d = value - m_parent.position;
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }
    }
}
