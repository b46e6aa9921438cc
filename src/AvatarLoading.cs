using UnityEngine;

/// <summary>
/// A player's model set up for the UI: a root object holding the model (its job, clothes and
/// weapon as blank placeholders, there being no art here) and a camera that renders it into a
/// texture for a CUITexture.
/// </summary>
public class AvatarLoading
{
    private readonly bool m_bRenderToTexture;
    private GameObject m_root;
    private GameObject m_model;
    private Transform m_camera;
    private RenderTexture m_texture;
    private CUITexture m_uiTexture;

    public AvatarLoading(bool renderToTexture)
    {
        m_bRenderToTexture = renderToTexture;
    }

    public void Init()
    {
        m_root = new GameObject("AvatarLoading");
        m_camera = new GameObject("AvatarCamera").transform;
        m_camera.parent = m_root.transform;
        m_camera.gameObject.AddComponent<Camera>();
        if (m_bRenderToTexture)
        {
            m_texture = new RenderTexture(512, 512);
        }
    }

    public void CreateAvatar(string stage, uint job, uint clothes, uint weapon)
    {
        m_model = new GameObject("avatar_" + job);
        m_model.transform.parent = m_root.transform;
        new GameObject("clothes_" + clothes).transform.parent = m_model.transform;
        new GameObject("weapon_" + weapon).transform.parent = m_model.transform;
        if (m_texture != null)
        {
            m_texture.name = m_model.name + "_" + clothes + "_" + weapon;
        }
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
