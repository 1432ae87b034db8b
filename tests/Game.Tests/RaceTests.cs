/*
 * Drives the race scenes through the game's own level map and input, one PlayerLoop frame at a
 * time. The tests cover the grid and countdown, knock-out and time-attack modes, steering, nitro,
 * pausing, restarting, the tutorial, standings, laps and the AI's rubber band. StartLevel empties
 * PlayerPrefs, opens the level's chapter up to that level and clicks it on the map; StartRacing
 * and RunLapRace build on it, and ReplayTests reuses all three. Every wait is a
 * PlayerLoop.RunUntil with a frame cap, so a race that never reaches the awaited state fails
 * instead of hanging. Keys, touches and acceleration stay set until a test sets them back.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Issue 11: the race, from a level to the finish in each mode, on the Player's track scenes and prefabs.
[Collection("Game")]
public class RaceTests
{
    /// <summary>
    /// The tests take LEVEL_RANK to be a one-lap race whose tutorial is level 1-1's, LEVEL_TIME to
    /// have time gates, and LEVEL_OUT to be an eight-car knock-out.
    /// </summary>
    public const int LEVEL_RANK = LevelInfoData.LV_1_1;
    public const int LEVEL_TIME = LevelInfoData.LV_1_2;
    public const int LEVEL_OUT = LevelInfoData.LV_1_4;

    // ---- set-up ----

    // A click on the level in the program's level map (its chapter's progress opened up to it, as won
    // races open it, and the map shown again); then frames until the track's race is idle.
    public static RaceManager StartLevel(int levelId, bool tutorialDone = true)
    {
        PlayerPrefs.DeleteAll();
        GameSettings.GravitySensorEnable = false;
        LevelInfo level = LevelInfoData.datas[levelId];
        ChapterInfo chapter = ChapterInfoData.datas[level.ChapterId];
        // The level's index is its position among its chapter's levels in LevelInfoData order, and
        // the same index picks its entry in the map widget's itemLevels.
        int index = LevelInfoData.datas.Where(l => l.ChapterId == chapter.Id).ToList().IndexOf(level);
        Play.ToMainScene();
        // The map is shown again only when levels had to be opened, so that it lists the new one;
        // for example, index 2 with CurrentUnlockLevel 0 calls UnlockNextLevel twice.
        if (chapter.CurrentUnlockLevel < index)
        {
            while (chapter.CurrentUnlockLevel < index) chapter.UnlockNextLevel();
            Play.ToMainScene();
        }
        // Emptying the log here means later checks of Debug.Logs see only what happens from the
        // click on.
        Debug.Logs.Clear();
        if (tutorialDone)
        {
            // Marking all three guides finished keeps the tutorial from suspending the race; the
            // tutorial test passes false to see it.
            RaceConst.GuideFinished_LEVEL_11 = RaceConst.GuideFinished_LEVEL_12 = RaceConst.GuideFinished_LEVEL_13 = true;
        }
        LevelView map = LevelInfoController.instance.GetComponent<LevelView>();
        // The chapter widget is found by using the chapter Id as the grid's child index, so the
        // grid's children must be in chapter Id order.
        Play.Click(map.itemGrid.transform.GetChild(chapter.Id).GetComponent<ItemChapterWidget>().itemLevels[index]);

        // The level counts as started once a RaceManager exists with its cars, which is before the
        // countdown.
        Assert.True(PlayerLoop.RunUntil(() => RaceManager.instance != null && RaceManager.instance.cars != null, 300));
        return RaceManager.instance;
    }

    // From the level start to Racing (the camera's countdown over).
    public static RaceManager StartRacing(int levelId)
    {
        RaceManager race = StartLevel(levelId);
        // The countdown must end within 600 frames.
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Racing, 600));
        return race;
    }

    // A lap race of the first level run to the hero's finish: the registers filled.
    public static RaceManager RunLapRace()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        // The hero must finish within 3000 frames; one more frame is run before the registers are
        // read.
        Assert.True(PlayerLoop.RunUntil(() => race.racer.RaceFinished, 3000));
        PlayerLoop.Frame();
        return race;
    }

    // ---- jobs ----

    [Fact]
    public void LapRaceRunsToTheFinishWithRegistersFilled()
    {
        RaceManager race = RunLapRace();
        Play.NoExceptions();
        Assert.Equal(RaceConst.RACE_FINISHED_SUCCESS, race.finishedStatus);
        Assert.Equal(LevelInfoData.datas[LEVEL_RANK].RoundAmount, RaceManager.levelConfig.circles);
        // There is one register per car: the level's AI count plus the hero.
        Assert.Equal(AIInfoManager.GetAIInfosByLevelId(LEVEL_RANK).Length + 1, race.registers.Length);

        RaceRegister[] byStanding = race.registers.OrderBy(r => r.standing).ToArray();
        // Standings are 0-based and have no gaps, so sorted they must read exactly 0 to n-1, and a
        // lower standing never has a longer total time.
        Assert.Equal(Enumerable.Range(0, byStanding.Length), byStanding.Select(r => r.standing));
        for (int i = 1; i < byStanding.Length; i++) Assert.True(byStanding[i - 1].totalTime <= byStanding[i].totalTime);
        RaceRegister hero = race.racer.register;
        Assert.Same(RaceManager.heroVehicle, hero.vehicle);
        Assert.True(hero.isFinishedLaps);
        // On a one-lap race, the hero's total time equals its first lap time to 3 decimals.
        Assert.Equal(hero.totalTime, hero.laps[0].time, 3);
        Assert.All(race.registers, r => Assert.True(r.laps[0].time > 0f));
        Assert.All(race.registers, r => Assert.NotEmpty(r.vehicle.namePlayer));
        // Each AI car's UILabel child shows its playerName; the hero is left out of this check.
        Assert.All(race.cars.Where(c => c != race.racer), c => Assert.Equal(c.playerName, c.GetComponentInChildren<UILabel>().text));
    }

    [Fact]
    public void StartReachesTheTrackWithTheGridAndCountsDownToRacing()
    {
        RaceManager race = StartLevel(LEVEL_RANK);
        Assert.Equal(LevelInfoData.datas[LEVEL_RANK].TrackInfo.ModelName, Application.loadedLevelName);
        Assert.Equal(AIInfoManager.GetAIInfosByLevelId(LEVEL_RANK).Length + 1, race.cars.Length);
        // The hero is the last car, with carId cars.Length - 1.
        Assert.Equal(race.cars.Length - 1, race.racer.carId);
        Assert.IsType<WMCar_Hero>(race.racer);
        foreach (WMCar car in race.cars)
        {
            // Each car sits within 0.01 of the spawn point for its own carId.
            Assert.True(Vector3.Distance(race.raceway.GetSpawnPosition(car.carId).position, car.carTransform.position) < 0.01f);
        }
        // Before the countdown, time runs slowed, and every car's PassDistance is below 0.
        Assert.True(Time.timeScale < 1f);
        float[] grid = race.cars.Select(c => c.PassDistance).ToArray();
        Assert.All(grid, d => Assert.True(d < 0f));

        // The flags are ORed in on every frame, because Ready and the countdown panel each last
        // only part of the wait.
        bool ready = false, counted = false;
        Assert.True(PlayerLoop.RunUntil(() =>
        {
            ready |= race.Status == RaceStatus.Ready;
            counted |= race.raceUI.countTimePanel.activeSelf;
            return race.Status == RaceStatus.Racing;
        }, 600));
        Assert.True(ready && counted);
        Assert.Equal(1f, Time.timeScale);
        PlayerLoop.Frames(30);
        // After 30 racing frames, each car must be past its own grid distance, looked up by carId.
        Assert.All(race.cars, car => Assert.True(car.PassDistance > grid[car.carId]));
        Play.NoExceptions();
    }

    [Fact]
    public void KnockOutRemovesTheLastTwoCarsAtEachLap()
    {
        RaceManager race = StartRacing(LEVEL_OUT);
        // The knock-out starts with all 8 cars.
        Assert.Equal(8, race.PlayerCount);
        bool danger = false, notice = false;
        Assert.True(PlayerLoop.RunUntil(() =>
        {
            // danger marks a frame where the hero is behind sixth place while the sixth car is in
            // the lap's last 250; if that frame ever came, the out notice must have shown too.
            danger |= race.racer.standing > 5 && race.cars[5].PassDistance > race.raceway.RoadLength - 250f;
            notice |= race.raceUI.outNotice.activeSelf;
            return race.PlayerCount < 8;
        }, 3000));
        Assert.True(notice || !danger);
        // The first cut takes 8 cars down to 6, removing the cars at indices 6 and 7, and no car
        // left in the race is behind either of them.
        Assert.Equal(6, race.PlayerCount);
        Assert.True(race.raceUI.panelOut.gameObject.activeSelf);
        WMCar[] out1 = { race.cars[6], race.cars[7] };
        // Removed AI cars are deactivated; the hero is skipped because it may be one of them.
        foreach (WMCar car in out1.Where(c => c != race.racer)) Assert.False(car.gameObject.activeSelf);
        Assert.True(race.cars.Take(6).Min(c => c.PassDistance) >= out1.Max(c => c.PassDistance));
        // If the hero was cut, the race ends as RACE_FINISHED_OUT; otherwise the next cut must
        // take 6 cars to 4.
        if (out1.Contains(race.racer))
        {
            Assert.Equal(RaceConst.RACE_FINISHED_OUT, race.finishedStatus);
        }
        else
        {
            Assert.True(PlayerLoop.RunUntil(() => race.PlayerCount < 6, 3000));
            Assert.Equal(4, race.PlayerCount);
        }
    }

    [Fact]
    public void TimeAttackWithoutAGateReachedEndsInFinished1()
    {
        RaceManager race = StartRacing(LEVEL_TIME);
        // Holding S keeps the hero short of the first gate until its time runs out.
        Input.SetKey(KeyCode.S, true);
        bool tenSeconds = false;
        Assert.True(PlayerLoop.RunUntil(() =>
        {
            // The 10-second countdown label must be seen with under 9 seconds left.
            tenSeconds |= race.cpm.LeftTime < 9f && race.raceUI.label10sCountDown.gameObject.activeSelf;
            // The wait ends on the first frame finishedStatus is anything but
            // RACE_FINISHED_SUCCESS, so the test relies on that being its value while racing.
            return race.finishedStatus != RaceConst.RACE_FINISHED_SUCCESS;
        }, 2500));
        Input.SetKey(KeyCode.S, false);
        Assert.Equal(RaceConst.RACE_FINISHED_NOTIME, race.finishedStatus);
        Assert.False(race.racer.RaceFinished);
        Assert.True(tenSeconds);
        // A race that ends on time leaves the hero short of the first gate's distance and not
        // finished.
        Assert.True(race.racer.PassDistance < LevelInfoData.datas[LEVEL_TIME].TrackInfo.TimeCheckPoints[0]);
    }

    [Fact]
    public void SteerKeysTiltAndTouchMoveTheHeroAcrossTheRoadBrakeSlowsAndAHardTurnDrifts()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        WMCar hero = race.racer;
        // With the sensor flag off, the hero drives with DriverScreen.
        Assert.IsType<DriverScreen>(hero.CarDriver);
        PlayerLoop.Frames(60);
        // Ten frames of A must cut posInfo.left by more than 1; the one frame after release lets
        // the last input apply.
        float left = hero.WayAwareness.posInfo.left;
        Input.SetKey(KeyCode.A, true);
        PlayerLoop.Frames(10);
        Input.SetKey(KeyCode.A, false);
        PlayerLoop.Frames(1);
        Assert.True(hero.WayAwareness.posInfo.left < left - 1f);

        // btnSwitchInput gives DriverSensor only while GravitySensorEnable is set; a tilt of 0.4
        // on x for 10 frames must raise left by more than 1, and a second click goes back to
        // DriverScreen.
        GameSettings.GravitySensorEnable = true;
        Play.Click(race.raceUI.btnSwitchInput);
        Assert.IsType<DriverSensor>(hero.CarDriver);
        left = hero.WayAwareness.posInfo.left;
        Input.acceleration = new Vector3(0.4f, 0, 0);
        PlayerLoop.Frames(10);
        Input.acceleration = Vector3.zero;
        Assert.True(hero.WayAwareness.posInfo.left > left + 1f);
        Play.Click(race.raceUI.btnSwitchInput);
        Assert.IsType<DriverScreen>(hero.CarDriver);
        left = hero.WayAwareness.posInfo.left;
        // The touch lands on the centre of btnTurnLeft's rectAction, at x + width/2 and y +
        // height/2: it goes Began for 10 frames, then Ended for a frame, then no touches are set.
        Rect area = race.raceUI.btnTurnLeft.rectAction;
        Vector2 turnLeft = new Vector2(area.x + area.width / 2, area.y + area.height / 2);
        Input.SetTouches(new Touch(0, turnLeft, TouchPhase.Began));
        PlayerLoop.Frames(10);
        Input.SetTouches(new Touch(0, turnLeft, TouchPhase.Ended));
        PlayerLoop.Frames(1);
        Input.SetTouches();
        Assert.True(hero.WayAwareness.posInfo.left < left - 1f);

        float speed = hero.carSpeedKM;
        // Ten frames of S must lower carSpeedKM, and adding D while braking must start a drift
        // within 30 frames.
        Input.SetKey(KeyCode.S, true);
        PlayerLoop.Frames(10);
        Assert.True(hero.carSpeedKM < speed);
        Input.SetKey(KeyCode.D, true);
        Assert.True(PlayerLoop.RunUntil(() => hero.IsDrift, 30));
        Input.SetKey(KeyCode.S, false);
        Input.SetKey(KeyCode.D, false);
        PlayerLoop.Frames(30);
        Play.NoExceptions();
    }

    [Fact]
    public void NitroFireSpendsOneN2OAndBoostsTheHero()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        WMCar hero = race.racer;
        // After 160 frames, one click spends exactly one N2O, sets carNitro and counts in the
        // first lap's n2oFireCount; 30 frames later the speed must be over 30 above the speed at
        // the click.
        PlayerLoop.Frames(160);
        int n2o = GameSettings.CountN2O;
        float speed = hero.carSpeedKM;
        Play.Click(race.raceUI.btn_N20Fire);
        Assert.Equal(n2o - 1, GameSettings.CountN2O);
        Assert.True(hero.carNitro);
        Assert.Equal(1, hero.register.laps[0].n2oFireCount);
        PlayerLoop.Frames(30);
        Assert.True(hero.carSpeedKM > speed + 30f);
        Play.NoExceptions();
    }

    [Fact]
    public void NoN2OLeftOpensTheN2ODialogWhosePurchaseStaysUnpaid()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        // Both the stored N2O count and the HUD's nitro item are set to 0 before the click.
        GameSettings.CountN2O = 0;
        race.raceUI.itemNitro.RefreshNitroCount(0);
        PlayerLoop.Frames(160);
        Play.Click(race.raceUI.btn_N20Fire);
        PlayerLoop.Frames(2);
        // The dialog is up 2 frames after the click, with the race suspended and timeScale at 0.
        NewN2OPauseView view = Object.FindObjectOfType<NewN2OPauseView>();
        Assert.NotNull(view);
        Assert.True(view.panel.activeSelf);
        Assert.True(race.IsSuspended());
        Assert.Equal(0f, Time.timeScale);

        // Buying leaves the count at 0 and fires no nitro.
        Play.Click(view.btnBuy);
        PlayerLoop.Frames(10);
        Assert.Equal(0, GameSettings.CountN2O);
        Assert.False(race.racer.carNitro);

        // Closing the dialog lifts the suspension, and within 200 frames the race is Racing with
        // time running.
        Play.Click(view.btnClose);
        PlayerLoop.Frames(2);
        Assert.False(race.IsSuspended());
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Racing && Time.timeScale > 0f, 200));
    }

    [Fact]
    public void PickupsFillThePickNitroAndDriftingChargesTheDriftNitro()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        WMCar hero = race.racer;
        // A counted pickup, or the nitro it can set off, ends the wait.
        Assert.True(PlayerLoop.RunUntil(() => hero.register.laps[0].n2oPickCount > 0 || hero.carNitro, 1200));
        // A picked-up item is left inactive under race.npm.
        Assert.Contains(race.npm.transform.Cast<Transform>(), t => !t.gameObject.activeSelf);

        // The pickup's nitro must have burned out first, so the carNitro set by the slider click
        // can only come from the drift nitro.
        Assert.True(PlayerLoop.RunUntil(() => !hero.carNitro, 300));
        Input.SetKey(KeyCode.S, true);
        Input.SetKey(KeyCode.D, true);
        Assert.True(PlayerLoop.RunUntil(() => hero.IsDrift, 60));
        // Forty frames of drift must leave the drift nitro's progress above 0 once the drift ends,
        // and a click on its slider fires it at once.
        PlayerLoop.Frames(40);
        Input.SetKey(KeyCode.S, false);
        Input.SetKey(KeyCode.D, false);
        Assert.True(PlayerLoop.RunUntil(() => !hero.IsDrift, 60));
        Assert.True(hero.driftNitro.GetProgress() > 0f);
        Play.Click(race.raceUI.sliderDriftNitro);
        Assert.True(hero.carNitro);
        Play.NoExceptions();
    }

    [Fact]
    public void AIKeepAndChangeLanesDriftInTheCornersAndFireTheirNitro()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        WMCar[] ais = race.cars.Where(c => c != race.racer).ToArray();
        Assert.All(ais, ai => Assert.IsType<DriverAuto>(ai.CarDriver));
        // Each AI's starting lateral position; a move of more than 3 away from it counts as a lane
        // change.
        float[] firstLane = ais.Select(ai => ai.WayAwareness.posInfo.left).ToArray();
        bool laneChanged = false, drifted = false, onRoad = true;
        Assert.True(PlayerLoop.RunUntil(() =>
        {
            for (int i = 0; i < ais.Length; i++)
            {
                WMSectionPositionInfo pos = ais[i].WayAwareness.posInfo;
                laneChanged |= Mathf.Abs(pos.left - firstLane[i]) > 3f;
                // A drift counts only where the current and next section drift angles add up to
                // something other than 0.
                drifted |= ais[i].IsDrift && ais[i].WayAwareness.CurrentSectionDriftAngle + ais[i].WayAwareness.NextSectionDriftAngle != 0;
                // onRoad stays true only if every AI, on every frame, is more than 0.5 from both
                // sides.
                onRoad &= pos.left > 0.5f && pos.right > 0.5f;
            }
            return race.racer.RaceFinished;
        }, 3000));
        Assert.True(laneChanged && drifted && onRoad);
        // At least one AI must fire nitro on the first lap.
        Assert.Contains(ais, ai => ai.register.laps[0].n2oFireCount > 0);
        Play.NoExceptions();
    }

    [Fact]
    public void HudShowsSpeedLapPositionTimesGapMapAndHeroEvents()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        RaceUI_NGUI ui = race.raceUI;
        WMCar hero = race.racer;
        // After 200 frames, the speed label must parse to more than 100, and the lap label reads
        // 1/1.
        PlayerLoop.Frames(200);
        Assert.True(int.Parse(ui.labelSpeed.text) > 100);
        Assert.Equal("1/1", ui.labelLap.text);
        Assert.Equal((hero.standing + 1) + "/" + race.PlayerCount, ui.labelPosition.text);
        // The first lap label is FormatSeconds of the time in hundredths (7.5 s gives 750), and
        // its text must match 00:0d.dd, which is a time under 10 seconds.
        Assert.Equal(RaceUIBase.FormatSeconds(1, (int)(hero.timeRecords[0] * 100f)), ui.labelTimes[0].text);
        Assert.Matches(@"^00:0\d\.\d\d$", ui.labelTimes[0].text);
        Assert.Equal(race.cars.Length, race.cars.Count(c => c.mapIndicator != null && c.mapIndicator.gameObject.activeSelf));

        // The gap meter shows exactly when some car stands right behind the hero.
        WMCar behind = race.cars.FirstOrDefault(c => c.standing == hero.standing + 1);
        Assert.Equal(behind != null, ui.nextCarMeter.gameObject.activeSelf);
        Play.Click(ui.btn_N20Fire);
        // A nitro fire tints the screen overlay with color_screen_nitro_red.
        Assert.Equal(RaceUI_NGUI.color_screen_nitro_red, (Color32)ui.scrNitro.texture.color);
        Play.NoExceptions();
    }

    [Fact]
    public void PauseStopsTheCarsAndResumeGoesOnAfterTheCountdown()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        PlayerLoop.Frames(60);
        // Pause takes effect in the click itself, with Status Paused and timeScale 0; the pause
        // view appears within 2 frames.
        Play.Click(race.raceUI.btnPause);
        Assert.Equal(RaceStatus.Paused, race.Status);
        Assert.Equal(0f, Time.timeScale);
        PlayerLoop.Frames(2);
        NewPauseController pause = Object.FindObjectOfType<NewPauseController>();
        Assert.NotNull(pause);
        // Thirty paused frames must leave every PassDistance exactly unchanged.
        float[] stopped = race.cars.Select(c => c.PassDistance).ToArray();
        PlayerLoop.Frames(30);
        Assert.Equal(stopped, race.cars.Select(c => c.PassDistance).ToArray());

        // Continue switches to Resume, the countdown shows 3, and the pause view is destroyed,
        // which Unity's == null reports on a destroyed object.
        Play.Click(pause.btnContinue);
        Assert.Equal(RaceStatus.Resume, race.Status);
        PlayerLoop.Frames(2);
        Assert.Equal("3", race.raceUI.resumeCountdown.labelNum.text);
        Assert.True(pause == null);
        // After 60 more frames the race is still in Resume with no car moved; Racing must follow
        // within another 60 frames, after which every car moves.
        PlayerLoop.Frames(60);
        Assert.Equal(RaceStatus.Resume, race.Status);
        Assert.Equal(stopped, race.cars.Select(c => c.PassDistance).ToArray());
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Racing, 60));
        PlayerLoop.Frames(10);
        Assert.All(race.cars, c => Assert.True(c.PassDistance > stopped[System.Array.IndexOf(race.cars, c)]));
        Play.NoExceptions();
    }

    [Fact]
    public void RestartPutsEveryCarBackOnTheGridAndStartsAgain()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        PlayerLoop.Frames(200);
        Play.Click(race.raceUI.btnPause);
        PlayerLoop.Frames(2);
        Play.Click(Object.FindObjectOfType<NewPauseController>().btnRestart);
        // Restart returns at once to Idle or Ready, with each car on its spawn point, totalTime at
        // 0 and standing equal to its carId.
        Assert.True(race.Status == RaceStatus.Idle || race.Status == RaceStatus.Ready);
        foreach (WMCar car in race.cars)
        {
            Assert.True(Vector3.Distance(race.raceway.GetSpawnPosition(car.carId).position, car.carTransform.position) < 0.01f);
            Assert.Equal(0f, car.totalTime);
            Assert.Equal(car.carId, car.standing);
        }
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Racing, 600));
        PlayerLoop.Frames(30);
        // Each car must be past 1 - (5 + carId / 2 * 10) using integer division: carIds 0 and 1
        // give -4, and 2 and 3 give -14.
        Assert.All(race.cars, car => Assert.True(car.PassDistance > 1f - (5f + car.carId / 2 * 10f)));
        Play.NoExceptions();
    }

    [Fact]
    public void ExitFromThePauseViewReturnsToMainScene()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        PlayerLoop.Frames(30);
        Play.Click(race.raceUI.btnPause);
        PlayerLoop.Frames(2);
        Play.Click(Object.FindObjectOfType<NewPauseController>().btnExit);
        // Exit lands on MainScene with no RaceManager, timeScale back to 1 and sceneIndex 1.
        Assert.True(PlayerLoop.RunUntil(() => Application.loadedLevelName == "MainScene", 300));
        Assert.Null(RaceManager.instance);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1, SceneConstant.sceneIndex);
    }

    [Fact]
    public void TutorialSuspendsTheRaceAtItsStepAndMarksTheGuideFinished()
    {
        RaceManager race = StartLevel(LEVEL_RANK, false);
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Racing, 600));
        TutorialController tutorial = Object.FindObjectOfType<TutorialController>();
        Assert.NotNull(tutorial);
        // With the guides unfinished, the race is suspended soon after Racing, at the
        // ViewTouchTurn step with its first message box shown.
        Assert.True(PlayerLoop.RunUntil(() => race.IsSuspended(), 300));
        AbstractTutorialView step = tutorial.GetCurrentView();
        Assert.IsType<ViewTouchTurn>(step);
        Assert.True(step.isVisible);
        Assert.True(tutorial.msgBoxes[0].root.activeSelf);
        // While suspended, no car moves over 30 frames.
        float[] held = race.cars.Select(c => c.PassDistance).ToArray();
        PlayerLoop.Frames(30);
        Assert.Equal(held, race.cars.Select(c => c.PassDistance).ToArray());

        // A click on the box's button sets GuideFinished_LEVEL_11 and hides the step in the same
        // call.
        Play.Click(tutorial.msgBoxes[0].button);
        Assert.True(RaceConst.GuideFinished_LEVEL_11);
        Assert.False(step.isVisible);
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Racing && !race.IsSuspended() && Time.timeScale > 0f, 200));
        PlayerLoop.Frames(10);
        Assert.True(race.racer.PassDistance > held[race.racer.carId]);
        Play.NoExceptions();
    }

    // ---- rules ----

    [Fact]
    public void StandingsFollowTheDistanceDrivenAndFinishedCarsComeFirst()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        for (int k = 0; k < 5; k++)
        {
            PlayerLoop.Frames(150);
            // After UpdateStandings(true), cars[i].standing must be i, and PassDistance must never
            // grow down the array, checked at five points 150 frames apart.
            race.UpdateStandings(true);
            for (int i = 0; i < race.PlayerCount; i++)
            {
                Assert.Equal(i, race.cars[i].standing);
                if (i > 0) Assert.True(race.cars[i - 1].PassDistance >= race.cars[i].PassDistance);
            }
        }
        // Once at least two cars have finished, the finished cars must come first, in order of
        // total time.
        Assert.True(PlayerLoop.RunUntil(() => race.cars.Count(c => c.RaceFinished) >= 2, 3000));
        race.UpdateStandings(true);
        int finished = race.cars.Count(c => c.RaceFinished);
        Assert.All(race.cars.Take(finished), c => Assert.True(c.RaceFinished));
        for (int i = 1; i < finished; i++) Assert.True(race.cars[i - 1].totalTime <= race.cars[i].totalTime);
    }

    [Fact]
    public void ALapCountsOnlyWhenTheCarCrossesTheStartLineAfterAWholeLap()
    {
        const int level = LevelInfoData.LV_1_3;
        RaceManager race = StartRacing(level);
        WMCar hero = race.racer;
        Assert.Equal(2, RaceManager.levelConfig.circles);
        // Ten past the line on lap 0, the second lap's time label is still hidden.
        Assert.True(PlayerLoop.RunUntil(() => hero.PassDistance > 10f, 300));
        Assert.Equal(0, hero.currentLap);
        Assert.False(race.raceUI.labelTimes[1].gameObject.activeSelf);

        // currentLap turns to 1 within 5 after one full RoadLength; the lap label then reads 2/2
        // and the second time label shows.
        Assert.True(PlayerLoop.RunUntil(() => hero.currentLap == 1, 3000));
        Assert.True(hero.PassDistance >= race.raceway.RoadLength);
        Assert.True(hero.PassDistance < race.raceway.RoadLength + 5f);
        Assert.Equal("2/2", race.raceUI.labelLap.text);
        Assert.True(race.raceUI.labelTimes[1].gameObject.activeSelf);
        float lap1 = hero.timeRecords[0];
        Assert.True(lap1 > 0f);

        // At the finish currentLap stays 1, lap 1's record is unchanged, and the total is the sum
        // of both laps to 2 decimals.
        Assert.True(PlayerLoop.RunUntil(() => hero.RaceFinished, 3000));
        Assert.Equal(1, hero.currentLap);
        Assert.Equal(lap1, hero.timeRecords[0]);
        Assert.Equal(hero.totalTime, hero.timeRecords[0] + hero.timeRecords[1], 2);
        Assert.True(hero.PassDistance >= 2 * race.raceway.RoadLength);
        Play.NoExceptions();
    }

    [Fact]
    public void TimeAttackGivesTwoSegmentsAtTheStartAndOneMoreAtEachGate()
    {
        RaceManager race = StartRacing(LEVEL_TIME);
        LevelInfo level = LevelInfoData.datas[LEVEL_TIME];
        int gates = level.TrackInfo.TimeCheckPoints.Length + 1;
        // The segment divides the third pass-standard time into RoundAmount * gates + 1 parts,
        // where gates is one more than the number of TimeCheckPoints; for example, 1 round, 2
        // checkpoints and 80 s give 80 / (1 * 3 + 1) = 20 s, and the start grants two segments, 40
        // s.
        float segment = level.TimeLimitPassStandard[2] / (level.RoundAmount * gates + 1);
        Assert.Equal(segment, race.cpm.SegmentTime, 3);
        // LeftTime must still be within the first second of the two starting segments.
        Assert.True(race.cpm.LeftTime <= 2 * segment && race.cpm.LeftTime > 2 * segment - 1f);

        int gate = level.TrackInfo.TimeCheckPoints[0];
        Assert.True(PlayerLoop.RunUntil(() => race.racer.PassDistance >= gate, 1500));
        // Once the hero reaches the gate, the next change in LeftTime must be one segment added,
        // less the time since the gate, to 1 decimal.
        float shown = race.cpm.LeftTime;
        float passed = Time.time;
        Assert.True(PlayerLoop.RunUntil(() => race.cpm.LeftTime != shown, 300));
        Assert.Equal(shown + segment - (Time.time - passed), race.cpm.LeftTime, 1);
        Assert.True(race.racer.PassDistance >= level.TrackInfo.TimeCheckPoints[0]);
        // After the first gate, the cpm's three children must be inactive, inactive and active, in
        // that order.
        Assert.Equal(new[] { false, false, true }, race.cpm.transform.Cast<Transform>().Select(t => t.gameObject.activeSelf).ToArray());
    }

    [Fact]
    public void RubberBandSlowsTheAIGroupsOnlyWhenTheHeroFallsFarBehind()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        WMCar[] ais = race.cars.Where(c => c != race.racer).ToArray();
        PlayerLoop.Frames(360);
        // After 360 frames without the hero falling far behind, every AI runs at VelocityRatio 1.
        Assert.All(ais, ai => Assert.Equal(1f, ai.VelocityRatio));

        Input.SetKey(KeyCode.S, true);
        // Braking until every AI is more than 60 ahead, then 40 more frames, must set every AI's
        // ratio to 0.9.
        Assert.True(PlayerLoop.RunUntil(() => ais.All(ai => ai.PassDistance - race.racer.PassDistance > 60f), 600));
        PlayerLoop.Frames(40);
        Input.SetKey(KeyCode.S, false);
        Assert.All(ais, ai => Assert.Equal(0.9f, ai.VelocityRatio));
    }

    [Fact]
    public void RubberBandLetsTheHardAIGoAgainOnceTheHeroPassesTwoThirdsOfTheRace()
    {
        RaceManager race = StartRacing(LEVEL_OUT);
        WMCar hero = race.racer;
        WMCar[] hard = race.cars.Where(c => c.carType == WMCar.CarType.AI_HARD).ToArray();
        // twoThirds is two thirds of the whole race distance: RoadLength times the lap count.
        float twoThirds = race.raceway.RoadLength * RaceManager.levelConfig.circles * 2f / 3f;
        Assert.True(PlayerLoop.RunUntil(() =>
        {
            // Nitro is fired whenever stockNitro allows; the check after the first cut requires
            // both the hero and every AI_HARD car to be among the cars still racing.
            if (!hero.carNitro && hero.stockNitro.CouldFire()) Play.Click(race.raceUI.btn_N20Fire);
            return race.PlayerCount < 8;
        }, 3000));
        Assert.True(race.cars.Take(race.PlayerCount).Contains(hero) && hard.All(ai => race.cars.Take(race.PlayerCount).Contains(ai)));

        Input.SetKey(KeyCode.S, true);
        Assert.True(PlayerLoop.RunUntil(() => hard.All(ai => ai.PassDistance - hero.PassDistance > 60f), 600));
        PlayerLoop.Frames(70);
        Input.SetKey(KeyCode.S, false);
        // While the hero is short of two thirds, the hard AIs are held at 0.9.
        Assert.True(hero.PassDistance < twoThirds);
        Assert.All(hard, ai => Assert.Equal(0.9f, ai.VelocityRatio));

        // Once the hero is past two thirds and 70 frames have passed, each hard AI must be at
        // ratio 1 and more than 10 ahead.
        Assert.True(PlayerLoop.RunUntil(() => hero.PassDistance > twoThirds, 1200));
        PlayerLoop.Frames(70);
        Assert.All(hard, ai => Assert.True(ai.PassDistance > hero.PassDistance + 10f));
        Assert.All(hard, ai => Assert.Equal(1f, ai.VelocityRatio));
    }

    // The touch buttons' sprites in scales of their own (the left brake's drawn smaller in the race UI's
    // prefab): each button, pressed and released, goes back to its own sprite's scale.
    [Fact]
    public void TouchButtonsGoBackToTheirOwnScaleOnRelease()
    {
        PlayerPrefs.DeleteAll();
        GameSettings.GravitySensorEnable = false;
        Play.ToMainScene();
        RaceConst.GuideFinished_LEVEL_11 = true;
        ((GameObject)Resources.Load("Prefab/Race/RaceUI")).GetComponent<RaceUI_NGUI>().btnBrakeLeft.spriteTarget.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
        LevelView map = LevelInfoController.instance.GetComponent<LevelView>();
        Play.Click(map.itemGrid.transform.GetChild(0).GetComponent<ItemChapterWidget>().itemLevels[0]);
        Assert.True(PlayerLoop.RunUntil(() => RaceManager.instance != null && RaceManager.instance.Status == RaceStatus.Racing, 900));
        RaceUI_NGUI ui = (RaceUI_NGUI)RaceManager.instance.raceUI;

        RaceUI_ButtonX[] buttons = { ui.btnTurnLeft, ui.btnTurnRight, ui.btnBrakeLeft, ui.btnBrakeRight };
        KeyCode[] keys = { KeyCode.A, KeyCode.D, KeyCode.S, KeyCode.W };
        // Each button's starting scale is taken, and keys A, D, S and W press the buttons in that
        // order.
        Vector3[] scales = buttons.Select(b => b.spriteTarget.cachedTransform.localScale).ToArray();
        Assert.Equal(new Vector3(0.8f, 0.8f, 1f), scales[2]);
        Assert.Equal(Vector3.one, scales[3]);
        for (int i = 0; i < buttons.Length; i++)
        {
            Input.SetKey(keys[i], true);
            PlayerLoop.Frame();
            // A held key must change its button's scale within one frame, and the release must
            // bring back exactly that button's starting scale.
            Assert.NotEqual(scales[i], buttons[i].spriteTarget.cachedTransform.localScale);
            Input.SetKey(keys[i], false);
            PlayerLoop.Frame();
            Assert.Equal(scales[i], buttons[i].spriteTarget.cachedTransform.localScale);
        }
        Play.NoExceptions();
    }
}
