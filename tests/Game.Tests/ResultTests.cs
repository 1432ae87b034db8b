/*
 * Checks the race result screen and the skill-point achievements through the game's own
 * controllers and views. Most tests call Start to wipe saves and reload MainScene, build the
 * registers a finished race leaves with Finish, and open the result window through
 * NewResultController.Create. They then check the saved progress (stars, coins, N2O, records,
 * unlocks, win and fail counts) and the labels and panels shown. One test runs a whole lap race
 * instead, and the achievement tests drive ArchiveInfoManager and the title bar's archive dialog.
 * All tests share the Game collection, so xUnit runs them one at a time over the shared static
 * game state.
 */
using System.Linq;
using MeldaLioSdk;
using UnityEngine;
using Xunit;

// Issue 12: the race result (stars, rewards, record, next level, tips, buttons, exam result, video
// rewards) and the achievements (skill points, the archive screens). The race that leads to the
// result is the race issue's: each test starts from the registers a finished race leaves.
[Collection("Game")]
public class ResultTests
{
    /// <summary>
    /// Resets the game: saves are wiped before MainScene loads, so the scene reads no earlier
    /// progress. The captured log and the recorded SDK events are then emptied, so later checks of
    /// either see only what the test itself causes.
    /// </summary>
    private static void Start()
    {
        PlayerPrefs.DeleteAll();
        Play.ToMainScene();
        Debug.Logs.Clear();
        UnityApiNovAcademic.Events.Clear();
    }

    // The registers a finished race leaves: one a car, in the order of the standings (RaceStatusStoped
    // after UpdateStandings), each filled as RaceRegister.UpdateResult fills it; the level selected
    // and the race configured as a race start sets them (CarController.StartGameInvoke).
    private static RaceRegister[] Finish(int levelId, int heroStanding, float heroTime, int status)
    {
        LevelInfoManager.SetSelectedLevelInfo(levelId);
        // The chained assignment gives the selected level's info to both RaceGhostManager and the
        // local, and the level config below is built from it.
        LevelInfo level = RaceGhostManager.currentLevelInfo = LevelInfoManager.GetSelectedLevelInfo();
        VehicleInfo hero = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
        // The config supplies the lap count and the AI drivers placed around the hero.
        RaceManager.levelConfig = RaceConfig.GetLevelConfig(level, hero);
        int circles = RaceManager.levelConfig.circles;
        RaceRegister[] registers = new RaceRegister[RaceManager.GetStartPlayerCount()];
        // ai advances only on AI slots, so the hero takes the slot at heroStanding and the AIs
        // fill the rest in config order; with four cars and heroStanding 2 the slots are AI 0, AI
        // 1, hero, AI 2.
        for (int i = 0, ai = 0; i < registers.Length; i++)
        {
            RaceRegister register = registers[i] = new RaceRegister(i == heroStanding ? hero : RaceManager.levelConfig.AIs[ai++], 0);
            register.standing = i;
            register.finishedStatus = status;
            register.isFinishedLaps = true;
            // Every car is left on its last lap with its laps finished, as in a race that reached
            // its end.
            register.currentLap = circles - 1;
            // Times are two seconds apart in standing order around the hero's: heroTime 70 at
            // standing 0 gives 70, 72, 74 and 76 s, so the fourth row reads 01:16.00; heroTime 80
            // at standing 3 gives 74, 76, 78 and 80 s.
            register.totalTime = heroTime + 2f * (i - heroStanding);
            for (int lap = 0; lap < circles; lap++)
            {
                // Each lap gets an equal share of the total, with one nitro use and two roadside
                // crashes, values the record checks read back.
                register.laps[lap].time = register.totalTime / circles;
                register.laps[lap].n2oFireCount = 1;
                register.laps[lap].crashRoadSideCount = 2;
            }
        }
        return registers;
    }

    // The result screen as RaceUIBase.ShowSettlementWindow opens it.
    private static NewResultView Result(int levelId, int heroStanding, float heroTime, int status = (int)RaceFinishedStatus.Finished)
    {
        // Registers go straight to the controller that opens the result window; a test that needs
        // the registers afterwards calls Finish and Create itself.
        return NewResultController.Create(Finish(levelId, heroStanding, heroTime, status)).GetComponent<NewResultView>();
    }

