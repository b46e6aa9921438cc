/*
 * Holds the shared row reader for the ranking tests. It checks the opening server ranking and the
 * self panel, including a self rank of three digits.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests of the whole assembly run one at a time, as set by the attribute above, because objects
/// made in-process stay in the static Engine.Roots.
/// </summary>
public class RankingScreenTests
{
    public const string Grid = "RankMediator/containgroup/systemmail/systemmaillist/systemmailgrid";

    /// <summary>Rank, name and level of each row shown under a grid, top row first.</summary>
    public static List<string> Rows(string[] output, string grid, string item = "severrankcomponent")
    {
        // Takes each line for a numbered row object under the grid and keeps its path. It sorts by
        // y, highest first, so the top row comes first.
        return output.Where(l => System.Text.RegularExpressions.Regex.IsMatch(l, "^" + grid + "/" + item + @"\d+ \("))
            .Select(l => l.Substring(0, l.IndexOf(" (")))
            .OrderByDescending(row => GameSession.Y(output, row))
            .Select(row => GameSession.Rank(output, row) + " " + GameSession.Shown(output, row + "/playername") + " " + GameSession.Shown(output, row + "/playerlevelinfo"))
            .ToList();
    }

    [Fact]
    public void GameStartsOnTheServerRankingWithTheSelfPanel()
    {
        string[] output = GameSession.Run("wait 1", "show RankMediator");

        List<string[]> ranked = GameSession.Ranked();
        // The screen opens on ranks 1 to 8.
        Assert.Equal(Enumerable.Range(0, 8).Select(i => (i + 1) + " " + ranked[i][1] + " LV." + ranked[i][2]), Rows(output, Grid));
        string self = "RankMediator/myinfopanel/selfinfo";
        Assert.Equal(-640, GameSession.Y(output, self));
        Assert.Equal(15, GameSession.Rank(output, self, "top"));
        Assert.Equal("Hero", GameSession.Shown(output, self + "/name"));
        Assert.Equal("LV.42", GameSession.Shown(output, self + "/mylevelinfo"));
        Assert.Equal("professionicon_shengwushi1", GameSession.Shown(output, self + "/topcareer"));
        // Keeps the non-empty digit slots out of the six and strips the sprite prefix.
        Assert.Equal(new[] { "5", "8", "2", "0", "0" }, Enumerable.Range(1, 6).Select(i => GameSession.Shown(output, self + "/topgs/topgs" + i)).Where(s => s != "").Select(s => s.Replace("number_power_", "")));
    }

    [Fact]
    public void ThreeDigitSelfRankShowsAfterTheFriendTabAndInTheDetailsAfterARowOfOneDigit()
    {
        string players = System.IO.Path.GetTempFileName();
        // Adds 90 players to the shipped list: P1 to P90, with ids 20001 to 20090 and fighting
        // values 60310 to 61200.
        System.IO.File.WriteAllLines(players, System.IO.File.ReadAllLines(System.IO.Path.Combine(GameSession.Dir, "players.txt"))
            .Concat(Enumerable.Range(1, 90).Select(i => (20000 + i) + " P" + i + " 50 " + (60300 + i * 10) + " 16320 2910 1455 315 230 115 1.5 1.10 42015 20000 30001 0")));
        string self = "RankMediator/myinfopanel/selfinfo";
        string[] output = GameSession.RunWith(players, "wait 1", "click RankMediator/friendmail", "wait 1", "click RankMediator/systemmail", "wait 1", "show " + self,
            "click " + Grid + "/severrankcomponent5/friendmail", "wait 0.2", "click RankInfoMediator/fullscreen", "click " + self + "/myinfo", "wait 0.2", "show RankInfoMediator");
        System.IO.File.Delete(players);

        // The self, 15th before, is now 105th, so all 90 added players rank above it.
        Assert.Equal(105, GameSession.Rank(output, self, "top"));
        Assert.Equal(105, GameSession.Rank(output, "RankInfoMediator", "top", "ranknumfloor"));
    }
}
