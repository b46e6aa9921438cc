using DataTable;

/// <summary>A relic of the relic table: key, name, the exp that fills it.</summary>
public class CReliceLoader : CTableRow
{
    public uint GetKey() { return uint.Parse(Fields[0]); }

    public string GetReliceName() { return Fields[1]; }

    public static uint GetAllExp(uint key)
    {
        return uint.Parse(SingletonObject<CStaticDownload<CReliceLoader>>.GetInst().GetStaticInfo(key).Fields[2]);
    }
}
