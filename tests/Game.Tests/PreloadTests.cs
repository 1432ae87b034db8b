/*
 * Starts the preload scene from a reset PlayerLoop, runs it until MainScene is loaded, and then
 * checks what GameSettings holds. The checks cover the starting coin and N2O counts, a first
 * launch time that is stored in PlayerPrefs and kept across a second start, spending that never
 * goes below zero, and a control way that stays on keys until a gravity sensor is seen. Each test
 * empties PlayerPrefs first, so the starting values come from an empty store.
 */
using UnityEngine;
using Xunit;

[Collection("Game")]
public class PreloadTests
{
    /// <summary>
    /// Clears GameSettings.isLoaded before building the scene, so each call starts the settings
    /// from an unloaded state; the test fails if MainScene isn't up within 300 loop runs.
    /// </summary>
    private static PreloadView StartGame()
    {
        PlayerLoop.Reset();
        GameSettings.isLoaded = false;
        PreloadView view = PreloadScene.Build();
        Assert.True(PlayerLoop.RunUntil(() => Application.loadedLevelName == "MainScene", 300));
        return view;
    }

    [Fact]
    public void PreloadLoadsTheSettingsAndMainSceneAndKeepsTheFirstLaunchTime()
    {
        PlayerPrefs.DeleteAll();
        PreloadView view = StartGame();

        // The labels are read after MainScene has loaded, so they hold the preload view's last
        // state.
        Assert.Equal(i18n.GetString(19), view.labelLoading.text);
        Assert.Equal("100%", view.labelProgress.text);
        // An emptied store starts with 10000 coins and 5 N2O.
        Assert.Equal(10000, GameSettings.CountCoin);
        Assert.Equal(5, GameSettings.CountN2O);
        string firstLaunch = GameSettings.FirstLaunchTime;
        Assert.False(string.IsNullOrEmpty(firstLaunch));
        Assert.Equal(firstLaunch, PlayerPrefs.GetString("first_launch_time"));

        // The second StartGame doesn't clear PlayerPrefs, so the 500 added here must survive the
        // reload (10000 + 500 = 10500), and the first launch time must not be rewritten.
        GameSettings.AddCountCoin(500);
        StartGame();
        Assert.Equal(firstLaunch, GameSettings.FirstLaunchTime);
        Assert.Equal(10500, GameSettings.CountCoin);
    }

    [Fact]
    public void CoinsAndN2OAreNeverSpentBelowZero()
    {
        PlayerPrefs.DeleteAll();
        StartGame();

        // Spending more than the balance returns false and leaves it untouched; spending exactly
        // the balance returns true and leaves 0.
        Assert.False(GameSettings.SubCountCoin(10001));
        Assert.Equal(10000, GameSettings.CountCoin);
        Assert.True(GameSettings.SubCountCoin(10000));
        Assert.Equal(0, GameSettings.CountCoin);

        // 5 + 3 = 8 N2O, so 9 is refused and 8 empties it; the stored count is checked as the
        // string "0".
        GameSettings.AddCountN2O(3);
        Assert.False(GameSettings.SubCountN2O(9));
        Assert.True(GameSettings.SubCountN2O(8));
        Assert.Equal("0", PlayerPrefs.GetString("count_n2o"));
    }

    [Fact]
    public void GravityControlFallsBackToKeysUntilASensorIsSeen()
    {
        PlayerPrefs.DeleteAll();
        StartGame();
        GameSettings.GravitySensorEnable = false;

        // With the sensor flag off, a GRAVITY setting reads back as KEY.
        GameSettings.ControlWay = (int)GameSettings.ControlWayEnum.GRAVITY;
        Assert.Equal((int)GameSettings.ControlWayEnum.KEY, GameSettings.ControlWay);

        // A downward acceleration for one frame, followed by CheckGravitySensor, lets GRAVITY
        // stick and be written to control_way.
        Input.acceleration = new Vector3(0, -1, 0);
        PlayerLoop.Frame();
        GameSettings.CheckGravitySensor();
        GameSettings.ControlWay = (int)GameSettings.ControlWayEnum.GRAVITY;
        Assert.Equal((int)GameSettings.ControlWayEnum.GRAVITY, GameSettings.ControlWay);
        Assert.Equal((int)GameSettings.ControlWayEnum.GRAVITY, PlayerPrefs.GetInt("control_way"));
    }
}
