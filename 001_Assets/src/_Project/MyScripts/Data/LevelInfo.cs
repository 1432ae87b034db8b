using UnityEngine;

/// <summary>
/// 关卡信息
/// </summary>
public class LevelInfo
{
    private const string UNLOCK_STARS_TAG = "LevelUnlockStars";

    private int mId;
    private int mGID;
    private int mChapterId;

    public LevelInfo(int id, int gid, int chapterId)
    {
        mId = id;
        mGID = gid;
        mChapterId = chapterId;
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

    // 本关已获得的赛星数
    public int UnlockStars
    {
        get { return PlayerPrefs.GetInt(UNLOCK_STARS_TAG + mId, 0); }
        set { PlayerPrefs.SetInt(UNLOCK_STARS_TAG + mId, value); }
    }
}
