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

    [Fact]
    public void EnterPaidMatch_TakesCoins_StartsWithTheServersAIs()
    {
        AwardRankView view = OpenAwardRank();
        Play.Click(view.imgNext);
        Assert.Equal(2, AwardRankManager.Instance.CurrentItem);
        ItemAwardRankWidget coinCup = Cards(view)[2];
        int cost = coinCup.AwardRankInfo.costValue.Value;
        Assert.False(coinCup.AwardRankInfo.isMatchFree());
        int coins = GameSettings.CountCoin;

        Play.Click(coinCup.btnStart);
        Until(() => CarController.entry == 4);

        Assert.Equal(coins - cost, GameSettings.CountCoin);
        Assert.Same(coinCup.AwardRankInfo, AwardRankManager.CurrentEntity);
        Assert.Equal(new[] { "Blaze", "Comet", "AI 3", "AI 4", "AI 5" }, AwardRankManager.CurrentAIInfo.aiList.Select(a => a.aiName));
        Assert.Equal(1, SceneConstant.sceneIndex);
    }

    [Fact]
    public void UploadedResult_RankedOnTheLeaderboard_ItsRecordDownloadedAndPlayed()
    {
        AwardRankView view = OpenAwardRank();
        AwardRankManager.CurrentEntity = AwardRankManager.Instance.GetCurrentEntity();
        byte[] record = Enumerable.Range(0, 3000).Select(i => (byte)(i % 7)).ToArray();
        System.IO.File.WriteAllBytes(Playback.Filepath, record);
        // the result screen's upload: the time, then the record to the path the server gives
        ResponseAwardRankRecode answer = null;
        OnlineController.Instance.UploadMatchRecode((q, r, e) => answer = (ResponseAwardRankRecode)r, 3, 1, 88.5f);
        Until(() => answer != null);
        Assert.Equal(0, answer.status);
        Assert.Equal(1, answer.awardList.Last().matchNo);
        int uploaded = -1;
        OnlineController.Instance.UploadRecodeFile((q, r, e) => uploaded = e, answer.recordPath);
        Until(() => uploaded >= 0);
        Assert.Equal(0, uploaded);

        Play.Click(view.titleBar.btnSingleLine);
        TabMatch tab = UnityEngine.Object.FindObjectOfType<TabMatch>();
        Until(() => tab.provider.GetResponse() != null);
        TableRow first = tab.tableWidget.GetRow(0);
        Assert.Equal(GameSettings.HeroName, first.mCells[1].label.text.Replace("[FFFF00]", "").Replace("[-]", ""));
        Assert.Contains(Utils.ConvertTime2String(88.5f), first.mCells[3].label.text);
        Assert.Equal("Blaze", tab.tableWidget.GetRow(1).mCells[1].label.text);
        Assert.True(tab.btnStart.activeSelf);
        Assert.False(tab.btnNew.activeSelf);
        GameObject replay = first.mCells[7].obj;
        Assert.True(replay.activeSelf);
        Assert.False(tab.tableWidget.GetRow(1).mCells[7].obj.activeSelf);

        System.IO.File.Delete(Playback.Filepath);
        RaceManager.IsNormal = true;
        Play.Click(replay);
        Until(() => !RaceManager.IsNormal);
        Assert.Equal(record, System.IO.File.ReadAllBytes(Playback.Filepath));
    }
}
