using DataTable;

/// <summary>The game's texts by id, a static table: id, text.</summary>
public class CGUITextLoader : CTableRow
{
    public static string GetText(uint id)
    {
        CGUITextLoader row = SingletonObject<CStaticDownload<CGUITextLoader>>.GetInst().GetStaticInfo(id);
        if (row == null)
        {
            MyLog.LogError("no text " + id);
        }
        return row == null ? string.Empty : row.Fields[1];
    }
}
