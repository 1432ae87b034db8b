/// <summary>
/// Fixed table of the seven vehicle limit types. Each LIMIT_ constant equals its entry's position,
/// so LevelInfo.LimitType can index datas directly; the third argument is the string id that
/// LimitInfo.Hint resolves.
/// </summary>
public class LimitInfoData
{
    public const int LIMIT_NONE = 0;            // 不限
    public const int LIMIT_CAR_SHOW = 1;        // 推荐车辆
    public const int LIMIT_CLASS_SHOW = 2;      // 推荐级别
    public const int LIMIT_CAR_FORCE = 3;       // 限定车辆
    public const int LIMIT_CLASS_FORCE = 4;     // 限定级别及以上
    public const int LIMIT_CAR_ONLY = 5;        // 奖杯赛限定车辆
    public const int LIMIT_CLASS_ONLY = 6;      // 奖杯赛限定级别

    /// <summary>
    /// Equals the table's length, 7.
    /// </summary>
    public const int _ID_MAX = 7;

    /// <summary>
    /// 配置表中的配置的内容
    /// </summary>
    public static readonly LimitInfo[] datas ={
        new LimitInfo(LIMIT_NONE, 0, 381),
        new LimitInfo(LIMIT_CAR_SHOW, 1, 101),
        new LimitInfo(LIMIT_CLASS_SHOW, 2, 100),
        new LimitInfo(LIMIT_CAR_FORCE, 3, 103),
        new LimitInfo(LIMIT_CLASS_FORCE, 4, 102),
        new LimitInfo(LIMIT_CAR_ONLY, 5, 106),
        new LimitInfo(LIMIT_CLASS_ONLY, 6, 105),
    };
}
