using UnityEngine;

/// <summary>
/// A model set up for the UI: a root object holding the model (its job, clothes and
/// weapon as blank placeholders, there being no art here) and a camera that renders it into a
/// texture for a CUITexture.
/// </summary>
public class AvatarLoading
{
    /// <summary>Whether the model casts a shadow: drawing it is the renderer's.</summary>
    private readonly bool m_bCastShadow;
    private GameObject m_root;
    private GameObject m_model;
    private Transform m_camera;
    private RenderTexture m_texture;
    private CUITexture m_uiTexture;

    public AvatarLoading(bool castShadow)
    {
        m_bCastShadow = castShadow;
    }

    public void Init()
    {
        m_root = new GameObject(GetType().Name);
        m_camera = new GameObject("AvatarCamera").transform;
        m_camera.parent = m_root.transform;
        m_camera.gameObject.AddComponent<Camera>();
        m_texture = new RenderTexture(512, 512);
    }

    public void CreateAvatar(string stage, uint job, uint clothes, uint weapon)
    {
        CreateModel("avatar_" + job, "clothes_" + clothes, "weapon_" + weapon);
        m_texture.name = m_model.name + "_" + clothes + "_" + weapon;
    }

    /// <summary>The model object and its parts, named for what they would show.</summary>
    protected Transform CreateModel(string name, params string[] parts)
    {
        m_model = new GameObject(name);
        m_model.transform.parent = m_root.transform;
        foreach (string part in parts)
        {
            new GameObject(part).transform.parent = m_model.transform;
        }
        m_texture.name = name;
        return m_model.transform;
    }

    public void SetPosition(Vector3 position)
    {
        m_root.transform.position = position;
    }

    public Vector3 MovePos
    {
        set { m_model.transform.localPosition = value; }
    }

    public Transform CameraTrans
    {
        get { return m_camera; }
    }

    public CUITexture SetUITexture
    {
        set
        {
            m_uiTexture = value;
            m_uiTexture.MyTexture.mainTexture = m_texture;
        }
    }

    public void Release(eObjectDestroyType type)
    {
        Object.Destroy(m_root);
        if (m_uiTexture != null)
        {
            m_uiTexture.ResetTexture();
        }
    }
}
