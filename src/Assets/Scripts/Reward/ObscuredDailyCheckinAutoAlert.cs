/// <summary>
/// 每日签到是否自动弹出（GameSettings.DailyCheckinAutoAlert 的取值）
/// </summary>
public enum ObscuredDailyCheckinAutoAlert
{
    /// <summary>
    /// Stored as an int in GameSettings.DailyCheckinAutoAlert. The toggle and the checkbox treat
    /// any value other than Open as off.
    /// </summary>
    Disable = 0,
    Open = 1,
}
