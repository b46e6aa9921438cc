/// <summary>The self player as the home screen shows it.</summary>
public struct stHomeAvatarInfo
{
    public string szPlayerName;
    public uint uiPlayerLevel;
    public uint uiPlayerJob;
}
