using System;
using System.Linq;
using System.Threading;
using GameServer;
using UnityEngine;
using Xunit;

// Issue 14: the online jobs against the game-server stand-in, which the tests start and point the
// game's setting (GAME_SERVER_URL) at: the award-rank matches, entering one, uploading a result,
// the match leaderboard and its replays, prizes, the rankings, the profile sync and the SMS check.
[Collection("Game")]
public class OnlineTests
{
    static readonly OnlineServer Server = OnlineServer.StartNew();

    static OnlineTests()
    {
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.Url);
    }

    // Frames until done, while the stand-in answers (in real time, on its own thread).
    static void Until(Func<bool> done)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(20);
        while (!done())
        {
            Assert.True(DateTime.UtcNow < end, "timed out: " + string.Join("\n", Debug.Logs.Skip(Math.Max(0, Debug.Logs.Count - 15))));
            PlayerLoop.Frame();
            Thread.Sleep(1);
        }
    }

    static int Count(string action)
    {
        lock (Server.Received) return Server.Received.Count(r => r.Key == action);
    }

    // MainScene opened on the award-rank screen (screen 3), as a new player, until its cards show.
    static AwardRankView OpenAwardRank()
    {
        Play.Fresh();
        AwardRankManager.IsLoaded = false;
        SceneConstant.sceneIndex = 3;
        Play.ToMainScene();
        AwardRankView view = UnityEngine.Object.FindObjectOfType<AwardRankView>();
        Until(() => view.GetComponentsInChildren<ItemAwardRankWidget>().Length > 0);
        return view;
    }

    static ItemAwardRankWidget[] Cards(AwardRankView view)
    {
        return view.GetComponentsInChildren<ItemAwardRankWidget>(true);
    }

    [Fact]
    public void MatchList_ShowsTheServersMatches_NewUserThenKnownUser()
    {
        int newUser = Count("matchNewUser"), known = Count("match");
        AwardRankView view = OpenAwardRank();

        Assert.Equal(newUser + 1, Count("matchNewUser"));
        Assert.NotNull(OnlineSettings.GetIntProperty(OnlineSettings.KEY_USERID));
        ItemAwardRankWidget[] cards = Cards(view);
        Assert.Equal(new[] { "Award Cup", "Free Cup", "Coin Cup", "Next Cup" }, cards.Select(c => c.labelTitle.text));
        Assert.Equal(1, AwardRankManager.Instance.CurrentItem);
        Assert.Equal(TrackInfoData.datas[1].TrackName, cards[1].AwardRankInfo.GetRoadName());
        Assert.Contains(TrackInfoData.datas[1].TrackName, cards[1].labelRoadName.text);
        Assert.Equal(i18n.GetString(235), cards[1].labelCost.text);
        Assert.Equal(string.Format(i18n.GetString(234), cards[2].AwardRankInfo.costValue), cards[2].labelCost.text);
        Assert.Equal(i18n.GetString(323), cards[1].labelBtnText.text);
        Assert.Equal("Blaze", cards[1].rankItems[0].GetComponentsInChildren<UILabel>()[2].text);

        AwardRankManager.IsLoaded = false;
        SceneConstant.sceneIndex = 3;
        Play.ToMainScene();
        Until(() => Count("match") == known + 1 && UnityEngine.Object.FindObjectOfType<ItemAwardRankWidget>() != null);
        Assert.Empty(Debug.Logs.Where(l => l.Contains("Exception")));
    }
}
