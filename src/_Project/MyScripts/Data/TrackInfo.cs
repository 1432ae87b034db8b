/// <summary>
/// 赛道信息：赛道场景、氮气点与计时检查点
/// </summary>
public class TrackInfo
{
    private int mId;
    private int mGID;
    private int mNameStringId;
    private string mModelName;
    private string mTrackPic;
    /// <summary>
    /// N2OPoints and N2OCounts are parallel arrays: entry i of each describes the same nitro point.
    /// For example, on the first track 250 m pairs with "LR", which places that point at left and
    /// right.
    /// </summary>
    private int[] mN2OPoints;
    private string[] mN2OCounts;
    private int[] mTimeCheckPoints;

    public TrackInfo(
        int id,
        int gid,
        int nameStringId,
        string modelName,
        string trackPic,
        int[] n2oPoints,
        string[] n2oCounts,
        int[] timeCheckPoints)
    {
        mId = id;
        mGID = gid;
        mNameStringId = nameStringId;
        mModelName = modelName;
        mTrackPic = trackPic;
        // The constructor stores the arrays as given, without copying them or checking their
        // lengths.
        mN2OPoints = n2oPoints;
        mN2OCounts = n2oCounts;
        mTimeCheckPoints = timeCheckPoints;
    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    // 赛道名称
    public string TrackName
    {
        // The name is looked up through i18n.GetString on every read.
        get { return i18n.GetString(mNameStringId); }
    }

    // 赛道场景名
    public string ModelName
    {
        get { return mModelName; }
    }

    // 赛道缩略图
    public string TrackPic
    {
        get { return mTrackPic; }
    }

    // 氮气点距起点的距离（米）
    public int[] N2OPoints
    {
        get { return mN2OPoints; }
    }

    // 每个氮气点的摆放位置：L 左 M 中 R 右
    public string[] N2OCounts
    {
        get { return mN2OCounts; }
    }

    // 计时赛检查点距起点的距离（米）
    public int[] TimeCheckPoints
    {
        // Distances in metres from the start; every track in TrackInfoData uses 230 and 460.
        get { return mTimeCheckPoints; }
    }
}
