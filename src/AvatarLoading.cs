using UnityEngine;

/// <summary>A player's model for a UI texture: not written yet.</summary>
public class AvatarLoading
{
    public AvatarLoading(bool renderToTexture) { throw new System.NotImplementedException(); }
    public void Init() { throw new System.NotImplementedException(); }
    public void CreateAvatar(string stage, uint job, uint clothes, uint weapon) { throw new System.NotImplementedException(); }
    public void SetPosition(Vector3 position) { throw new System.NotImplementedException(); }
    public Vector3 MovePos { set { throw new System.NotImplementedException(); } }
    public Transform CameraTrans { get { throw new System.NotImplementedException(); } }
    public CUITexture SetUITexture { set { throw new System.NotImplementedException(); } }
    public void Release(eObjectDestroyType type) { throw new System.NotImplementedException(); }
}
