/*
 * Runs the game's online features end to end against one OnlineServer that the class starts
 * itself. Each test resets the game through Play, drives it by clicks or direct OnlineController
 * calls, and waits with Until, which pumps frames until a condition holds. Count reads the
 * server's Received log to see which actions arrived. Because the server and its log are shared by
 * every test, counts are compared with values taken before the action. The later tests feed
 * AwardRankManager hand-built match lists to check its choice of first card, pricing, paging and
 * ordering rules.
 */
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
    /// <summary>
    /// Static, so one server serves every test in the class. The tests that stop it or turn off its
    /// SMS answer restore it in finally blocks.
    /// </summary>
    static readonly OnlineServer Server = OnlineServer.StartNew();

    static OnlineTests()
    {
        // Set in the static constructor so the variable exists before any test reaches the game's
        // online code.
        Environment.SetEnvironmentVariable("GAME_SERVER_URL", Server.Url);
    }

    // Frames until done, while the stand-in answers (in real time, on its own thread).
    static void Until(Func<bool> done)
    {
        // The limit is 20 seconds of real time. On timeout the message carries the last 15 logged
        // lines, or the whole log if it is shorter, because Math.Max keeps the skip at 0 or more.
        DateTime end = DateTime.UtcNow.AddSeconds(20);
        while (!done())
        {
            Assert.True(DateTime.UtcNow < end, "timed out: " + string.Join("\n", Debug.Logs.Skip(Math.Max(0, Debug.Logs.Count - 15))));
            // One frame lets the game handle any answer that has arrived. The 1 ms sleep yields to
            // the server's thread between frames.
            PlayerLoop.Frame();
            Thread.Sleep(1);
        }
    }

    static int Count(string action)
    {
        // Received is written from the server's thread, so it is read under its lock. Entries are
        // counted by their key, the action name.
        lock (Server.Received) return Server.Received.Count(r => r.Key == action);
    }

    // MainScene opened on the award-rank screen (screen 3), as a new player, until its cards show.
    static AwardRankView OpenAwardRank()
    {
        Play.Fresh();
        // Clearing IsLoaded makes the manager fetch the matches again instead of keeping a list
        // from an earlier test.
        AwardRankManager.IsLoaded = false;
        Play.ToMainScene(3);
        AwardRankView view = UnityEngine.Object.FindObjectOfType<AwardRankView>();
        // Cards appear only after the server's match list has been handled, so at least one card
        // marks the load as done.
        Until(() => view.GetComponentsInChildren<ItemAwardRankWidget>().Length > 0);
        return view;
    }

    static ItemAwardRankWidget[] Cards(AwardRankView view)
    {
        // includeInactive is true, so cards on hidden pages are included. Their indexes follow the
        // server's match order.
        return view.GetComponentsInChildren<ItemAwardRankWidget>(true);
    }

    [Fact]
    public void MatchList_ShowsTheServersMatches_NewUserThenKnownUser()
    {
        // Taken before the run because the log already holds requests from earlier tests.
        int newUser = Count("matchNewUser"), known = Count("match");
        AwardRankView view = OpenAwardRank();

        // A fresh player has no stored user id, so the list goes out as matchNewUser. Its answer
        // supplies the id checked next.
        Assert.Equal(newUser + 1, Count("matchNewUser"));
        Assert.NotNull(OnlineSettings.GetIntProperty(OnlineSettings.KEY_USERID));
        ItemAwardRankWidget[] cards = Cards(view);
        Assert.Equal(new[] { "Award Cup", "Free Cup", "Coin Cup", "Next Cup" }, cards.Select(c => c.labelTitle.text));
        Assert.Equal(1, AwardRankManager.Instance.CurrentItem);
        Assert.Equal(TrackInfoData.datas[1].TrackName, cards[1].AwardRankInfo.GetRoadName());
        Assert.Contains(TrackInfoData.datas[1].TrackName, cards[1].labelRoadName.text);
        // Card 1 shows the free-cost text. Card 2 shows its costValue formatted into the priced
        // text.
        Assert.Equal(i18n.GetString(235), cards[1].labelCost.text);
        Assert.Equal(string.Format(i18n.GetString(234), cards[2].AwardRankInfo.costValue), cards[2].labelCost.text);
        Assert.Equal(i18n.GetString(323), cards[1].labelBtnText.text);
        Assert.Equal("Blaze", cards[1].rankItems[0].GetComponentsInChildren<UILabel>()[2].text);

        // A second load, now with a stored user id, must go out as the plain match action; the
        // wait checks for exactly one more of those.
        AwardRankManager.IsLoaded = false;
        Play.ToMainScene(3);
        Until(() => Count("match") == known + 1 && UnityEngine.Object.FindObjectOfType<ItemAwardRankWidget>() != null);
        Assert.Empty(Debug.Logs.Where(l => l.Contains("Exception")));
    }

    [Fact]
    public void EnterPaidMatch_TakesCoins_RacesWithTheServersAIs_ThenUploadsTheTime()
    {
        AwardRankView view = OpenAwardRank();
        // imgNext moves the view from card 1 to card 2, the paid Coin Cup.
        Play.Click(view.imgNext);
        Assert.Equal(2, AwardRankManager.Instance.CurrentItem);
        ItemAwardRankWidget coinCup = Cards(view)[2];
        int cost = coinCup.AwardRankInfo.costValue.Value;
        Assert.False(coinCup.AwardRankInfo.isMatchFree());
        int coins = GameSettings.CountCoin;

        Play.Click(coinCup.btnStart);
        Until(() => CarController.entry == 4);

        // The entry charges the card's costValue exactly once.
        Assert.Equal(coins - cost, GameSettings.CountCoin);
        Assert.Same(coinCup.AwardRankInfo, AwardRankManager.CurrentEntity);
        // The AI list from the entry's answer is kept on AwardRankManager, and the race's level
        // config later shows the same names.
        Assert.Equal(new[] { "Blaze", "Comet", "AI 3", "AI 4", "AI 5" }, AwardRankManager.CurrentAIInfo.aiList.Select(a => a.aiName));
        Assert.Equal(1, SceneConstant.sceneIndex);

        PlayerLoop.Frames(2);
        CarView garage = UnityEngine.Object.FindObjectOfType<CarView>();
        Assert.True(garage.gameObject.activeInHierarchy);
        while (CarInfoManager.GetCurrentCarInfo().IsLocked) Play.Click(garage.btnNext);
        Play.Click(garage.btnMain);
        // Allows up to 300 frames for the track scene to load and its cars to exist. The track
        // must be the match entity's own.
        Assert.True(PlayerLoop.RunUntil(() => RaceManager.instance != null && RaceManager.instance.cars != null, 300));
        Assert.Equal(AwardRankManager.CurrentEntity.GetTrackInfo().ModelName, Application.loadedLevelName);
        Assert.Equal(new[] { "Blaze", "Comet", "AI 3", "AI 4", "AI 5" }, RaceManager.levelConfig.AIs.Select(a => a.namePlayer));
        Play.NoExceptions();

        // the match race to its end
        int finishes = Count("matchFinish");
        // Allows up to 4000 frames for the player's racer to finish.
        Assert.True(PlayerLoop.RunUntil(() => RaceManager.instance.racer.RaceFinished, 4000));
        // a first result asks for the player's info before it uploads the time (matchFinish)
        Until(() => UnityEngine.Object.FindObjectOfType<InputCommonView>() != null);
        // Play.Click requires the confirm button's onClick to be set, so a frame passes before the
        // click.
        PlayerLoop.Frame();
        Play.Click(UnityEngine.Object.FindObjectOfType<InputCommonView>().btnConfirm);
        Until(() => Count("matchFinish") > finishes);
        Assert.Contains(UnityEngine.Object.FindObjectsOfType<NewResultView>(), v => v.gameObject.activeInHierarchy);
    }

    [Fact]
    public void UploadedResult_RankedOnTheLeaderboard_ItsRecordDownloadedAndPlayed()
    {
        AwardRankView view = OpenAwardRank();
        AwardRankManager.CurrentEntity = AwardRankManager.Instance.GetCurrentEntity();
        // 3000 bytes repeating 0 to 6 (i % 7), so the downloaded file can be compared byte for
        // byte with this one.
        byte[] record = Enumerable.Range(0, 3000).Select(i => (byte)(i % 7)).ToArray();
        System.IO.File.WriteAllBytes(Playback.Filepath, record);
        // the result screen's upload: the time, then the record to the path the server gives
        ResponseAwardRankRecode answer = null;
        // The answer's recordPath tells UploadRecodeFile where the record goes next.
        OnlineController.Instance.UploadMatchRecode((q, r, e) => answer = (ResponseAwardRankRecode)r, 3, 1, 88.5f);
        Until(() => answer != null);
        Assert.Equal(0, answer.status);
        // The last row of the award list carries matchNo 1: the time just sent tops this match.
        Assert.Equal(1, answer.awardList.Last().matchNo);
        int uploaded = -1;
        OnlineController.Instance.UploadRecodeFile((q, r, e) => uploaded = e, answer.recordPath);
        Until(() => uploaded >= 0);
        // The callback's e is the error code, and 0 means the upload succeeded; -1 serves as the
        // not-yet-answered mark.
        Assert.Equal(0, uploaded);

        Play.Click(view.titleBar.btnSingleLine);
        TabMatch tab = UnityEngine.Object.FindObjectOfType<TabMatch>();
        Until(() => tab.provider.GetResponse() != null);
        TableRow first = tab.tableWidget.GetRow(0);
        // The player's own name arrives wrapped in NGUI color tags, which are stripped before
        // comparing.
        Assert.Equal(GameSettings.HeroName, first.mCells[1].label.text.Replace("[FFFF00]", "").Replace("[-]", ""));
        Assert.Contains(Utils.ConvertTime2String(88.5f), first.mCells[3].label.text);
        Assert.Equal("Blaze", tab.tableWidget.GetRow(1).mCells[1].label.text);
        Assert.True(tab.btnStart.activeSelf);
        Assert.False(tab.btnNew.activeSelf);
        // Cell 7 holds the replay button. It is shown on the player's row and hidden on the
        // rival's.
        GameObject replay = first.mCells[7].obj;
        Assert.True(replay.activeSelf);
        Assert.False(tab.tableWidget.GetRow(1).mCells[7].obj.activeSelf);

        // The local record is deleted first, so the file found after the replay starts must have
        // come from the download. IsNormal is set true so that its change to false marks replay
        // mode.
        System.IO.File.Delete(Playback.Filepath);
        RaceManager.IsNormal = true;
        Play.Click(replay);
        Until(() => !RaceManager.IsNormal);
        Assert.Equal(record, System.IO.File.ReadAllBytes(Playback.Filepath));
    }

    [Fact]
    public void Prize_ClaimedOnceFromTheCard_ThenRefused()
    {
        OpenAwardRank();
        // Adds a run by this player to match 1001 on the server, so the next load has a prize to
        // claim.
        Server.AddRun(1001, OnlineSettings.GetIntProperty(OnlineSettings.KEY_USERID).Value, GameSettings.HeroName, 8000);
        AwardRankManager.IsLoaded = false;
        Play.ToMainScene(3);
        AwardRankView view = UnityEngine.Object.FindObjectOfType<AwardRankView>();
        Until(() => Cards(view).Length > 0);
        // With an unclaimed prize, the view opens on card 0, the award cup.
        Assert.Equal(0, AwardRankManager.Instance.CurrentItem);
        ItemAwardRankWidget awardCup = Cards(view)[0];
        Assert.Equal(i18n.GetString(208), awardCup.labelBtnText.text);

        Play.Click(awardCup.btnStart);
        InputCommonView input = UnityEngine.Object.FindObjectOfType<InputCommonView>();
        PlayerLoop.Frame();
        // Claiming asks for a name and a phone number through the input dialog.
        input.inputName.text = "张三";
        input.inputPhone.text = "13812345678";
        Play.Click(input.btnConfirm);
        Until(() => awardCup.labelBtnText.text == i18n.GetString(207));
        // The getAward body is split at the phoneNum key, and the next 11 characters must be the
        // phone entered.
        Assert.Equal("13812345678", Server.Received.Last(r => r.Key == "getAward").Value.Split("phoneNum\":\"")[1].Substring(0, 11));

        int? status = null;
        // A second claim, made by a direct call, must be refused with RESULT_ALREADY_AWARD.
        OnlineController.Instance.UploadGetAwardInfo((q, r, e) => status = ((ResponseQueryBase)r).status);
        Until(() => status != null);
        Assert.Equal((int)OnlineController.Error.RESULT_ALREADY_AWARD, status);
    }

    [Fact]
    public void Rankings_ListTheUploadedRecord_AndThePlayersSkill()
    {
        Play.Fresh();
        Play.ToMainScene();
        LevelInfo level = LevelInfoManager.GetLevelInfoByLevelId(1);
        // Sets a record time and car for level 1. UpdateAll uploads them, and the level's record
        // gains an id once the server has taken it.
        level.RecordTime = 61.25f;
        PlayerPrefs.SetInt("LevelRecordCar1", CarInfoData.datas[0].GID);
        OnlineController.Instance.UpdateAll();
        Until(() => level.GetRecord().id != null);

        ViewOnline view = ViewOnline.Show(null, GameObject.FindGameObjectWithTag("PanelRoot"), ViewOnline.TabEnum.Level, 1, 54);
        TabRecord times = (TabRecord)view.tabWidget.pages[(int)ViewOnline.TabEnum.Level].tabContent;
        Until(() => times.provider.GetResponse() != null);
        TableRow first = times.tableWidget.GetRow(0);
        Assert.Contains(GameSettings.HeroName, first.mCells[1].label.text);
        Assert.Contains(Utils.ConvertTime2String(61.25f), first.mCells[3].label.text);
        Assert.Contains(CarInfoData.datas[0].CarName, first.mCells[4].label.text);

        Play.Click(view.tabWidget.pages[(int)ViewOnline.TabEnum.Skill].tabTitle);
        TabSkill skill = (TabSkill)view.tabWidget.pages[(int)ViewOnline.TabEnum.Skill].tabContent;
        Until(() => skill.provider.GetResponse() != null);
        // myPosition is the player's place in the whole list and pageOffset is the first place on
        // the page returned. Their difference indexes the player's row in userList; for example,
        // 57 − 50 gives row 7.
        int me = skill.provider.GetResponse().myPosition.Value - skill.provider.GetResponse().pageOffset.Value;
        Assert.Equal(GameSettings.HeroName, skill.provider.GetResponse().userList[me].name);
        // Opening the skill tab hides the times tab.
        Assert.False(times.gameObject.activeSelf);
    }

    [Fact]
    public void ProfileSync_SendsOnlyTheValuesThatChanged()
    {
        Play.Fresh();
        Play.ToMainScene();
        // Counted before the syncs; by the end it must have risen by exactly 2.
        int updates = Count("update");
        OnlineController.Instance.UpdateAll();
        Until(() => OnlineSettings.GetIntProperty(OnlineSettings.KEY_USERID) != null);
        // The first sync of a fresh player sends the full profile, name included.
        Assert.Contains("\"name\"", Server.Received.Last(r => r.Key == "update").Value);

        GameSettings.CountCoin += 5;
        OnlineController.Instance.UpdateAll();
        Until(() => OnlineSettings.GetIntProperty(OnlineSettings.KEY_COINCOUNT) == GameSettings.CountCoin);
        string sent = Server.Received.Last(r => r.Key == "update").Value;
        // After a 5-coin change the body holds only the id and coinCount.
        Assert.Equal("{\"user\":{\"id\":" + OnlineSettings.GetIntProperty(OnlineSettings.KEY_USERID) + ",\"coinCount\":" + GameSettings.CountCoin + "}}", sent);

        // With nothing changed since the last sync, this third call sends nothing; ten frames give
        // a stray request time to show up in the count.
        OnlineController.Instance.UpdateAll();
        PlayerLoop.Frames(10);
        Assert.Equal(updates + 2, Count("update"));
    }

    [Fact]
    public void SmsCheckAtStart_SwitchesSmsPayFromTheAnswer()
    {
        // Restored in finally so later tests get SMS support again even if the asserts fail.
        Server.SmsSupport = false;
        try
        {
            Play.Fresh();
            Assert.Equal(0, Payment.SMSPayDisabled);
            Play.ToMainScene();
            // The check's answer has been handled once LastCheckSmsSupportDay is no longer empty.
            Until(() => PreloadController.LastCheckSmsSupportDay != string.Empty);
            // The server's refusal switches SMS pay from 0 to 1.
            Assert.Equal(1, Payment.SMSPayDisabled);
        }
        finally
        {
            Server.SmsSupport = true;
        }
    }

    [Fact]
    public void StoppedServer_GivesTheNetworkErrorDialog_RetryLoadsTheMatches()
    {
        // With the server stopped, the match load fails; the dialog's title and text must match
        // the game's error texts for code 2.
        Server.Stop();
        DialogCommonView dialog;
        try
        {
            Play.Fresh();
            AwardRankManager.IsLoaded = false;
            Play.ToMainScene(3);
            Until(() => UnityEngine.Object.FindObjectOfType<DialogCommonView>() != null);
            dialog = UnityEngine.Object.FindObjectOfType<DialogCommonView>();
            Assert.Equal(OnlineController.Instance.GetOnlineErrorTitle(2), dialog.title.text);
            Assert.Equal(OnlineController.Instance.GetOnlineErrorMsg(2), dialog.content.text);
        }
        finally
        {
            // Restarted in finally so later tests have a server even if the asserts fail. The
            // dialog's confirm then retries the load and must bring all four cards.
            Server.Start();
        }
        // A frame first, since Play.Click requires the confirm button's onClick to be set.
        PlayerLoop.Frame();
        Play.Click(dialog.btnConfirm);
        AwardRankView view = UnityEngine.Object.FindObjectOfType<AwardRankView>();
        Until(() => Cards(view).Length == 4);
    }

    [Fact]
    public void BackButton_LeavesTheAwardRankForTheLevelMap()
    {
        AwardRankView view = OpenAwardRank();
        Play.Click(view.titleBar.btnBack);
        // Allows up to 100 frames for the level map to replace the award-rank screen.
        Assert.True(PlayerLoop.RunUntil(() => UnityEngine.Object.FindObjectOfType<LevelView>() != null, 100));
        Assert.Null(UnityEngine.Object.FindObjectOfType<AwardRankView>());
        Assert.Equal(0, SceneConstant.sceneIndex);
        // Leaving must also clear the award-rank flag, not just change the screen.
        Assert.False(SceneConstant.isAwardRank);
    }

    // ---- the rules the jobs rest on ----

    [Fact]
    public void RequestQueue_RunsWhenIdle_ElseAfterTheAnswer_AndEachRequestGetsItsOwnAnswer()
    {
        Play.Fresh();
        Play.ToMainScene();
        bool idle = false;
        // The first action may wait for MainScene's own startup requests. Once it has run the
        // controller is idle, so the second action runs inside the call.
        OnlineController.Instance.RequestQueue(() => idle = true);
        Until(() => idle);
        bool ran = false;
        OnlineController.Instance.RequestQueue(() => ran = true);
        Assert.True(ran);

        object matches = null, sms = null;
        bool queued = false;
        // The list request goes out first, the SMS query waits behind it, and the queued action
        // waits for both.
        OnlineController.Instance.ListAwardRank((q, r, e) => matches = r);
        OnlineController.Instance.QuerySmsSupport(new RequestSmsSupport(), (q, r, e) => sms = r);
        OnlineController.Instance.RequestQueue(() => queued = true);
        Assert.False(queued);
        Until(() => sms != null);
        // Each callback gets the response type of its own request, not the other one's answer.
        Assert.IsType<ResponseAwardRank>(matches);
        Assert.IsType<ResponseSmsSupport>(sms);
        Assert.True(queued);
    }

    // The match list as the server's answer gives it to the manager.
    static void Matches(params EntityAwardRank[] list)
    {
        // Calls the private OnAwardRankCallback by reflection with status 0, so the manager takes
        // the list as if the server had answered, with no request sent.
        ResponseAwardRank response = new ResponseAwardRank { status = 0, matchList = list.ToList() };
        typeof(AwardRankManager).GetMethod("OnAwardRankCallback", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Invoke(AwardRankManager.Instance, new object[] { null, response, 0 });
    }

    static EntityAwardRank Match(int id, int state, int userAward = 0)
    {
        // costType 2, costValue 100 and skillPoint 10 make a paid match. The single award row is
        // the user's, with awardType userAward.
        EntityAwardRank match = new EntityAwardRank { matchId = id, state = state, costType = 2, costValue = 100, skillPoint = 10 };
        match.awardList = new System.Collections.Generic.List<EntityAwardRankResult> { new EntityAwardRankResult { isUser = true, awardType = userAward } };
        return match;
    }

    [Fact]
    public void FitFirstIndex_AnUnclaimedPrize_ElseARunningMatch_ElseAComingOne()
    {
        Play.Fresh();
        // By state: 0, 1, 3 with a user award, and plain 3. Index 2, the ended match with a prize,
        // is picked first.
        Matches(Match(1, 0), Match(2, 1), Match(3, 3, 1), Match(4, 3));
        Assert.Equal(2, AwardRankManager.Instance.GetFitFirstIndex());
        // Marking index 2's award info as written removes that prize, so the pick falls to index
        // 1, the state-1 match.
        AwardRankManager.Instance.GetEntityAwardRank(2).SetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo, 1);
        Assert.Equal(1, AwardRankManager.Instance.GetFitFirstIndex());
        // With states 2 and 0 the pick is index 1. With states 2 and 3, and no prize, it falls
        // back to index 0.
        Matches(Match(1, 2), Match(2, 0));
        Assert.Equal(1, AwardRankManager.Instance.GetFitFirstIndex());
        Matches(Match(1, 2), Match(2, 3));
        Assert.Equal(0, AwardRankManager.Instance.GetFitFirstIndex());
    }

    [Fact]
    public void MatchIsFree_ByArchive_ByCostTypeOrCost_ElsePaid()
    {
        Play.Fresh();
        ArchiveInfoManager.Init();
        EntityAwardRank match = Match(1, 1);
        // skillPoint 10 and costType 2 with cost 100 make the match paid.
        Assert.False(match.isMatchFree());
        // A skillPoint equal to the current archive's Id makes it free.
        match.skillPoint = ArchiveInfoManager.GetCurrentArchivement().Id;
        Assert.True(match.isMatchFree());
        match.skillPoint = 10;
        // costType 0 makes it free, and so does costValue 0 with costType 2.
        match.costType = 0;
        Assert.True(match.isMatchFree());
        match.costType = 2;
        match.costValue = 0;
        Assert.True(match.isMatchFree());
    }

    [Fact]
    public void Paging_WrapsOnlyWithMoreThanThreeMatches()
    {
        Play.Fresh();
        // With four matches, paging wraps: next from 3 goes to 0, and previous from 0 goes back to
        // 3.
        Matches(Match(1, 1), Match(2, 1), Match(3, 1), Match(4, 1));
        AwardRankManager.Instance.CurrentItem = 3;
        AwardRankManager.Instance.NextPage();
        Assert.Equal(0, AwardRankManager.Instance.CurrentItem);
        AwardRankManager.Instance.PrewPage();
        Assert.Equal(3, AwardRankManager.Instance.CurrentItem);

        // With three matches, paging stops at the ends: next from 2 stays at 2, and previous from
        // 0 stays at 0.
        Matches(Match(1, 1), Match(2, 1), Match(3, 1));
        AwardRankManager.Instance.CurrentItem = 2;
        AwardRankManager.Instance.NextPage();
        Assert.Equal(2, AwardRankManager.Instance.CurrentItem);
        AwardRankManager.Instance.CurrentItem = 0;
        AwardRankManager.Instance.PrewPage();
        Assert.Equal(0, AwardRankManager.Instance.CurrentItem);
    }

    [Fact]
    public void AwardList_TheRivalsFirst_ThenTheUsersRowsInRankOrder()
    {
        Play.Fresh();
        EntityAwardRank match = Match(1, 1);
        match.awardList = new System.Collections.Generic.List<EntityAwardRankResult>
        {
            new EntityAwardRankResult { isUser = true, matchNo = 2 },
            new EntityAwardRankResult { isUser = false, matchNo = 1 },
            new EntityAwardRankResult { isUser = true, matchNo = 5 },
        };
        // Given user 2, rival 1 and user 5, handling the answer reorders the list to 1, 2, 5: the
        // rival row first, then the user's rows by matchNo.
        Matches(match);
        Assert.Equal(new int?[] { 1, 2, 5 }, match.awardList.Select(a => a.matchNo));
    }

    [Fact]
    public void PaidMatchWithoutArchiveCondition_ShowsItsCard_WithoutTheCondition()
    {
        OpenAwardRank();
        // the paid match as a server answers it that leaves the archive condition unset
        EntityAwardRank coinCup = AwardRankManager.Instance.GetEntityAwardRank(2);
        // A null skillPoint must neither throw when the card is built nor show the obtained panel.
        coinCup.skillPoint = null;
        Play.ToMainScene(3);
        AwardRankView view = UnityEngine.Object.FindObjectOfType<AwardRankView>();
        PlayerLoop.Frames(2);
        Play.NoExceptions();
        Assert.Equal(4, Cards(view).Length);
        Assert.Same(coinCup, Cards(view)[2].AwardRankInfo);
        Assert.False(Cards(view)[2].panelObtained.activeSelf);
    }

    [Fact]
    public void MatchListAnswerWithoutStatus_GivesTheServerErrorDialog()
    {
        OpenAwardRank();
        // the server's matches, its answer without a status
        ResponseAwardRank answer = new ResponseAwardRank { matchList = new System.Collections.Generic.List<EntityAwardRank> { AwardRankManager.Instance.GetEntityAwardRank(0) } };
        typeof(AwardRankManager).GetMethod("OnAwardRankCallback", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Invoke(AwardRankManager.Instance, new object[] { null, answer, 0 });
        DialogCommonView dialog = UnityEngine.Object.FindObjectOfType<DialogCommonView>();
        Assert.NotNull(dialog);
        Assert.Equal(OnlineController.Instance.GetOnlineErrorTitle((int)OnlineController.Error.SERVER_ERROR), dialog.title.text);
    }

    [Fact]
    public void MatchLeaderboard_ShowsThePlayersOwnTimeToTheHundredth()
    {
        AwardRankView view = OpenAwardRank();
        AwardRankManager.CurrentEntity = AwardRankManager.Instance.GetCurrentEntity();
        // the time as the result screen keeps it, and ranked by the server
        EntityAwardRank.SetUserRecode(AwardRankManager.CurrentEntity.matchId.Value, 256.03f);
        object answer = null;
        OnlineController.Instance.UploadMatchRecode((q, r, e) => answer = r, 3, 1, 256.03f);
        Until(() => answer != null);

        Play.Click(view.titleBar.btnSingleLine);
        TabMatch tab = UnityEngine.Object.FindObjectOfType<TabMatch>();
        Until(() => tab.provider.GetResponse() != null);
        Assert.Contains(Utils.ConvertTime2String(256.03f), tab.self.GetComponentInChildren<TableRow>().mCells[3].label.text);
    }

    // Runs the request with the record's upload path in a folder that is gone, then gives the game's own back.
    static void WithMissingUploadFolder(System.Action request)
    {
        string uploadPath = Playback.UploadPath;
        // Points the upload path into a folder named missing that is never created, so writing the
        // packed record there fails.
        Playback.UploadPath = System.IO.Path.Combine(Application.persistentDataPath, "missing", "recode.z7");
        try
        {
            request();
        }
        finally
        {
            // Restored in finally so a failed request cannot leave later tests on the broken path.
            Playback.UploadPath = uploadPath;
        }
    }

    static void LaterRequestGetsItsAnswer()
    {
        object sms = null;
        // An answer here shows the request queue was not left blocked by the failed request.
        OnlineController.Instance.QuerySmsSupport(new RequestSmsSupport(), (q, r, e) => sms = r);
        Until(() => sms != null);
        Assert.IsType<ResponseSmsSupport>(sms);
    }

    [Fact]
    public void RecordUpload_ThatCannotPackTheRecord_AnswersWithAnError_AndLaterRequestsStillRun()
    {
        Play.Fresh();
        Play.ToMainScene();
        // Any small record will do, since packing fails on the output path, not the input.
        System.IO.File.WriteAllBytes(Playback.Filepath, new byte[] { 1, 2, 3 });
        int uploaded = -1;
        WithMissingUploadFolder(() =>
        {
            OnlineController.Instance.UploadRecodeFile((q, r, e) => uploaded = e, "recode1.z7");
            Until(() => uploaded >= 0);
        });
        // The failed pack answers with RECODE_FILE_NO_EXIT instead of leaving the callback
        // unanswered.
        Assert.Equal((int)OnlineController.Error.RECODE_FILE_NO_EXIT, uploaded);
        LaterRequestGetsItsAnswer();
    }

    [Fact]
    public void RecordDownload_ThatCannotBeWritten_AnswersWithAnError_AndLaterRequestsStillRun()
    {
        // a slow run of its own, so that the matches' leaders stay as the other cases find them
        OpenAwardRank();
        AwardRankManager.CurrentEntity = AwardRankManager.Instance.GetCurrentEntity();
        System.IO.File.WriteAllBytes(Playback.Filepath, Enumerable.Range(0, 3000).Select(i => (byte)(i % 7)).ToArray());
        ResponseAwardRankRecode answer = null;
        OnlineController.Instance.UploadMatchRecode((q, r, e) => answer = (ResponseAwardRankRecode)r, 3, 1, 500f);
        Until(() => answer != null);
        int uploaded = -1;
        OnlineController.Instance.UploadRecodeFile((q, r, e) => uploaded = e, answer.recordPath);
        Until(() => uploaded >= 0);
        Assert.Equal(0, uploaded);
        // The packed file's size is passed to GetReplayFile as the length to fetch.
        int size = (int)new System.IO.FileInfo(Playback.UploadPath).Length;

        int downloaded = -1;
        WithMissingUploadFolder(() =>
        {
            OnlineController.Instance.GetReplayFile(answer.recordPath, size, (q, r, e) => downloaded = e);
            Until(() => downloaded >= 0);
        });
        // A download that cannot be written answers SERVER_ERROR.
        Assert.Equal((int)OnlineController.Error.SERVER_ERROR, downloaded);
        LaterRequestGetsItsAnswer();
    }

    [Fact]
    public void RecordDownload_StartedWhileARequestIsOut_WaitsForIt_AndEachGetsItsOwnAnswer()
    {
        Play.Fresh();
        Play.ToMainScene();
        // GetReplayFile reads the match id from CurrentEntity, so one is set here.
        AwardRankManager.CurrentEntity = new EntityAwardRank { matchId = 1001 };
        object matches = null;
        int downloaded = -1;
        OnlineController.Instance.ListAwardRank((q, r, e) => matches = r);
        // Started while the list request is out, the download waits for it. For a path no upload
        // created, it answers NETWORK_ERROR, while the list callback still gets its own
        // ResponseAwardRank.
        OnlineController.Instance.GetReplayFile("none.z7", 100, (q, r, e) => downloaded = e);
        Until(() => downloaded >= 0);
        Assert.IsType<ResponseAwardRank>(matches);
        Assert.Equal((int)OnlineController.Error.NETWORK_ERROR, downloaded);
    }
}
