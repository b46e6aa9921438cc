/// <summary>The avatar the player logged in with; null before a login.</summary>
public class LoginScene
{
    public class CLoginAvatar
    {
        public uint uiPlayerId;
    }

    public CLoginAvatar currentLoginAvatar;

    public CLoginAvatar GetCurrentLoginAvatar()
    {
        return currentLoginAvatar;
    }
}
