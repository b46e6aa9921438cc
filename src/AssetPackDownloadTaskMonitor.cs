/*
 * Wraps an asset pack download task in a getter-only view, with one monitor per task cached in a
 * static dictionary so repeated lookups return the same object. Cached monitors stay until
 * DropMonitor removes them.
 */
using System.Collections.Generic;

[XLua.LuaCallCSharp(XLua.GenFlag.No)]
[XLua.Hotfix(XLua.HotfixFlag.Stateless)]
public class AssetPackDownloadTaskMonitor
{
	private AssetPackDownloadTask _task;
    private AssetPackDownloadTaskMonitor(AssetPackDownloadTask task)
    {
        _task = task;
    }

    /// <summary>
    /// Shared by all callers; each cached monitor keeps its task reachable until DropMonitor is
    /// called for it.
    /// </summary>
    private static Dictionary<AssetPackDownloadTask, AssetPackDownloadTaskMonitor> s_monitorDict = new Dictionary<AssetPackDownloadTask, AssetPackDownloadTaskMonitor>();
	
	public static void DropMonitor(AssetPackDownloadTask task)
    {
        if (task != null)
        {
            if (s_monitorDict.ContainsKey(task))
            {
                s_monitorDict.Remove(task);
            }
        }
    }

    public static AssetPackDownloadTaskMonitor GetMonitor(AssetPackDownloadTask task)
    {
        if (task != null)
        {
            // INVALID tasks get null even if a monitor was cached for them earlier, and no new
            // entry is added.
            if (task.state == EAssetPackDownloadTaskState.INVALID)
            {
                return null;
            }
            else if (s_monitorDict.ContainsKey(task))
            {
                return s_monitorDict[task];
            }
            else
            {
                AssetPackDownloadTaskMonitor monitor = new AssetPackDownloadTaskMonitor(task);
                s_monitorDict.Add(task, monitor);
                return monitor;
            }
        }

        return null;
    }


    public string AssetPackName { get { return _task != null ? _task.packName : string.Empty; } }
    public EAssetPackDownloadTaskState State { get { return _task != null ? _task.state : EAssetPackDownloadTaskState.INVALID; } }

    /// <summary>
    /// -1 marks a missing task, unlike the zero defaults of the other sizes and counts.
    /// </summary>
    public long TotalSize { get { return _task != null ? _task.totalSize : -1; } }
    /// <summary>
    /// Adds in-progress temporary bytes to the committed ones, so 300 committed plus 50 temporary
    /// reports 350.
    /// </summary>
    public long DownloadedSize { get { return _task != null ? _task.downloadedSize + _task.tempDownloadedSize : 0; } }

    public int TotalCount { get { return _task != null ? _task.totalCount : 0; } }
    public int DownloadedCount { get { return _task != null ? _task.downloadedCount : 0; } }
}
