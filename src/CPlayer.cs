using UnityEngine;

/// <summary>The self player: filled by GameMain from the login avatar in the settings.</summary>
public class CPlayer
{
    public stHomeAvatarInfo homeAvatarInfo;
    public uint playerGS;
    public Vector3 avatarPosition;
    public float avaterBodyHeight;

    public stHomeAvatarInfo GetHomeAvatarInfo()
    {
        return homeAvatarInfo;
    }

    public uint GetPlayerGS()
    {
        return playerGS;
    }
}
