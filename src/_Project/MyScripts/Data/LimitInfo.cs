/// <summary>
/// 车辆限制类型：0 不限 1 推荐车辆 2 推荐级别 3 限定车辆 4 限定级别 5 奖杯赛限定车辆 6 奖杯赛限定级别
/// </summary>
public class LimitInfo
{
    /// <summary>
    /// Id indexes LimitInfoData.datas; GID is the value exchanged with the server.
    /// </summary>
    private int mId;
    private int mGID;
    private int mHintStringId;

    public LimitInfo(int id, int gid, int hintStringId)
    {
        mId = id;
        mGID = gid;
        mHintStringId = hintStringId;
    }

    public int Id
    {
        get { return mId; }
    }

    // 服务器下发的限制类型值
    public int GID
    {
        get { return mGID; }
    }

    // 限制提示
    public string Hint
    {
        // Looked up on every read and never cached.
        get { return i18n.GetString(mHintStringId); }
    }
}
