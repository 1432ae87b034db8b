public class RaceTypeData
{
    public const int RACE_RANK = 0;             // 排名赛
    public const int RACE_TIME_ATTACK = 1;      // 计时赛
    public const int RACE_OUT = 2;              // 淘汰赛

    /// <summary>
    /// LevelInfo.RaceType indexes datas by these ids, so entry order must follow the constants.
    /// </summary>
    public const int _ID_MAX = 3;

    /// <summary>
    /// 配置表中的配置的内容
    /// </summary>
    public static readonly RaceType[] datas ={
        new RaceType(RACE_RANK, 50001, 374),            // StringId: 排名赛
        new RaceType(RACE_TIME_ATTACK, 50002, 375),     // StringId: 计时赛
        new RaceType(RACE_OUT, 50003, 376),             // StringId: 淘汰赛
    };
}
