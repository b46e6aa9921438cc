// Stand-in for the Unity engine's scene objects: a GameObject holds its components, a Transform
// places it in the hierarchy. The engine itself is not rebuilt: rendering and physics are not here.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates the engine's scene objects for the tests. Unlike Unity, Destroy here acts at once
    /// rather than after the frame, and on a GameObject it only detaches and deactivates it. The
    /// bool test checks for null alone, so a destroyed object still tests true.
    /// </summary>
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
            {
                go.transform.parent = null;
                Engine.Roots.Remove(go);
                go.m_bActive = false;
            }
            else if (obj is Component c)
            {
                c.gameObject.m_components.Remove(c);
            }
        }

        public static implicit operator bool(Object obj) { return obj != null; }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_bActive = true;
        public int layer;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Transform t = new Transform();
            t.gameObject = this;
            m_components.Add(t);
            Engine.Roots.Add(this);
        }

        public Transform transform { get { return (Transform)m_components[0]; } }
        public bool activeSelf { get { return m_bActive; } }
        public bool activeInHierarchy { get { return m_bActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// Only sets the flag, unlike Unity, which also sends OnEnable or OnDisable to the
        /// components.
        /// </summary>
        public void SetActive(bool value) { m_bActive = value; }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in m_components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>() where T : class
        {
            T found = GetComponent<T>();
            for (int i = 0; found == null && i < transform.childCount; i++)
            {
                found = transform.GetChild(i).gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds the component and runs its Awake at once, as the engine does.</summary>
        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            m_components.Add(c);
            Engine.Invoke(c, "Awake", null);
            return c;
        }

        /// <summary>Calls the method of that name on every component that has one.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in m_components.ToArray())
            {
                Engine.Invoke(c, methodName, value);
            }
        }

        /// <summary>A path walks down from a root object, one name a step.</summary>
        public static GameObject Find(string path)
        {
            // Finds inactive objects too, unlike Unity's GameObject.Find, which returns only
            // active ones.
            string[] names = path.Trim('/').Split('/');
            foreach (GameObject root in Engine.Roots)
            {
                Transform t = root.name == names[0] ? root.transform : null;
                for (int i = 1; t != null && i < names.Length; i++)
                {
                    t = t.Find(names[i]);
                }
                if (t != null)
                {
                    return t.gameObject;
                }
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool m_bStarted;
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height) { this.width = width; this.height = height; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    /// <summary>What the character controller hit; the engine sends it as OnControllerColliderHit.</summary>
    public class ControllerColliderHit
    {
        public GameObject gameObject;
        public Vector3 point;
    }
}
