/// <summary>A player's base information screen; the name is set before it opens.</summary>
public class PlayerBaseInforMediator : BaseMediator
{
    public string Name { get; set; }
}
