/*
 * Describes one race level from the config tables and keeps the player's progress on it in
 * PlayerPrefs, under keys made of a tag constant followed by the level Id. Ids held in fields are
 * turned into RaceTypeData, TrackInfoData, LimitInfoData and ShopInfoData entries on each read.
 * The progress setters keep only improvements: stars only rise, and a record time is replaced only
 * by a faster one. After a race, SaveRecord stores the car, nitro and crash counts, RecordTime
 * stores the time, and GetRecord packs all of them into an EntityRecord.
 */
using UnityEngine;

/// <summary>
/// 关卡信息
/// </summary>
public class LevelInfo
{
    /// <summary>
    /// Each tag is joined to mId, so level 12 keeps its stars under "LevelUnlockStars12"; two
    /// levels with the same Id would share all their progress.
    /// </summary>
    private const string UNLOCK_STARS_TAG = "LevelUnlockStars";
    private const string RECORD_TIME_TAG = "LevelRecordTime";
    private const string RECORD_CAR_TAG = "LevelRecordCar";
    private const string RECORD_N2O_TAG = "LevelRecordN2O";
    private const string RECORD_CRASH_TAG = "LevelRecordCrash";
    private const string FAIL_TIMES_TAG = "LevelFailTimes";
    private const string SKILL_POINT_OBTAINED_TAG = "LevelSkillPointObtained";
    private const string SKILL_POINT_BY_PLAY_TAG = "LevelSkillPointByPlay";

    /// <summary>
    /// mId keys PlayerPrefs and the lock check, while mGID is what GetRecord reports as levelId and
    /// uses to look up the online race id.
    /// </summary>
    private int mId;
    private int mGID;
    private int mChapterId;
    private int mRaceTypeId;
    private int mTrackId;
    private bool bIsReverse;
    private int mRoundAmount;
    private int mLimitTypeId;
    private int mLimitId;
    private int mTicketShopId;
    private float[] mTimeLimitPassStandard;
    private int mFirstPassRewardCoin;
    private int mFirstPassRewardSkillPoint;
    /// <summary>
    /// CurrentMostCoin and CurrentMostSkillPoint read index 0 of these arrays, so each needs at
    /// least one element.
    /// </summary>
    private int[] mStarRewardCoin;
    private int[] mStarRewardSkillPoint;
    private int mRecordRewardCoin;
    private int mRecordRewardSkillPoint;

    // 胜利奖励氮气、失败补偿金币
    public int winN20;
    public int loseCoin;

