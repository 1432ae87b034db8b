/*
 * Checks the record file the game writes during a race and what the game does with it: the header
 * and frames as the game's Playback reader returns them, the ghost replay after a finish, a
 * downloaded record watched for the award rank, and short or knock-out records. Each test instance
 * points Playback.Filepath at a temp file of its own process, and Dispose deletes that file and
 * puts the game's path back. Ghosts are matched to recorded frames by their positions, and races
 * are set up with RaceTests' helpers.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Issue 13: the race's record file, its replay after the race and the watching of a downloaded record.
[Collection("Game")]
public class ReplayTests : System.IDisposable
{
    /// <summary>
    /// The game's path, taken before the constructor replaces it, so that Dispose can restore it.
    /// </summary>
    readonly string gameFilepath = Playback.Filepath;

    // a record file of this test run's own
    public ReplayTests()
    {
        // The process id in the name keeps test processes that run side by side on separate files.
        Playback.Filepath = Path.Combine(Path.GetTempPath(), "replay-tests-" + System.Environment.ProcessId + ".bin");
    }

    public void Dispose()
    {
        File.Delete(Playback.Filepath);
        Playback.Filepath = gameFilepath;
    }

    // ---- set-up ----

    // The record's header, as the game reads it back.
    class Head
    {
        /// <summary>
        /// Filled by ref from ReadRecodeHead; gids, paints, names and speeds hold one entry per
        /// car, and times holds one per lap.
        /// </summary>
        public int cars, dir, track, laps;
        public ArrayList times = new ArrayList(), gids = new ArrayList(), paints = new ArrayList(), names = new ArrayList(), speeds = new ArrayList();
        public Playback.ReadError error;
    }

    static Head ReadHead()
    {
        Head h = new Head();
        h.error = new Playback().ReadRecodeHead(ref h.cars, ref h.dir, ref h.track, ref h.laps, ref h.times, ref h.gids, ref h.paints, ref h.names, ref h.speeds);
        return h;
    }

    // Every frame of the record, read back by the game's reader one at a time (each car's data, by car id;
    // the pickups' state, 1 = on the track).
    static List<PBData[]> ReadFrames(List<int[]> pickups = null)
    {
        // The header's car count sizes each frame as it is read.
        int cars = ReadHead().cars;
        Playback reader = new Playback();
        List<PBData[]> frames = new List<PBData[]>();
        ArrayList data = new ArrayList(), nitro = new ArrayList();
        // The first read passes time 0 and every later read passes float.MaxValue; the loop stops
        // at the first result other than READ_ERROR_NONE, and each frame is copied into an array
        // as soon as it is read.
        for (float time = 0f; reader.ReadRecodeBody(cars, time, ref data, ref nitro, false) == Playback.ReadError.READ_ERROR_NONE; time = float.MaxValue)
        {
            frames.Add(data.Cast<PBData>().ToArray());
            if (pickups != null) pickups.Add(nitro.Cast<int>().ToArray());
        }
        return frames;
    }

    static Vector3[] Positions(RaceManager race)
    {
        // Ordered by carId, matching the per-car order of PBData in a frame.
        return race.cars.OrderBy(c => c.carId).Select(c => c.carTransform.position).ToArray();
    }

    // The recorded frame that every ghost is at (found by the hero's position).
    static int RecordedFrame(RaceManager race, List<PBData[]> frames)
    {
        Vector3[] ghosts = Positions(race);
        // The hero's position, the last one, finds the frame, and then every ghost must sit
        // exactly where that frame puts it.
        int k = frames.FindIndex(f => f.Last().World == ghosts.Last());
        Assert.True(k >= 0);
        Assert.Equal(frames[k].Select(d => d.World), ghosts);
        return k;
    }

    // From a lap race's finish to the replay's first frame (the ghosts racing).
    static RaceManager RunToReplay(out RaceRegister[] saved)
    {
        RaceManager race = RaceTests.RunLapRace();
        saved = race.registers;
        // After the finish, the same RaceManager switches to the replay: IsNormal goes false and
        // Status is Racing again.
        Assert.True(PlayerLoop.RunUntil(() => !RaceManager.IsNormal && race.Status == RaceStatus.Racing, 300));
        return race;
    }

    // A lap race run to its end, then the downloaded record's start, as the award-rank match tab does it
    // once the file is in place; frames until the track's race is idle.
    static RaceManager StartWatching()
    {
        RaceTests.RunLapRace();
        Play.ToMainScene();
        // The record that StartGhostsGame plays is the one the lap race just wrote, and these two
        // settings give it the award-rank state to start from.
        SceneConstant.isAwardRank = true;
        AwardRankManager.CurrentEntity = new EntityAwardRank { matchId = 7, awardList = new List<EntityAwardRankResult> { new EntityAwardRankResult { award = "100" } } };
        Debug.Logs.Clear();
        RaceGhostManager.StartGhostsGame();
        Assert.True(PlayerLoop.RunUntil(() => RaceManager.instance != null && RaceManager.instance.cars != null, 300));
        return RaceManager.instance;
    }

    // ---- jobs ----

    [Fact]
    public void RaceRecordsEachCarsPositionsEveryThreeHundredthsOfASecond()
    {
        RaceManager race = RaceTests.StartRacing(RaceTests.LEVEL_RANK);
        Dictionary<float, Vector3[]> seen = new Dictionary<float, Vector3[]>();
        // Positions are keyed by the hero's totalTime on each frame before the finish, so recorded
        // frames can be matched to them by CurrentTime.
        for (int i = 0; i < 3000 && !race.racer.RaceFinished; i++)
        {
            PlayerLoop.Frame();
            if (!race.racer.RaceFinished) seen[race.racer.totalTime] = Positions(race);
        }
        Play.NoExceptions();

        List<PBData[]> frames = ReadFrames();
        Assert.All(frames, f => Assert.Equal(race.cars.Length, f.Length));
        // Frames at time 0 are dropped, and the rest must average 0.03 apart; for example, 101
        // times from 0.03 to 3.03 give 3.00 / 100 = 0.03.
        float[] times = frames.Select(f => f.Last().CurrentTime).Where(t => t > 0f).ToArray();
        Assert.Equal(0.03f, (times.Last() - times.First()) / (times.Length - 1), 3);
        Assert.Equal(race.racer.totalTime, times.Last(), 4);

        PBData[][] checkable = frames.Where(f => f.Last().CurrentTime > 0f && seen.ContainsKey(f.Last().CurrentTime)).ToArray();
        // More than a fifth of the recorded frames must match a seen time exactly, and each of
        // those must hold the positions seen at that time.
        Assert.True(checkable.Length > times.Length / 5);
        Assert.All(checkable, f => Assert.Equal(seen[f.Last().CurrentTime], f.Select(d => d.World)));
    }

    [Fact]
    public void ReplayMovesGhostsThroughTheRecordedFramesThenShowsTheResultWithTheSavedRegisters()
    {
        RaceManager race = RunToReplay(out RaceRegister[] saved);
        Assert.All(race.cars, c => Assert.IsType<WMCar_Ghost>(c));
        List<int[]> pickups = new List<int[]>();
        List<PBData[]> frames = ReadFrames(pickups);
        Transform points = race.npm.transform;
        // At least one frame must record some pickup as gone, with a 0.
        Assert.Contains(pickups, p => p.Take(points.childCount).Contains(0));
        int matched = 0, last = -1;
        while (race.Status == RaceStatus.Racing && matched < 3000)
        {
            PlayerLoop.Frame();
            int k = RecordedFrame(race, frames);
            // The matched frame never moves back.
            Assert.True(k >= last);
            Assert.Equal(frames[k].Last().DriftNitroProgress, RaceGhostManager.DriftNitroProgress);
            // the reader's pickups come from the last frame it read, which may be the one after k
            int[] shown = Enumerable.Range(0, points.childCount).Select(i => points.Find(i.ToString()).gameObject.activeSelf ? 1 : 0).ToArray();
            Assert.True(shown.SequenceEqual(pickups[k].Take(shown.Length)) || (k + 1 < pickups.Count && shown.SequenceEqual(pickups[k + 1].Take(shown.Length))));
            last = k;
            matched++;
            // On the 100th frame the pause button is hidden, and an application pause leaves the
            // replay Racing.
            if (matched == 100)
            {
                Assert.False(race.raceUI.btnPause.gameObject.activeInHierarchy);
                PlayerLoop.ApplicationPause(true);
                PlayerLoop.Frame();
                Assert.Equal(RaceStatus.Racing, race.Status);
            }
        }
        Play.NoExceptions();
        // The replay must get past 90% of the frames (over 450 of 500, for example) before it
        // stops, and it keeps the registers saved at the finish.
        Assert.True(last > frames.Count * 9 / 10, last + " of " + frames.Count);
        Assert.Equal(RaceStatus.Stoped, race.Status);
        Assert.Same(saved, race.registers);
    }

    [Fact]
    public void DownloadedRecordStartsItsTrackWithTheRecordedCarsAndEndsOnTheAwardRankScreen()
    {
        RaceManager race = StartWatching();
        Head head = ReadHead();
        LevelInfoMatch level = Assert.IsType<LevelInfoMatch>(RaceGhostManager.currentLevelInfo);
        // The track, lap count, scene, car count, car gids and names all come from the header.
        Assert.Equal(head.track, level.TrackInfo.GID);
        Assert.Equal(head.laps, RaceManager.levelConfig.circles);
        Assert.Equal(TrackInfoData.datas.First(t => t.GID == head.track).ModelName, Application.loadedLevelName);
        WMCar[] cars = race.cars.OrderBy(c => c.carId).ToArray();
        Assert.Equal(head.cars, cars.Length);
        Assert.All(cars, c => Assert.IsType<WMCar_Ghost>(c));
        Assert.Equal(head.gids.Cast<int>(), cars.Select(c => c.carGid));
        // Trailing NUL characters are trimmed from both sides of the name comparison.
        Assert.Equal(head.names.Cast<string>().Select(n => n.TrimEnd('\0')), cars.Select(c => c.register.vehicle.namePlayer.TrimEnd('\0')));

        List<PBData[]> frames = ReadFrames();
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Racing, 600));
        PlayerLoop.Frames(200);
        // After 200 racing frames, the ghosts must still sit on some recorded frame.
        RecordedFrame(race, frames);
        Play.NoExceptions();

        // The end of the record goes back to MainScene with sceneIndex 3.
        Assert.True(PlayerLoop.RunUntil(() => Application.loadedLevelName == "MainScene", 3000));
        Assert.Equal(3, SceneConstant.sceneIndex);
    }

    // ---- rules ----

    [Fact]
    public void RecordHeaderHoldsTheRaceAndItsCarsTheLapTimesAndEndsWithTheEndMark()
    {
        RaceManager race = RaceTests.RunLapRace();
        Head head = ReadHead();
        Assert.Equal(Playback.ReadError.READ_ERROR_NONE, head.error);
        Assert.Equal(race.cars.Length, head.cars);
        Assert.Equal(RaceManager.levelConfig.info.TrackInfo.GID, head.track);
        // dir is 0 for Reverse and 1 otherwise.
        Assert.Equal(RaceManager.levelConfig.direction == RaceConst.RoadDirection.Reverse ? 0 : 1, head.dir);
        Assert.Equal(RaceManager.levelConfig.circles, head.laps);
        Assert.Equal(race.racer.register.laps.Take(head.laps).Select(l => l.time), head.times.Cast<float>());
        WMCar[] cars = race.cars.OrderBy(c => c.carId).ToArray();
        Assert.Equal(cars.Select(c => c.carGid), head.gids.Cast<int>());
        Assert.Equal(cars.Select(c => c.carPaint), head.paints.Cast<int>());
        Assert.Equal(cars.Select(c => c.topSpeed), head.speeds.Cast<float>());
        Assert.Equal(cars.Select(c => c.playerName), head.names.Cast<string>().Select(n => n.TrimEnd('\0')));

        byte[] file = File.ReadAllBytes(Playback.Filepath);
        // The file ends with "END\0\0" in UTF-16, which is 10 bytes.
        Assert.Equal("END\0\0", System.Text.Encoding.Unicode.GetString(file, file.Length - 10, 10));
        // The frame bytes are what is left after the 10-byte end mark, 19 bytes, and 62 bytes per
        // car (4 cars leave length - 10 - 19 - 248). They must equal the frames as read: 4 + 6
        // bytes each, plus 13 per car with Hide set and 28 per car without it.
        int frameBytes = file.Length - 10 - 19 - head.cars * 62;
        Assert.Equal(frameBytes, ReadFrames().Sum(f => 4 + f.Sum(d => d.Hide ? 13 : 28) + 6));
    }

    [Fact]
    public void RecordCutShortIsNotReplayedAndTheResultFollowsWithTheSavedRegisters()
    {
        RaceManager race = RaceTests.RunLapRace();
        RaceRegister[] saved = race.registers;
        byte[] file = File.ReadAllBytes(Playback.Filepath);
        // Keeping only the first half of the file makes the header read return
        // READ_ERROR_NOT_COMPLETE.
        File.WriteAllBytes(Playback.Filepath, file.Take(file.Length / 2).ToArray());
        Assert.Equal(Playback.ReadError.READ_ERROR_NOT_COMPLETE, ReadHead().error);

        // With the record cut short, the race goes to Stoped with no ghosts and with the saved
        // registers, and a later StartGhostsGame keeps the same RaceManager.
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Stoped, 300));
        Assert.Same(saved, race.registers);
        Assert.All(race.cars, c => Assert.IsNotType<WMCar_Ghost>(c));
        Play.NoExceptions();

        RaceGhostManager.StartGhostsGame();
        PlayerLoop.Frame();
        Assert.Same(race, RaceManager.instance);
    }

    [Fact]
    public void ReplayOfAnEliminationRaceEndsWhenTheHerosGhostIsKickedOut()
    {
        RaceManager race = RaceTests.StartRacing(RaceTests.LEVEL_OUT);
        // Waits up to 6000 frames for the hero to be knocked out.
        Assert.True(PlayerLoop.RunUntil(() => race.finishedStatus == RaceConst.RACE_FINISHED_OUT, 6000));
        RaceRegister[] saved = race.registers;
        Assert.True(PlayerLoop.RunUntil(() => !RaceManager.IsNormal, 300));
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Stoped, 6000));
        Play.NoExceptions();
        // The replay ends with fewer players than cars and the hero's car deactivated.
        Assert.True(race.PlayerCount < race.cars.Length);
        Assert.False(race.racer.gameObject.activeSelf);
        Assert.Same(saved, race.registers);
    }

    // The replay of a knock-out race that the hero survives: its frames hold every car, the knocked-out too,
    // so the cars that the replay knocks out don't change how they are read, and it runs to its end.
    [Fact]
    public void ReplayOfAnEliminationRaceTheHeroSurvivesRunsToItsEnd()
    {
        Play.Fresh();
        Play.ToMainScene();
        CarInfo car = CarInfoManager.GetCurrentCarInfo();
        // The car's two private level fields are saved through reflection and written back in
        // finally, so the upgrades don't outlast this test.
        System.Reflection.FieldInfo[] levels = new[] { "mCurrentMaxSpeedLevel", "mCurrentAcceleLevel" }
            .Select(name => typeof(CarInfo).GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)).ToArray();
        object[] saved = levels.Select(f => f.GetValue(car)).ToArray();
        try
        {
            // a car fast enough to outlast the knock-outs
            while (car.CurrentMaxSpeedLevel < 3) car.UpgradeImmediately("");
            RaceManager race = RaceTests.StartRacing(RaceTests.LEVEL_OUT);
            Assert.True(PlayerLoop.RunUntil(() => race.racer.RaceFinished, 8000));
            Assert.True(race.PlayerCount < race.cars.Length);
            Assert.True(PlayerLoop.RunUntil(() => !RaceManager.IsNormal, 600));
            Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Stoped, 6000));
            Play.NoExceptions();
        }
        finally
        {
            for (int i = 0; i < levels.Length; i++) levels[i].SetValue(car, saved[i]);
        }
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void TouchOrBackEndsTheReplayWithTheSavedRegisters(bool touch)
    {
        RaceManager race = RunToReplay(out RaceRegister[] saved);
        PlayerLoop.Frames(30);
        // The touch lands at (400, 240); either the touch or Escape must move Status to
        // StopAfterGamePB within one frame.
        if (touch) Input.SetTouches(new Touch(0, new Vector2(400, 240), TouchPhase.Began));
        else Input.SetKey(KeyCode.Escape, true);
        PlayerLoop.Frame();
        Play.NoExceptions();
        Assert.Equal(RaceStatus.StopAfterGamePB, race.Status);
        Assert.Same(saved, race.registers);
    }

    [Fact]
    public void RestartWhileWatchingARecordStartsANormalRaceOnTheSameTrack()
    {
        RaceManager race = StartWatching();
        string track = Application.loadedLevelName;
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Racing, 600));
        PlayerLoop.Frames(30);
        // RestartRace during a watched record switches to a normal race with a hero and no ghosts,
        // on the same scene; the hero must then move more than 1 in 60 frames.
        race.raceUI.RestartRace();
        Assert.True(RaceManager.IsNormal);
        Assert.Contains(race.cars, c => c is WMCar_Hero);
        Assert.DoesNotContain(race.cars, c => c is WMCar_Ghost);
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Racing, 600));
        Vector3 start = race.racer.transform.position;
        PlayerLoop.Frames(60);
        Play.NoExceptions();
        Assert.Equal(track, Application.loadedLevelName);
        Assert.True(Vector3.Distance(start, race.racer.transform.position) > 1f);
    }

    // The replay's cameras with an empty slot (unassigned, or its camera gone) beside a camera at the hero's
    // start: the view goes to that camera while the hero's ghost is near it and back to the car camera after.
    [Fact]
    public void ReplayCamerasSwitchPastAnEmptySlot()
    {
        RaceManager race = RaceTests.RunLapRace();
        EnvCameraManager manager = RaceGhostManager.envCameraManager;
        // Env0 is a camera at the hero's spawn point, and the null second slot is the empty one.
        GameObject start = new GameObject("Env0");
        start.AddComponent<Camera>();
        start.transform.position = race.raceway.GetSpawnPosition(race.racer.carId).position;
        manager.envCameras = new EnvCamera[] { start.AddComponent<EnvCamera>(), null };
        Assert.True(PlayerLoop.RunUntil(() => !RaceManager.IsNormal && race.Status == RaceStatus.Racing, 300));
        GameObject carView = race.carCamera.gameObject;
        bool shown = false;
        // shown latches the first frame the car camera is off, and the wait ends once it is on
        // again.
        Assert.True(PlayerLoop.RunUntil(() => (shown |= !carView.activeSelf) && carView.activeSelf, 3000));
        Play.NoExceptions();
        // Afterwards no environment camera is current, which GetCurrentCameraId reports as -1.
        Assert.Equal(-1, manager.GetCurrentCameraId());
    }
}
