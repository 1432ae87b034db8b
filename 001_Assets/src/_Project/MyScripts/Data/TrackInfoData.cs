public class TrackInfoData
{
    public const int TRACK_CITY = 0;
    public const int TRACK_COAST = 1;
    public const int TRACK_MOUNTAIN = 2;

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
            new int[] { 300, 900, 1500, 2100 },
            new string[] { "M", "LR", "M", "LMR" },
            new int[] { 800, 1600 }
            ),
        new TrackInfo(
            TRACK_COAST,
            40002,                          // GlobalID[40002]: 海滨公路
            702,
            "Track02",
            "track02",
            new int[] { 400, 1100, 1800, 2500 },
            new string[] { "L", "M", "R", "LMR" },
            new int[] { 900, 1800 }
            ),
        new TrackInfo(
            TRACK_MOUNTAIN,
            40003,                          // GlobalID[40003]: 盘山公路
            703,
            "Track03",
            "track03",
            new int[] { 350, 1000, 1700, 2400 },
            new string[] { "LR", "M", "LR", "M" },
            new int[] { 850, 1700 }
            ),
    };
}
