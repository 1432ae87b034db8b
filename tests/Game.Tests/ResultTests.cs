using UnityEngine;
using Xunit;

[Collection("Game")]
public class ResultTests
{
    // The registers a finished race leaves: one for each car, in the order of the standings
    // (RaceStatusStoped after UpdateStandings), the hero's at its standing, each filled as
    // RaceRegister.UpdateResult fills it; the level selected and the race configured as a race start
    // sets them (CarController.StartGameInvoke).
    private static RaceRegister[] Finish(int levelId, int heroStanding, float heroTime)
    {
        LevelInfoManager.SetSelectedLevelInfo(levelId);
        LevelInfo level = RaceGhostManager.currentLevelInfo = LevelInfoManager.GetSelectedLevelInfo();
        VehicleInfo hero = new VehicleInfo(true, GameSettings.HeroName, GameSettings.HeroHead, CarInfoManager.GetCurrentCarInfo());
        RaceManager.levelConfig = RaceConfig.GetLevelConfig(level, hero);
        int circles = RaceManager.levelConfig.circles;
        RaceRegister[] registers = new RaceRegister[RaceManager.GetStartPlayerCount()];
        for (int i = 0, ai = 0; i < registers.Length; i++)
        {
            RaceRegister register = registers[i] = new RaceRegister(i == heroStanding ? hero : RaceManager.levelConfig.AIs[ai++], 0);
            register.standing = i;
            register.finishedStatus = (int)RaceFinishedStatus.Finished;
            register.isFinishedLaps = true;
            register.currentLap = circles - 1;
            register.totalTime = heroTime + 2f * (i - heroStanding);
            for (int lap = 0; lap < circles; lap++)
            {
                register.laps[lap].time = register.totalTime / circles;
                register.laps[lap].n2oFireCount = 1;
                register.laps[lap].crashRoadSideCount = 2;
            }
        }
        return registers;
    }

    private static void AssertNoException()
    {
        Assert.DoesNotContain(Debug.Logs, line => line.StartsWith("Exception"));
    }

    [Fact]
    public void Scratch()
    {
        PlayerPrefs.DeleteAll();
        Play.ToMainScene();
        Debug.Logs.Clear();
        RaceRegister[] registers = Finish(LevelInfoData.LV_1_1, 0, 70f);
        NewResultController.Create(registers);
        PlayerLoop.Frames(10);
        foreach (string l in Debug.Logs) System.Console.WriteLine(l.Length > 3000 ? l.Substring(0,3000) : l);
        AssertNoException();
    }
}
