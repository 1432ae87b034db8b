/// <summary>
/// 比赛模式：0 排名赛 1 计时赛 2 淘汰赛
/// </summary>
public class RaceType
{
    // 排名赛：前三名过关
    public const int LapTrack = RaceTypeData.RACE_RANK;
    // 计时赛：限时内跑完过关
    public const int CountDown = RaceTypeData.RACE_TIME_ATTACK;
    // 淘汰赛：多圈，前两名完赛过关
    public const int MultiLapLimited = RaceTypeData.RACE_OUT;

    /// <summary>
    /// mId matches the entry's index in RaceTypeData.datas, while mGID is a separate value, 50001
    /// to 50003 in that table.
    /// </summary>
    private int mId;
    private int mGID;
    private int mNameStringId;

    public RaceType(int id, int gid, int nameStringId)
    {
        mId = id;
        mGID = gid;
        mNameStringId = nameStringId;
    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    // 模式名称
    public string ModeName
    {
        // Looked up through i18n.GetString on every read rather than cached.
        get { return i18n.GetString(mNameStringId); }
    }
}
