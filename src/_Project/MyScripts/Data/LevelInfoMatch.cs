/// <summary>
/// 对战（奖杯赛）关卡信息：赛道、方向、圈数由对战决定，成绩按对战Id保存
/// </summary>
public class LevelInfoMatch : LevelInfo
{
    // 对战不属于任何章节
    private const int CHAPTER_NONE = -1;

    private int mMatchId;
    private float mRecordTime;

    /// <summary>
    /// 对战关卡
    /// </summary>
    /// <param name="id">关卡Id</param>
    /// <param name="gid">关卡GID</param>
    /// <param name="matchId">对战Id</param>
    /// <param name="raceTypeId">比赛模式</param>
    /// <param name="trackId">赛道Id</param>
    /// <param name="direction">方向(1 正向 其它 反向)</param>
    /// <param name="roundAmount">圈数</param>
    /// <param name="recordTime">本对战的最好成绩（秒），&lt;=0 表示没有</param>
    public LevelInfoMatch(int id, int gid, int matchId, int raceTypeId, int trackId, int direction, int roundAmount, float recordTime)
        : base(id, gid, CHAPTER_NONE, raceTypeId, trackId, direction, roundAmount,
            LimitInfoData.LIMIT_NONE, 0, -1, new float[3], 0, 0, new int[3], new int[3], 0, 0, 0, 0)
    {
        mMatchId = matchId;
        mRecordTime = recordTime;
    }

    // 最好成绩（秒），按对战Id保存
    public override float RecordTime
    {
        // Held in memory rather than PlayerPrefs.
        get { return mRecordTime; }
        set
        {
            // Unlike the base setter, every assignment overwrites and is passed on, including
            // slower or non-positive times.
            mRecordTime = value;
            EntityAwardRank.SetUserRecode(mMatchId, value);
        }
    }
}
