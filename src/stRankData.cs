/// <summary>One row of a ranking as the client keeps it.</summary>
public struct stRankData
{
    public string szName;
    public uint uiFightPower;
    public uint uiJobId;
    public uint uiLevel;
    public uint uiPlayerId;
}
