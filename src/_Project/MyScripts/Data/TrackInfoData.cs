/// <summary>
/// Static table of three tracks. Each TRACK_ constant equals its entry's position, and
/// LevelInfo.TrackInfo indexes datas with the level's track id. Every entry has four nitro points
/// with four matching placement strings, and the same two time checkpoints.
/// </summary>
public class TrackInfoData
{
    public const int TRACK_CITY = 0;
    public const int TRACK_COAST = 1;
    public const int TRACK_MOUNTAIN = 2;

    /// <summary>
    /// Equals the number of entries, 3; a track id at or above it has no entry.
    /// </summary>
    public const int _ID_MAX = 3;

    /// <summary>
    /// 配置表中的配置的内容
    /// </summary>
    public static readonly TrackInfo[] datas ={
        new TrackInfo(
            TRACK_CITY,
            40001,                          // GlobalID[40001]: 城市环线
            701,
            "Track01",
            "track01",
            new int[] { 100, 250, 420, 560 },
            new string[] { "M", "LR", "M", "LMR" },
            new int[] { 230, 460 }
            ),
        new TrackInfo(
            TRACK_COAST,
            40002,                          // GlobalID[40002]: 海滨公路
            702,
            "Track02",
            "track02",
            new int[] { 120, 280, 450, 600 },
            new string[] { "L", "M", "R", "LMR" },
            new int[] { 230, 460 }
            ),
        new TrackInfo(
            TRACK_MOUNTAIN,
            40003,                          // GlobalID[40003]: 盘山公路
            703,
            "Track03",
            "track03",
            new int[] { 110, 260, 430, 580 },
            new string[] { "LR", "M", "LR", "M" },
            new int[] { 230, 460 }
            ),
    };
}
