/// <summary>
/// 屏幕休眠管理：比赛进行时屏幕常亮，暂停、结束时恢复系统设置
/// </summary>
public class SleepModeManager
{
    /// <summary>
    /// 屏幕常亮（同 SleepTimeout.NeverSleep）
    /// </summary>
    private const int NEVER_SLEEP = -1;

    /// <summary>
    /// 按系统设置休眠（同 SleepTimeout.SystemSetting）
    /// </summary>
    private const int SYSTEM_SETTING = -2;

    /// <summary>
    /// Single shared instance; the private constructor prevents others.
    /// </summary>
    public static readonly SleepModeManager instance = new SleepModeManager();

    /// <summary>
    /// Starts at the system setting until preview or countdown asks for never-sleep.
    /// </summary>
    private int sleepTimeout = SYSTEM_SETTING;

    private SleepModeManager()
    {
    }

    /// <summary>
    /// 屏幕常亮
    /// </summary>
    public void ScreenNeverSleep()
    {
        sleepTimeout = NEVER_SLEEP;
    }

    /// <summary>
    /// 恢复系统的休眠设置
    /// </summary>
    public void RestoreSleepMode()
    {
        sleepTimeout = SYSTEM_SETTING;
    }

    /// <summary>
    /// 比赛场景销毁
    /// </summary>
    public void OnGameDestroyed()
    {
        // The instance is static and outlives the race scene, so it is returned to the system
        // setting here.
        RestoreSleepMode();
    }
}
