/// <summary>The states of the relic upgrade view.</summary>
public enum RelicesUpLevelState
{
    Original,
    UpLevel,
}
