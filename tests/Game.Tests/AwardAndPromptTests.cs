/*
 * Runs Example parts that print awards flying up and timed prompt banners, then checks the printed
 * positions, fades and order.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class AwardAndPromptTests
{
    private static string Run(System.Action<TextWriter> part)
    {
        StringWriter output = new StringWriter();
        part(output);
        // Drops carriage returns so the expected texts, written with \n only, match on any
        // platform.
        return output.ToString().Replace("\r", "");
    }

    [Fact]
    public void AwardsFlyAndTaskAwardsFollowHalfASecondApart()
    {
        // Strips the numbered award-object names so the checks hold whichever number each award
        // object got.
        string text = System.Text.RegularExpressions.Regex.Replace(Run(Example.Awards), @"component_publicaward\d+: ", "");

        Assert.Contains("equipment award:\n  icon_gold 32x32 \"x5\" y=0 alpha=1.00\n  icon_sword 32x32 \"Iron Swordx1\" y=0 alpha=1.00\n", text);
        Assert.Contains("Half a second later:\n  icon_gold 32x32 \"x5\" y=30 alpha=0.50\n", text);
        Assert.Contains("Flown:\nTask", text);
        // Each award rises 30 and fades to alpha 0.50 in half a second, and each task award starts
        // 0.5 s after the one before: at 1.1 s the gold is 36 up while the diamond is 6 up.
        Assert.Contains("0.6 s:\n  icon_gold 32x32 \"x100\" y=6 alpha=0.91\nTask", text);
        Assert.Contains("1.1 s:\n  icon_gold 32x32 \"x100\" y=36 alpha=0.41\n  icon_diamond 32x32 \"x3\" y=6 alpha=0.91\nTask", text);
        Assert.Contains("1.6 s:\n  icon_diamond 32x32 \"x3\" y=35 alpha=0.42\n  icon_potion 32x32 \"x2\" y=6", text);
    }

    [Fact]
    public void UnknownAwardIdShowsOnlyTheCount()
    {
        SingletonObject<SystemAwardMediator>.GetInst().CreateGetGold(Vector3.zero, 9999, 4);

        Transform layer = GameObject.Find("SystemAwardMediator/publicaward").transform;
        // The newest award is the layer's last child. An id with no entry gets no name, so its
        // label is the count alone, where a sword shows "Iron Swordx1".
        Assert.Equal("x4", layer.GetChild(layer.childCount - 1).Find("awardnumber").GetComponent<UILabel>().text);
        Example.Frames(1.1f);
    }

    [Fact]
    public void TimedPromptClosesItselfThenTheQueuedOneShows()
    {
        string text = Run(Example.Prompts);

        Assert.Equal("Shown: \"Saved.\" scale y=0.00\n0.5 s: \"Saved.\" scale y=1.00\n1.2 s, closing: \"Saved.\" scale y=0.59\n"
            + "1.7 s: \"Mail arrived.\" scale y=0.41\n3.3 s: no banner\nAn empty tip: no banner\n", text);
    }
}
