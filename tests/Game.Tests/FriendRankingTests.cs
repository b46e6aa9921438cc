/*
 * Runs the friend-ranking example against a local RankServer. From its printed rows it checks the
 * order, rank sprites, names, levels and fighting digits, the rows reused after a drag, and the
 * details a row button opens.
 */
using System.IO;
using System.Linq;
using Xunit;

public class FriendRankingTests
{
    [Fact]
    public void RowsBindDragToLaterEntriesAndTheButtonAsksForDetails()
    {
        RankServer server = new RankServer(0, Path.Combine(GameSession.Dir, "players.txt"), 10152);
        StringWriter output = new StringWriter();
        try
        {
            Example.FriendRanking(server.Port, output);
        }
        finally
        {
            // Stopped in finally so the listener closes even when the example throws.
            server.Listener.Stop();
        }

        string[] lines = output.ToString().Split('\n');
        int after = System.Array.FindIndex(lines, l => l.StartsWith("After a drag up:"));
        var ranked = GameSession.Ranked();
        // The output's first line is a heading, so the first five rows follow it; the dragged rows
        // are the five after the drag label.
        string[] first = lines.Skip(1).Take(5).ToArray(), dragged = lines.Skip(after + 1).Take(5).ToArray();
        Assert.Equal(ranked.Take(5).Select(p => p[1]), first.Select(l => l.Split("playername=")[1].Split(' ')[0]));
        Assert.Contains("ranknum=ranking_1st", first[0]);
        Assert.Contains("ranknum4=ranking_4 playername=" + ranked[3][1] + " playerlevelinfo=" + ranked[3][2], first[3]);
        // Only the first digit of the top player's fighting value is checked, in the slot named
        // compowernumber11.
        Assert.Contains("compowernumber11=fighting_" + ranked[0][3][0] + " ", first[0]);
        Assert.Contains(dragged, l => l.Contains("ranknum4=ranking_6 playername=" + ranked[5][1] + " "));
        string top = lines.SkipWhile(l => !l.StartsWith("The top row")).Skip(1).First();
        string details = lines.SkipWhile(l => !l.StartsWith("The top row")).Skip(2).First();
        string name = top.Split("name=")[1].Trim();
        string[] player = ranked.First(p => p[1] == name);
        Assert.Contains("name=Friend Ranking", details);
        Assert.Contains("hpnum=" + player[4] + " ", details);
        Assert.Contains("fightvalue=" + player[3], details);
    }
}
