using UnityEngine;

/// <summary>The relic shown in the upgrade view: lit when open, turning while idle.</summary>
public class RelicsLoading : PYXLoading
{
    private readonly CReliceLoader m_loader;
    private float m_fAngle;

    public RelicsLoading(CReliceLoader loader) : base(true)
    {
        m_loader = loader;
        InitPYX(loader);
    }

    /// <summary>Shows the model only when the relic is open, and says whether it is.</summary>
    public bool IsActivate()
    {
        bool open = SingletonObject<PYXItemManager>.GetInst().IsOpenRelics(m_loader.GetKey());
        Model.gameObject.SetActive(open);
        return open;
    }

    /// <summary>Turns the model 90 degrees a second about its upright axis.</summary>
    public void Rotation()
    {
        m_fAngle = (m_fAngle + 90f * Time.deltaTime) % 360f;
        Model.localRotation = Quaternion.Euler(new Vector3(0, m_fAngle, 0));
    }
}
