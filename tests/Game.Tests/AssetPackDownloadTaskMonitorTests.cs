/*
 * Checks that GetMonitor keeps one monitor per task until DropMonitor, after which it makes a new
 * one, and that it gives null for a null or INVALID task.
 */
using Xunit;

public class AssetPackDownloadTaskMonitorTests
{
    [Fact]
    public void OneMonitorPerTaskUntilDropped()
    {
        AssetPackDownloadTask task = new AssetPackDownloadTask { packName = "ui", state = EAssetPackDownloadTaskState.DOWNLOADING, totalSize = 1000, downloadedSize = 300, tempDownloadedSize = 50 };
        AssetPackDownloadTaskMonitor monitor = AssetPackDownloadTaskMonitor.GetMonitor(task);

        Assert.Same(monitor, AssetPackDownloadTaskMonitor.GetMonitor(task));
        // The monitor counts the 300 downloaded plus the 50 in the temporary size, giving 350.
        Assert.Equal(350, monitor.DownloadedSize);
        AssetPackDownloadTaskMonitor.DropMonitor(task);
        Assert.NotSame(monitor, AssetPackDownloadTaskMonitor.GetMonitor(task));
    }

    [Fact]
    public void NoMonitorForNullOrInvalidTask()
    {
        Assert.Null(AssetPackDownloadTaskMonitor.GetMonitor(null));
        Assert.Null(AssetPackDownloadTaskMonitor.GetMonitor(new AssetPackDownloadTask { state = EAssetPackDownloadTaskState.INVALID }));
    }
}
