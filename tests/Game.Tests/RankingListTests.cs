/*
 * Drives the ranking screen with scripted drags and tab clicks. It then reads the printed rows to
 * check which ranks are on screen after scrolling down and back, and what each tab shows.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class RankingListTests
{
    /// <summary>
    /// Every drag starts on the third row's button.
    /// </summary>
    private const string Button = RankingScreenTests.Grid + "/severrankcomponent3/friendmail";

    private static IEnumerable<string> Drags(int count, int dy)
    {
        // Each drag moves dy on y only and then waits half a second, giving two commands per drag.
        return Enumerable.Range(0, count).SelectMany(i => new[] { "drag " + Button + " 0 " + dy, "wait 0.5" });
    }

    private static int[] Ranks(List<string> rows)
    {
        return rows.Select(r => int.Parse(r.Split(' ')[0])).ToArray();
    }

    [Fact]
    public void DragsScrollIntoTheNextPageAndBackToRankOne()
    {
        List<string> commands = new List<string> { "wait 1" };
        commands.AddRange(Drags(1, 200));
        commands.Add("show RankMediator");
        commands.AddRange(Drags(8, 500));
        commands.Add("show RankMediator");
        commands.AddRange(Drags(10, -500));
        commands.Add("wait 1");
        commands.Add("show RankMediator");
        string[] output = GameSession.Run(commands.ToArray());

        int[] shows = output.Select((l, i) => l == "RankMediator (0, 0)" ? i : -1).Where(i => i >= 0).ToArray();
        // Cuts the output into one screen per show of RankMediator, each running from its header
        // line to the next header or to the end.
        string[][] screens = shows.Select((s, k) => output.Skip(s).Take((k + 1 < shows.Length ? shows[k + 1] : output.Length) - s).ToArray()).ToArray();
        List<string[]> ranked = GameSession.Ranked();

        // One drag of 200 brings rank 9 into view.
        Assert.Contains(9, Ranks(RankingScreenTests.Rows(screens[0], RankingScreenTests.Grid)));
        List<string> deep = RankingScreenTests.Rows(screens[1], RankingScreenTests.Grid);
        // Eight drags of 500 leave exactly ranks 33 to 40 on screen, each row reading rank, name
        // and LV. level.
        Assert.Equal(Enumerable.Range(33, 8).Select(r => r + " " + ranked[r - 1][1] + " LV." + ranked[r - 1][2]), deep);
        // The self panel sits at y 0 here, against -640 on the opening screen.
        Assert.Equal(0, GameSession.Y(screens[1], "RankMediator/myinfopanel/selfinfo"));
        Assert.Equal(Enumerable.Range(1, 8), Ranks(RankingScreenTests.Rows(screens[2], RankingScreenTests.Grid)));
        Assert.Equal(0, GameSession.Y(screens[2], RankingScreenTests.Grid + "/severrankcomponent1"));
    }

    [Fact]
    public void TabsSwitchBetweenFriendAndServerRankings()
    {
        string[] output = GameSession.Run("wait 1", "click RankMediator/friendmail", "wait 1", "show RankMediator", "click RankMediator/systemmail", "wait 1", "show RankMediator/containgroup");

        // LastIndexOf takes the header of the final show, because the earlier show of all
        // RankMediator may also list the containgroup line.
        int second = System.Array.LastIndexOf(output, "RankMediator/containgroup (0, 0)");
        string[] friendScreen = output.Take(second).ToArray(), serverScreen = output.Skip(second).ToArray();
        List<string[]> friends = GameSession.Ranked(true);
        Assert.Equal(friends.Select(f => f[1]), RankingScreenTests.Rows(friendScreen, "RankMediator/containgroup/friendmail/friendmaillist/friendmailgrid").Select(r => r.Split(' ')[1]));
        Assert.Equal("tab_choose", GameSession.Shown(friendScreen, "RankMediator/choosemail"));
        // The friend tab's highlight shows tab_choose while the server tab's highlight is blank.
        Assert.Equal("", GameSession.Shown(friendScreen, "RankMediator/schoosemail"));
        Assert.Empty(RankingScreenTests.Rows(friendScreen, RankingScreenTests.Grid));
        Assert.Equal(GameSession.Ranked().Take(8).Select(f => f[1]), RankingScreenTests.Rows(serverScreen, RankingScreenTests.Grid).Select(r => r.Split(' ')[1]));
    }
}