    private static int StarsShown(NewResultView view)
    {
        // Counts only stars whose game objects are active, which is how the win panel shows the
        // star count.
        return view.GetComponent<NewPanelWinManager>().stars.Count(star => star.gameObject.activeSelf);
    }

    // ---- race result ----

    [Fact]
    public void ARaceRunToItsEndShowsItsResultAfterTheReplayAndRetryRacesAgain()
    {
        // A real lap race comes through the game's own finish path, rather than from built
        // registers.
        RaceManager race = RaceTests.RunLapRace();
        RaceRegister hero = race.registers.Single(r => r.vehicle.isHero);
        // Waits at most 300 frames for the race to leave its normal state while its status is
        // still Racing, the phase the test name calls the replay; the touch then moves past it.
        Assert.True(PlayerLoop.RunUntil(() => !RaceManager.IsNormal && race.Status == RaceStatus.Racing, 300));
        Input.SetTouches(new Touch(0, new Vector2(400, 240), TouchPhase.Began));
        // The result window must appear within 300 frames of the touch; the five frames after let
        // it fill its labels.
        Assert.True(PlayerLoop.RunUntil(() => Object.FindObjectOfType<NewResultView>() != null, 300));
        PlayerLoop.Frames(5);

        NewResultView view = Object.FindObjectOfType<NewResultView>();
        LevelInfo level = LevelInfoManager.GetSelectedLevelInfo();
        // Win and stars follow the hero's standing: standing 0 wins with 3 stars, standing 2 wins
        // with 1, standing 3 or more loses with 0; a win also unlocks level 1-2.
        Assert.Equal(hero.standing < 3, view.IsCurrentWin);
        Assert.Equal(hero.standing < 3 ? 3 - hero.standing : 0, level.UnlockStars);
        Assert.Equal(hero.standing < 3, !LevelInfoManager.IsLevelLocked(ChapterInfoData.CPT_1, LevelInfoData.LV_1_2));
        // The hero's place number is wrapped in the yellow colour markup that marks the hero's
        // row.
        Assert.Equal("[FFFF00]" + (hero.standing + 1) + "[-]", view.labelPlayerIndex[hero.standing].text);
        Assert.Equal(race.registers.Length, view.labelPlayerNames.Count(label => !string.IsNullOrEmpty(label.text)));
        Play.NoExceptions();

        Play.Click(view.btnRetry_normal);
        // Retry restarts the race within 600 frames; the destroyed view compares equal to null
        // through Unity's overloaded equality.
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Racing, 600));
        Assert.True(view == null);
        Play.NoExceptions();
    }

    [Fact]
    public void FirstPlaceInALapRaceKeepsThreeStarsRewardsTheRecordAndOpensTheNextLevel()
    {
        Start();
        int coins = GameSettings.CountCoin;
        int n2o = GameSettings.CountN2O;
        // Finish is called directly so registers[3] stays at hand for the name check; status 0 is
        // passed as a plain number.
        RaceRegister[] registers = Finish(LevelInfoData.LV_1_1, 0, 70f, 0);
        NewResultView view = NewResultController.Create(registers).GetComponent<NewResultView>();
        // Five frames let the window apply rewards and fill its labels.
        PlayerLoop.Frames(5);

        LevelInfo level = LevelInfoManager.GetSelectedLevelInfo();
        Assert.True(view.IsCurrentWin);
        Assert.Equal(3, level.UnlockStars);
        // three stars 300, first pass 300, record 100; skill points 3 + 1 + 1
        Assert.Equal(coins + 700, GameSettings.CountCoin);
        Assert.Equal(n2o + level.winN20, GameSettings.CountN2O);
        Assert.Equal(5, ArchiveInfoManager.SkillPoint);
        // The record keeps the hero's 70 s and the two roadside crashes Finish set per lap.
        Assert.Equal(70f, level.RecordTime);
        Assert.Equal(2, level.GetRecord().crash);
        Assert.False(LevelInfoManager.IsLevelLocked(ChapterInfoData.CPT_1, LevelInfoData.LV_1_2));
        Assert.Equal(1, PlayerInfoData.WinTimes);

        Assert.True(view.panelWinNew.activeSelf);
        Assert.Equal(3, StarsShown(view));
        Assert.Equal("1-1", view.GetComponent<NewPanelWinManager>().labelLevel.text);
        Assert.Equal("700", view.winLabelCoins.text);
        Assert.Equal(level.winN20.ToString(), view.winLabelSkillPoint.text);
        // 70 s is shown as minutes, seconds and hundredths, 01:10.00; the second lap row stays
        // hidden.
        Assert.Equal("01:10.00", view.labelLap2[0].text);
        Assert.False(view.widgetLabelLap[1].activeSelf);
        // Only the hero's name carries the yellow markup; AI names are shown as they are.
        Assert.Equal("[FFFF00]" + GameSettings.HeroName + "[-]", view.labelPlayerNames[0].text);
        Assert.Equal(registers[3].vehicle.namePlayer, view.labelPlayerNames[3].text);
        Assert.Equal("01:16.00", view.labelTimes[3].text);
        Assert.True(view.panelButtons_normal.activeSelf);
        Play.NoExceptions();
    }

    [Fact]
    public void FourthPlaceIsALossThatShowsTheWinnersCarAndATipToUpgradeTheCar()
    {
        Start();
        int coins = GameSettings.CountCoin;
        // Read before the race so the loss can be shown to leave the chapter's unlocked level
        // unchanged.
        int unlocked = ChapterInfoData.datas[ChapterInfoData.CPT_1].CurrentUnlockLevel;
        NewResultView view = Result(LevelInfoData.LV_1_1, 3, 80f);

        LevelInfo level = LevelInfoManager.GetSelectedLevelInfo();
        Assert.False(view.IsCurrentWin);
        Assert.Equal(0, level.UnlockStars);
        Assert.Equal(1, level.FailTimes);
        Assert.Equal(coins, GameSettings.CountCoin);
        Assert.Equal(unlocked, ChapterInfoData.datas[ChapterInfoData.CPT_1].CurrentUnlockLevel);
        Assert.Equal(1, PlayerInfoData.FailTimes);
        Assert.Equal(0, PlayerInfoData.WinTimes);
        Assert.NotNull(view.showCar.carmodel);
        Assert.Equal("[FFFF00]4[-]", view.labelPlayerIndex[3].text);
        Assert.Equal("01:20.00", view.labelLap2[0].text);

        // The car-model buttons come a little after the window, within 60 frames; by then the loss
        // tip names the current car and the upload button is offered.
        Assert.True(PlayerLoop.RunUntil(() => Object.FindObjectOfType<NewBtnCarModelManager>() != null, 60));
        Assert.True(view.panelButtons_normal.activeSelf);
        Assert.Equal(string.Format(i18n.GetString(i18n._160_TIP_UPGRADE_LOW_SPEED_CAN_WIN), CarInfoManager.GetCurrentCarInfo().CarName), view.labelLoseTop.text);
        Assert.True(view.btnUpload_normal.gameObject.activeSelf);
        Play.NoExceptions();

        // Upload sets CarView.rmdCarId to -1 and moves to scene 1 within one frame, destroying the
        // window.
        Play.Click(view.btnUpload_normal);
        PlayerLoop.Frame();
        Assert.Equal(-1, CarView.rmdCarId);
        Assert.Equal(1, SceneConstant.sceneIndex);
        Assert.True(view == null);
    }

    [Fact]
    public void EachModeHasItsPassRulesAndExamsNeedTheFirstPlace()
    {
        // Each Result call below opens another window on the same saved progress, since nothing is
        // reset between them.
        Start();
        // lap race: the top three pass, 3 - standing stars
        Assert.Equal(1, StarsShown(Result(LevelInfoData.LV_1_1, 2, 80f)));
        Assert.False(Result(LevelInfoData.LV_1_1, 3, 80f).IsCurrentWin);
        // knock-out: finished in the top two
        Assert.Equal(2, StarsShown(Result(LevelInfoData.LV_1_4, 1, 170f)));
        Assert.False(Result(LevelInfoData.LV_1_4, 2, 170f).IsCurrentWin);
        // A finish status of 1 instead of the default makes even first place a knock-out loss.
        Assert.False(Result(LevelInfoData.LV_1_4, 0, 170f, 1).IsCurrentWin);
        // time attack: finished in time
        Assert.True(Result(LevelInfoData.LV_1_2, 3, 100f).IsCurrentWin);
        // In a time attack only the finish status counts: fourth place with the default status
        // wins, first place with status 1 loses.
        Assert.False(Result(LevelInfoData.LV_1_2, 0, 100f, 1).IsCurrentWin);
        // exam: only the first place
        Assert.False(Result(LevelInfoData.LV_EXAM_1, 1, 80f).IsCurrentWin);
        // The lost exam leaves the player level at 0.
        Assert.Equal(0, PlayerInfoData.PlayerLevel);
        Play.NoExceptions();
    }

    [Fact]
    public void ATimeAttacksStarsComeFromItsTimeStandards()
    {
        Start();
        // standards of 1-2: three stars under 80 s, two under 95 s, one under 110 s
        Assert.Equal(3, StarsShown(Result(LevelInfoData.LV_1_2, 0, 79f)));
        Assert.Equal(2, StarsShown(Result(LevelInfoData.LV_1_2, 0, 94f)));
        Assert.Equal(1, StarsShown(Result(LevelInfoData.LV_1_2, 0, 109f)));
        // The level keeps its best star count: after runs worth 3, 2 and 1 stars it still holds 3.
        Assert.Equal(3, LevelInfoManager.GetLevelInfoByLevelId(LevelInfoData.LV_1_2).UnlockStars);
        Play.NoExceptions();
    }

    [Fact]
    public void ARecordIsSavedAndRewardedOnlyWhenItBeatsTheOldOne()
    {
        Start();
        // A first win at 70 s sets the record and takes the one-time first-pass reward before the
        // coins are read.
        Result(LevelInfoData.LV_1_1, 0, 70f);
        LevelInfo level = LevelInfoManager.GetSelectedLevelInfo();
        int coins = GameSettings.CountCoin;

        // A slower win at 75 s earns only the three-star 300: no second first pass and no record.
        Result(LevelInfoData.LV_1_1, 0, 75f);
        Assert.Equal(70f, level.RecordTime);
        Assert.Equal(coins + 300, GameSettings.CountCoin);

        // A faster win at 65 s earns 300 for three stars plus 100 for the record.
        Result(LevelInfoData.LV_1_1, 0, 65f);
        Assert.Equal(65f, level.RecordTime);
        Assert.Equal(coins + 300 + 300 + 100, GameSettings.CountCoin);

        // A fourth place at 90 s leaves the record alone.
        Result(LevelInfoData.LV_1_1, 3, 90f);
        Assert.Equal(65f, level.RecordTime);
        Play.NoExceptions();
    }

    [Fact]
    public void ContinueGoesToTheGarage()
    {
        Start();
        NewResultView view = Result(LevelInfoData.LV_1_1, 0, 70f);
        Play.Click(view.btnContinue_normal);
        PlayerLoop.Frame();

        // Continue reaches scene 1 in one frame, sets CommonController.canShowAd to 1 and loads
        // MainScene.
        Assert.Equal(1, SceneConstant.sceneIndex);
        Assert.Equal(1, CommonController.canShowAd);
        Assert.Equal("MainScene", Application.loadedLevelName);
        Assert.True(view == null);
    }

    [Fact]
    public void TheSecondWinShowsTheVideoGiftBagAfterItsDelay()
    {
        Start();
        // The first win brings no video gift bag, even after 90 frames.
        Result(LevelInfoData.LV_1_1, 0, 70f);
        PlayerLoop.Frames(90);
        Assert.Null(Object.FindObjectOfType<GiftBuyManager>());

        NewResultView view = Result(LevelInfoData.LV_1_1, 1, 72f);
        // The delay in seconds divided by the frame length gives frames; the bag must be absent
        // five frames before that point and present five after.
        PlayerLoop.Frames((int)(AdController.instance.winVideoBagTime / PlayerLoop.FrameSeconds) - 5);
        Assert.Null(Object.FindObjectOfType<GiftBuyManager>());
        PlayerLoop.Frames(10);
        Assert.NotNull(Object.FindObjectOfType<GiftBuyManager>());
        Assert.Equal(0, PlayerInfoData.WinTimes);
        Play.NoExceptions();
    }

    [Fact]
    public void AWonExamGradesUpAndALostOneShowsTheFailTable()
    {
        Start();
        int coins = GameSettings.CountCoin;
        // Winning exam 1 raises the player level to 1 and pays grade 1's coin reward; the success
        // panel shows and the container does not.
        NewResultView won = Result(LevelInfoData.LV_EXAM_1, 0, 70f);
        GradeResult grade = won.GetComponent<GradeResult>();
        Assert.Equal(1, PlayerInfoData.PlayerLevel);
        Assert.Equal(coins + GradeInfoManager.GetGradeInfoById(1).mRewardCoins, GameSettings.CountCoin);
        Assert.True(grade.panGradeSuccess.gameObject.activeSelf);
        Assert.False(grade.container.activeSelf);

        // Losing exam 2 from second place keeps level 1 and shows the fail sprite with upload and
        // video N2O buttons; the button panel follows within 150 frames.
        NewResultView lost = Result(LevelInfoData.LV_EXAM_2, 1, 70f);
        Assert.Equal(1, PlayerInfoData.PlayerLevel);
        Assert.Equal("TextFAIL", lost.imgPass.spriteName);
        Assert.True(lost.btnUpload.gameObject.activeSelf);
        Assert.True(lost.btnVideoN20.gameObject.activeSelf);
        Assert.True(PlayerLoop.RunUntil(() => lost.panelButtons.activeSelf, 150));
        Play.NoExceptions();
    }

    [Fact]
    public void TheVideoRewardsAskForAnAdAndGiveNothingWithoutOne()
    {
        Start();
        NewResultView view = Result(LevelInfoData.LV_1_1, 0, 70f);
        // Read after the win's rewards, so only the video buttons' effect is measured.
        int coins = GameSettings.CountCoin;
        int n2o = GameSettings.CountN2O;

        Play.Click(view.panelButtons_normal.transform.FindChild("DoubleRewards").gameObject);
        Play.Click(view.btnVideoN20_normal);
        PlayerLoop.Frames(2);

        // Each button asks for its own ad type with the level id; with no ad ready neither grants
        // anything and the coin label still shows 700.
        Assert.Contains("newShowAd:" + (int)AdTool.AdShowType.VideoAd05 + "," + LevelInfoData.LV_1_1, UnityApiNovAcademic.Events);
        Assert.Contains("newShowAd:" + (int)AdTool.AdShowType.VideoAd18 + "," + LevelInfoData.LV_1_1, UnityApiNovAcademic.Events);
        Assert.Equal(coins, GameSettings.CountCoin);
        Assert.Equal(n2o, GameSettings.CountN2O);
        Assert.Equal("700", view.winLabelCoins.text);
        Play.NoExceptions();
    }

    // ---- achievements ----

    [Fact]
    public void SkillPointsThatReachAnArchiveUnlockItsChapter()
    {
        Start();
        // 3999 points put the player in archive 1; the win's points take the total to 4003, past
        // 4000, into archive 2.
        ArchiveInfoManager.AddSkillPoint(3999);
        Assert.Equal(1, ArchiveInfoManager.GetCurrentArchivement().Id);

        NewResultView view = Result(LevelInfoData.LV_1_1, 0, 70f);

        Assert.Equal(4003, ArchiveInfoManager.SkillPoint);
        // The total is also saved as a string under its own prefs key.
        Assert.Equal("4003", PlayerPrefs.GetString("CurrentArchivementSkillPoint"));
        Assert.Equal(2, ArchiveInfoManager.GetCurrentArchivement().Id);
        // Reaching archive 2 unlocks chapter 3 and flags the result window to show the level-up.
        Assert.False(ChapterInfoData.datas[ChapterInfoData.CPT_3].IsLocked());
        Assert.True(view.needShowLevelUp);
        Play.NoExceptions();
    }

    [Fact]
    public void TheCurrentArchiveIsTheHighestWhoseSkillPointsAreReached()
    {
        Start();
        // The archive id moves only once a threshold is reached: 999 points stay at 0, 1000 reach
        // 1, 251000 reach the last id, _ID_MAX - 1.
        Assert.Equal(0, ArchiveInfoManager.GetCurrentArchivement().Id);
        ArchiveInfoManager.AddSkillPoint(999);
        Assert.Equal(0, ArchiveInfoManager.GetCurrentArchivement().Id);
        ArchiveInfoManager.AddSkillPoint(1);
        Assert.Equal(1, ArchiveInfoManager.GetCurrentArchivement().Id);
        ArchiveInfoManager.AddSkillPoint(250000);
        Assert.Equal(ArchiveInfoData._ID_MAX - 1, ArchiveInfoManager.GetCurrentArchivement().Id);
    }

    [Fact]
    public void TheTitleBarsAchievementButtonOpensTheArchiveDialogWhichCloses()
    {
        Start();
        // 1000 points make archive 1 current, with 4000 as the next threshold shown in the list.
        ArchiveInfoManager.AddSkillPoint(1000);
        NewTitleBarInfoWidget.Create(GameObject.FindGameObjectWithTag("PanelRoot"), SceneConstant.CommonController, SceneConstant.CommonController);
        NewTitleBarInfoWidget bar = GameObject.FindGameObjectWithTag("TitleBarInfo").GetComponent<NewTitleBarInfoWidget>();
        Play.Click(bar.btnArchivement);
        PlayerLoop.Frame();

        ArchiveDialogView dialog = GameObject.FindGameObjectWithTag("DialogArchive").GetComponent<ArchiveDialogView>();
        // The badge is the current archive's large icon; the current archive's name carries the
        // markup, the earlier one is plain.
        Assert.Equal(ArchiveInfoData.datas[1].IconLarge, dialog.imgBarge.spriteName);
        Assert.Equal(ArchiveInfoData.datas[0].ArchiveName, dialog.labelArchiveName[0].text);
        Assert.Equal("[FFE400]" + ArchiveInfoData.datas[1].ArchiveName + "[-]", dialog.labelArchiveName[1].text);
        // Next moves the name labels on, so the first label then shows archive 3.
        Play.Click(dialog.btnNext);
        Assert.Equal(ArchiveInfoData.datas[3].ArchiveName, dialog.labelArchiveName[0].text);

        ArchivementView list = dialog.GetComponentInChildren<ArchivementView>();
        ItemArchivementWidget[] items = list.containerArchivement.GetComponentsInChildren<ItemArchivementWidget>();
        // The list holds _ID_MAX - 1 items, the first for archive 1 with the current-archive
        // markup, the second for archive 2.
        Assert.Equal(ArchiveInfoData._ID_MAX - 1, items.Length);
        Assert.Equal("[FFE400]" + ArchiveInfoData.datas[1].ArchiveName + "[-]", items[0].labelTitle.text);
        Assert.Equal(ArchiveInfoData.datas[2].ArchiveName, items[1].labelTitle.text);
        Assert.Equal("1000 / 4000", list.labelArchivementScoreInPanel.text);
        Assert.Equal(100, list.progressForeground.width);

        // Close removes the dialog within one frame.
        Play.Click(dialog.btnCloseArchivement);
        PlayerLoop.Frame();
        Assert.Null(GameObject.FindGameObjectWithTag("DialogArchive"));
        Play.NoExceptions();
    }

    [Fact]
    public void ARankedRaceWithAnUnfinishedLapIsNoNewRecord()
    {
        Start();
        // the hero of a ranked race run out of time in its lap, as RaceRegister.UpdateResult leaves it
        RaceRegister[] registers = Finish(LevelInfoData.LV_1_2, 3, 80f, 1);
        // Status 1 plus the changes below leave the hero with no total time and an empty current
        // lap.
        RaceRegister hero = registers[3];
        hero.isFinishedLaps = false;
        hero.totalTime = -1;
        hero.laps[hero.currentLap].time = 0;
        // isAwardRank is static and shared across the collection, so the finally block clears it
        // even when an assert fails.
        SceneConstant.isAwardRank = true;
        try
        {
            NewResultView view = NewResultController.Create(registers).GetComponent<NewResultView>();
            PlayerLoop.Frames(5);

            // No record label is shown, the benefit button is, the total time reads as time over,
            // and the loss counts once.
            Assert.False(view.textRecord.gameObject.activeSelf);
            Assert.True(view.btnShowBenefit.gameObject.activeSelf);
            Assert.Equal(i18n.GetString(i18n._136_TIME_OVER), view.labelTotalTime.text);
            Assert.Equal(1, PlayerInfoData.FailTimes);
            Play.NoExceptions();
        }
        finally
        {
            SceneConstant.isAwardRank = false;
        }
    }
}
