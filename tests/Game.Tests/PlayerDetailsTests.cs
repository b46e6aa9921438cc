/*
 * Opens the player details from a ranking row or from the self panel through scripted GameSession
 * commands. It then checks the shown title, name, rank, stats and avatar against that player's
 * entry.
 */
using System.Linq;
using Xunit;

public class PlayerDetailsTests
{
    private static void AssertDetails(string[] output, string[] player, int rank)
    {
        Assert.Equal("Server Ranking", GameSession.Shown(output, "RankInfoMediator/name"));
        Assert.Equal(player[1], GameSession.Shown(output, "RankInfoMediator/namedesc"));
        Assert.Equal(rank, GameSession.Rank(output, "RankInfoMediator", "top", "ranknumfloor"));
        string[] stats = { "hpnum", "acttctnum", "dennum", "mingzhongnum", "shanbinum", "baojinum" };
        // Columns 4 to 9 of a player's entry are the six stats, in the order of these label names.
        Assert.Equal(player.Skip(4).Take(6), stats.Select(s => GameSession.Shown(output, "RankInfoMediator/" + s)));
        Assert.Equal((int)float.Parse(player[10]) * 100 + "%", GameSession.Shown(output, "RankInfoMediator/baoshangnum"));
        Assert.Equal(player[3], GameSession.Shown(output, "RankInfoMediator/fightvalue"));
        // The avatar number is the last digit of the player id plus 11000000, so id 20007 gives
        // avatar_11000007.
        Assert.StartsWith("avatar_" + (uint.Parse(player[0]) % 10 + 11000000), GameSession.Shown(output, "RankInfoMediator/partner"));
    }

    [Fact]
    public void RowButtonShowsThatPlayerAndCloseGivesTheRankingItsCloseBack()
    {
        string row = RankingScreenTests.Grid + "/severrankcomponent3";
        string[] output = GameSession.Run("wait 1", "click " + row + "/friendmail", "wait 0.2", "show RankInfoMediator",
            "click RankMediator/Close", "show RankMediator/Close", "click RankInfoMediator/fullscreen", "show RankInfoMediator",
            "show AvatarLoading", "click RankMediator/Close", "show RankMediator/Close");

        AssertDetails(output, GameSession.Ranked()[2], 3);
        // Of the two shows of the close button, exactly one prints it. The details header appears
        // once though the details are shown twice, so the fullscreen click closed them.
        Assert.Single(output, l => l.StartsWith("RankMediator/Close ("));
        Assert.Single(output, l => l.StartsWith("RankInfoMediator (0, 0)"));
        Assert.Contains("no object AvatarLoading", output);
    }

    [Fact]
    public void SelfPanelButtonShowsTheSelfPlayer()
    {
        string[] output = GameSession.Run("wait 1", "click RankMediator/myinfopanel/selfinfo/myinfo", "wait 0.2", "show RankInfoMediator");

        // The self is the 15th entry of the ranking.
        AssertDetails(output, GameSession.Ranked()[14], 15);
    }
}
