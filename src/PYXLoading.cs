/// <summary>A relic's model for a UI texture.</summary>
public class PYXLoading : AvatarLoading
{
    public PYXLoading(bool castShadow) : base(castShadow)
    {
    }

    protected UnityEngine.Transform Model { get; private set; }

    public void InitPYX(CReliceLoader loader)
    {
        Init();
        Model = CreateModel("relic_" + loader.GetKey());
    }
}
