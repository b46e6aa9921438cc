public enum EAssetPackDownloadTaskState
{
    INVALID,
    DOWNLOADING,
    FINISHED,
}

/// <summary>The download of one asset pack: its bytes and files, done and in all.</summary>
public class AssetPackDownloadTask
{
    public string packName;
    public EAssetPackDownloadTaskState state;
    public long totalSize;
    public long downloadedSize;
    /// <summary>Bytes of the file being fetched, not yet counted in downloadedSize.</summary>
    public long tempDownloadedSize;
    public int totalCount;
    public int downloadedCount;
}
