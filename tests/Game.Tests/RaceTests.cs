using System.Linq;
using UnityEngine;
using Xunit;

// Issue 11: the race, from a level to the finish in each mode, on the Player's track scenes and prefabs.
[Collection("Game")]
public class RaceTests
{
    public const int LEVEL_RANK = LevelInfoData.LV_1_1;
    public const int LEVEL_TIME = LevelInfoData.LV_1_2;
    public const int LEVEL_OUT = LevelInfoData.LV_1_4;

    // ---- set-up ----

    // From MainScene, the level map's start of the level with the current car, as
    // LevelInfoController.ShowCarSelectInvoke does it; then frames until the track's race is idle.
    public static RaceManager StartLevel(int levelId, bool tutorialDone = true)
    {
        Play.ToMainScene();
        Debug.Logs.Clear();
        if (tutorialDone)
        {
            RaceConst.GuideFinished_LEVEL_11 = RaceConst.GuideFinished_LEVEL_12 = RaceConst.GuideFinished_LEVEL_13 = true;
        }
        LevelInfoManager.SetSelectedLevelInfo(levelId);

        CarInfo carInfo = CarInfoManager.GetCurrentCarInfo();
        LevelInfo levelInfo = RaceGhostManager.currentLevelInfo = LevelInfoManager.GetSelectedLevelInfo();
        AIInfo[] aiInfos = AIInfoManager.GetAIInfosByLevelId(levelInfo.Id);
        VehicleInfo heroCar = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, carInfo);
        RaceGhostManager.StartNornalLevel(RaceConfig.GetLevelConfig(levelInfo, heroCar), heroCar, aiInfos.Length + 1, true);

        Assert.True(PlayerLoop.RunUntil(() => RaceManager.instance != null && RaceManager.instance.cars != null, 300));
        return RaceManager.instance;
    }

    // From the level start to Racing (the camera's countdown over).
    public static RaceManager StartRacing(int levelId)
    {
        RaceManager race = StartLevel(levelId);
        Assert.True(PlayerLoop.RunUntil(() => race.Status == RaceStatus.Racing, 600));
        return race;
    }

    // A lap race of the first level run to the hero's finish: the registers filled.
    public static RaceManager RunLapRace()
    {
        RaceManager race = StartRacing(LEVEL_RANK);
        Assert.True(PlayerLoop.RunUntil(() => race.racer.RaceFinished, 3000));
        PlayerLoop.Frame();
        return race;
    }

    static void NoExceptions()
    {
        string[] exceptions = Debug.Logs.Where(l => l.StartsWith("Exception")).ToArray();
        if (exceptions.Length > 0) Assert.Fail(string.Join("\n", exceptions));
    }

    // ---- jobs ----

    [Fact]
    public void LapRaceRunsToTheFinishWithRegistersFilled()
    {
        RaceManager race = RunLapRace();
        NoExceptions();
        Assert.Equal(RaceConst.RACE_FINISHED_SUCCESS, race.finishedStatus);
        Assert.Equal(LevelInfoData.datas[LEVEL_RANK].RoundAmount, RaceManager.levelConfig.circles);
        Assert.Equal(AIInfoManager.GetAIInfosByLevelId(LEVEL_RANK).Length + 1, race.registers.Length);

        RaceRegister[] byStanding = race.registers.OrderBy(r => r.standing).ToArray();
        Assert.Equal(Enumerable.Range(0, byStanding.Length), byStanding.Select(r => r.standing));
        for (int i = 1; i < byStanding.Length; i++) Assert.True(byStanding[i - 1].totalTime <= byStanding[i].totalTime);
        RaceRegister hero = race.racer.register;
        Assert.Same(RaceManager.heroVehicle, hero.vehicle);
        Assert.True(hero.isFinishedLaps);
        Assert.Equal(hero.totalTime, hero.laps[0].time, 3);
        Assert.All(race.registers, r => Assert.True(r.laps[0].time > 0f));
    }
}