    public LevelInfo(
        int id,
        int gid,
        int chapterId,
        int raceTypeId,
        int trackId,
        int direction,
        int roundAmount,
        int limitTypeId,
        int limitId,
        int ticketShopId,
        float[] timeLimitPassStandard,
        int firstPassRewardCoin,
        int firstPassRewardSkillPoint,
        int[] starRewardCoin,
        int[] starRewardSkillPoint,
        int recordRewardCoin,
        int recordRewardSkillPoint,
        int winN20,
        int loseCoin)
    {
        mId = id;
        mGID = gid;
        mChapterId = chapterId;
        mRaceTypeId = raceTypeId;
        mTrackId = trackId;
        // Only direction 1 means forward; 0, 2 or any other value makes the level reverse.
        bIsReverse = (direction != 1);
        mRoundAmount = roundAmount;
        mLimitTypeId = limitTypeId;
        mLimitId = limitId;
        mTicketShopId = ticketShopId;
        // Arrays are kept by reference, not copied, so later changes to the caller's arrays show
        // through the getters.
        mTimeLimitPassStandard = timeLimitPassStandard;
        mFirstPassRewardCoin = firstPassRewardCoin;
        mFirstPassRewardSkillPoint = firstPassRewardSkillPoint;
        mStarRewardCoin = starRewardCoin;
        mStarRewardSkillPoint = starRewardSkillPoint;
        mRecordRewardCoin = recordRewardCoin;
        mRecordRewardSkillPoint = recordRewardSkillPoint;
        this.winN20 = winN20;
        this.loseCoin = loseCoin;
    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    public int ChapterId
    {
        get { return mChapterId; }
    }

    // 本关已获得的赛星数（只保留最多的一次）
    public int UnlockStars
    {
        // Returns 0 for a level never cleared. The setter compares with the stored value, so
        // setting 2 over a stored 3 is ignored, while setting 3 over 2 is saved.
        get { return PlayerPrefs.GetInt(UNLOCK_STARS_TAG + mId, 0); }
        set { if (value > UnlockStars) PlayerPrefs.SetInt(UNLOCK_STARS_TAG + mId, value); }
    }

    // 比赛模式
    public RaceType RaceType
    {
        // Plain array lookups: an id outside the table length throws IndexOutOfRangeException
        // rather than returning null.
        get { return RaceTypeData.datas[mRaceTypeId]; }
    }

    // 赛道
    public TrackInfo TrackInfo
    {
        get { return TrackInfoData.datas[mTrackId]; }
    }

    // 是否反向行驶
    public bool IsReverse
    {
        get { return bIsReverse; }
    }

    // 圈数
    public int RoundAmount
    {
        get { return mRoundAmount; }
    }

    // 车辆限制类型
    public LimitInfo LimitType
    {
        get { return LimitInfoData.datas[mLimitTypeId]; }
    }

    // 限制的车辆Id或级别Id
    public int LimitId
    {
        get { return mLimitId; }
    }

    // 考试门票，普通关卡为null
    public ShopInfo TicketInfo
    {
        // Any negative shop id, such as -1 for ordinary levels, yields null without touching the
        // table.
        get { return mTicketShopId < 0 ? null : ShopInfoData.datas[mTicketShopId]; }
    }

    // 三星、二星与过关的时间标准（秒）
    public float[] TimeLimitPassStandard
    {
        get { return mTimeLimitPassStandard; }
    }

    public int FirstPassRewardCoin
    {
        get { return mFirstPassRewardCoin; }
    }

    public int FirstPassRewardSkilPoint
    {
        get { return mFirstPassRewardSkillPoint; }
    }

    // 按 3 - 星数 取：[0] 三星 [1] 二星 [2] 一星
    public int[] StarRewardCoin
    {
        get { return mStarRewardCoin; }
    }

    public int[] StarRewardSkillPoint
    {
        get { return mStarRewardSkillPoint; }
    }

    public int RecordRewardCoin
    {
        get { return mRecordRewardCoin; }
    }

    public int RecordRewardSkillPoint
    {
        get { return mRecordRewardSkillPoint; }
    }

    // 本关当前最多还能获得的金币：三星、打破纪录，未过关时再加首次过关
    public int CurrentMostCoin
    {
        get
        {
            // Example: three-star reward 100, record reward 50 and first-pass reward 200 give 350
            // while UnlockStars is 0, and 150 once any star is saved.
            int coin = mStarRewardCoin[0] + mRecordRewardCoin;
            if (UnlockStars == 0)
            {
                coin += mFirstPassRewardCoin;
            }
            return coin;
        }
    }

    // 本关当前最多还能获得的技能点：三星、打破纪录，首次过关技能点未领取时再加上
    public int CurrentMostSkillPoint
    {
        get
        {
            int skillPoint = mStarRewardSkillPoint[0] + mRecordRewardSkillPoint;
            // Unlike the coin total, the first-pass bonus here depends on the IsSkillPointObtained
            // flag rather than on stars, so it stays included until that flag is set.
            if (!IsSkillPointObtained)
            {
                skillPoint += mFirstPassRewardSkillPoint;
            }
            return skillPoint;
        }
    }

    // 最好成绩（秒），<=0 表示未通过；只保存比原纪录快的有效成绩
    public virtual float RecordTime
    {
        // The default 0 means no record. The setter drops non-positive times: with 0 stored, 65.3
        // is saved; with 65.3 stored, 70 is ignored and 60 replaces it. LevelInfoMatch overrides
        // this property and keeps the time in a field instead.
        get { return PlayerPrefs.GetFloat(RECORD_TIME_TAG + mId, 0); }
        set { if (value > 0 && (RecordTime <= 0 || value < RecordTime)) PlayerPrefs.SetFloat(RECORD_TIME_TAG + mId, value); }
    }

    // 首次过关技能点是否已获得
    public bool IsSkillPointObtained
    {
        get { return PlayerPrefs.GetInt(SKILL_POINT_OBTAINED_TAG + mId, 0) == 1; }
        set { PlayerPrefs.SetInt(SKILL_POINT_OBTAINED_TAG + mId, value ? 1 : 0); }
    }

    // 技能点是否通过比赛获得（否则为考试直接解锁）
    public bool IsSkillPointObtainedByPlay
    {
        get { return PlayerPrefs.GetInt(SKILL_POINT_BY_PLAY_TAG + mId, 0) == 1; }
        set { PlayerPrefs.SetInt(SKILL_POINT_BY_PLAY_TAG + mId, value ? 1 : 0); }
    }

    // 未过关前的失败次数
    public int FailTimes
    {
        get { return PlayerPrefs.GetInt(FAIL_TIMES_TAG + mId, 0); }
    }

    public void Fail()
    {
        // Read-then-write increment, so a stored 3 becomes 4.
        PlayerPrefs.SetInt(FAIL_TIMES_TAG + mId, FailTimes + 1);
    }

    /// <summary>
    /// 保存本关最好成绩的车辆、氮气与碰撞次数（时间在结算奖励之后由 RecordTime 保存）
    /// </summary>
    /// <param name="hero"></param>
    public void SaveRecord(RaceRegister hero)
    {
        // Each call overwrites all three entries, however this race compares with the stored one;
        // the car is saved by its GID.
        PlayerPrefs.SetInt(RECORD_CAR_TAG + mId, hero.vehicle.carInfo.GID);
        PlayerPrefs.SetInt(RECORD_N2O_TAG + mId, hero.TotalN2OFireCount);
        PlayerPrefs.SetInt(RECORD_CRASH_TAG + mId, hero.TotalCrashRoadCount);
    }

    /// <summary>
    /// 本地最好成绩，时间单位为 1/100 秒；未通过时 t 与 cid 为空
    /// </summary>
    /// <returns></returns>
    public EntityRecord GetRecord()
    {
        EntityRecord record = new EntityRecord();
        record.levelId = mGID;
        // The online race id is looked up by GID through OnlineSettings, whether or not a local
        // record exists.
        record.id = OnlineSettings.GetIntProperty(OnlineSettings.KEY_RACE_ID + mGID);
        float recordTime = RecordTime;
        if (recordTime > 0)
        {
            // Seconds become hundredths, truncated toward zero: 65.437 becomes 6543.
            record.t = (int)(recordTime * 100);
            int carGID = PlayerPrefs.GetInt(RECORD_CAR_TAG + mId, 0);
            // A stored car GID of 0 is treated as absent, which leaves cid at its default.
            if (carGID != 0)
            {
                record.cid = carGID;
            }
            record.n2o = PlayerPrefs.GetInt(RECORD_N2O_TAG + mId, 0);
            record.crash = PlayerPrefs.GetInt(RECORD_CRASH_TAG + mId, 0);
        }
        return record;
    }

    // 未解锁的关卡在排行榜中显示为黑色，不能开始比赛
    public bool IsBlack()
    {
        // Passes this level's chapter and Id to the manager, so locking follows the chapter's
        // unlock state or, for exams, the player level.
        return LevelInfoManager.IsLevelLocked(mChapterId, mId);
    }
}
