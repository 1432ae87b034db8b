//分别为  玩家， 玩家信息， 比赛结果， ai信息， 奖励排名
public class EntityRecord
{
    /// <summary>
    /// Every backing field here is int? or string, so a new EntityRecord starts with null in each
    /// one, not 0 or an empty string. Readers must test HasValue or use ?? before doing arithmetic
    /// or comparisons.
    /// </summary>
    private int? _id;
    /// <summary>
    /// Each property only reads or writes its backing field. There is no range check and no change
    /// notification, so negatives, zero and null are all stored exactly as given.
    /// </summary>
    public int? id
    {
        get { return _id; }
        set { this._id = value; }
    }
    private int? _uid;
    public int? uid
    {
        get { return _uid; }
        set { this._uid = value; }
    }
    /// <summary>
    /// String properties default to null, not to an empty string. Calling a string method on name
    /// in an unfilled record throws NullReferenceException.
    /// </summary>
    private string _name;
    public string name
    {
        get { return _name; }
        set { this._name = value; }
    }
    private int? _icon;
    public int? icon
    {
        get { return _icon; }
        set { this._icon = value; }
    }
    private int? _skill;
    public int? skill
    {
        get { return _skill; }
        set { this._skill = value; }
    }
    private int? _levelId;
    public int? levelId
    {
        get { return _levelId; }
        set { this._levelId = value; }
    }
    private int? _cid;
    public int? cid
    {
        get { return _cid; }
        set { this._cid = value; }
    }
    private int? _t;
    public int? t
    {
        get { return _t; }
        set { this._t = value; }
    }
    private int? _n2o;
    public int? n2o
    {
        get { return _n2o; }
        set { this._n2o = value; }
    }
    private int? _crash;
    public int? crash
    {
        get { return _crash; }
        set { this._crash = value; }
    }

}
/// <summary>
/// EntityUserInfo follows the same pattern as EntityRecord: nullable int counters and string
/// fields, all starting as null. Several names, such as id, name, icon, skill and n2o, match
/// EntityRecord, but nothing here keeps the two objects in step.
/// </summary>
public class EntityUserInfo
{
    private int? _id;
    public int? id
    {
        get { return _id; }
        set { this._id = value; }
    }
    private string _name;
    public string name
    {
        get { return _name; }
        set { this._name = value; }
    }
    private int? _icon;
    public int? icon
    {
        get { return _icon; }
        set { this._icon = value; }
    }
    private string _imei;
    public string imei
    {
        get { return _imei; }
        set { this._imei = value; }
    }
    private string _imsi;
    public string imsi
    {
        get { return _imsi; }
        set { this._imsi = value; }
    }
    private string _phonenum;
    public string phonenum
    {
        get { return _phonenum; }
        set { this._phonenum = value; }
    }
    private string _psw;
    public string psw
    {
        get { return _psw; }
        set { this._psw = value; }
    }
    private int? _skill;
    public int? skill
    {
        get { return _skill; }
        set { this._skill = value; }
    }
    private int? _star;
    public int? star
    {
        get { return _star; }
        set { this._star = value; }
    }
    private int? _exam;
    public int? exam
    {
        get { return _exam; }
        set { this._exam = value; }
    }
    private int? _car;
    public int? car
    {
        get { return _car; }
        set { this._car = value; }
    }
    /// <summary>
    /// Arithmetic on a nullable counter carries null forward. If coin is null, then coin + 100 is
    /// null, not 100, so coin = coin + 100 leaves it null. Use (coin ?? 0) + 100 to start from
    /// zero.
    /// </summary>
    private int? _coin;
    public int? coin
    {
        get { return _coin; }
        set { this._coin = value; }
    }
    private int? _n2o;
    public int? n2o
    {
        get { return _n2o; }
        set { this._n2o = value; }
    }
    private int? _paint;
    public int? paint
    {
        get { return _paint; }
        set { this._paint = value; }
    }
    private int? _wealth;
    public int? wealth
    {
        get { return _wealth; }
        set { this._wealth = value; }
    }
    private int? _smsPay;
    public int? smsPay
    {
        get { return _smsPay; }
        set { this._smsPay = value; }
    }
    private int? _thirdPay;
    public int? thirdPay
    {
        get { return _thirdPay; }
        set { this._thirdPay = value; }
    }

}
/// <summary>
/// EntityAwardRankResult stores award as a string alongside the numeric awardGid and awardNum. Each
/// is set on its own, and the class does not tie them together or check that they agree.
/// </summary>
public class EntityAwardRankResult
{
    private string _userName;
    public string userName
    {
        get { return _userName; }
        set { this._userName = value; }
    }
    private int? _matchNo;
    public int? matchNo
    {
        get { return _matchNo; }
        set { this._matchNo = value; }
    }
    private int? _matchTime;
    public int? matchTime
    {
        get { return _matchTime; }
        set { this._matchTime = value; }
    }
    private int? _awardType;
    public int? awardType
    {
        get { return _awardType; }
        set { this._awardType = value; }
    }
    private string _award;
    public string award
    {
        get { return _award; }
        set { this._award = value; }
    }
    private int? _awardGid;
    public int? awardGid
    {
        get { return _awardGid; }
        set { this._awardGid = value; }
    }
    private int? _awardNum;
    public int? awardNum
    {
        get { return _awardNum; }
        set { this._awardNum = value; }
    }
    /// <summary>
    /// isUser has three states: true, false and null. The test isUser == true treats null as false,
    /// while isUser.Value throws InvalidOperationException when it is null. The choice of test
    /// therefore decides how an unset result is handled.
    /// </summary>
    private bool? _isUser;
    public bool? isUser
    {
        get { return _isUser; }
        set { this._isUser = value; }
    }
}
/// <summary>
/// EntityAwardRankAIInfo and EntityAwardRankItem both declare carId, n2oCount, crashCount and
/// skillPoint as int?. Copying between them is a plain property-to-property assignment, and nulls
/// pass across unchanged.
/// </summary>
public class EntityAwardRankAIInfo
{
    private string _aiName;
    public string aiName
    {
        get { return _aiName; }
        set { this._aiName = value; }
    }
    private int? _aiIcon;
    public int? aiIcon
    {
        get { return _aiIcon; }
        set { this._aiIcon = value; }
    }
    /// <summary>
    /// carId, carLevel and carPaint are separate numbers. The class does not check that a given
    /// level or paint makes sense for the stored car.
    /// </summary>
    private int? _carId;
    public int? carId
    {
        get { return _carId; }
        set { this._carId = value; }
    }
    private int? _carLevel;
    public int? carLevel
    {
        get { return _carLevel; }
        set { this._carLevel = value; }
    }
    private int? _carPaint;
    public int? carPaint
    {
        get { return _carPaint; }
        set { this._carPaint = value; }
    }
    private int? _n2oCount;
    public int? n2oCount
    {
        get { return _n2oCount; }
        set { this._n2oCount = value; }
    }
    private int? _crashCount;
    public int? crashCount
    {
        get { return _crashCount; }
        set { this._crashCount = value; }
    }
    private int? _skillPoint;
    public int? skillPoint
    {
        get { return _skillPoint; }
        set { this._skillPoint = value; }
    }
}
/// <summary>
/// EntityAwardRankItem adds identity fields userId, userName and userIcon to the same per-race
/// counts used for AI entries. It also adds replayFile and replaySize, which the class never
/// compares.
/// </summary>
public class EntityAwardRankItem
{
    private int? _userId;
    public int? userId
    {
        get { return _userId; }
        set { this._userId = value; }
    }
    private string _userName;
    public string userName
    {
        get { return _userName; }
        set { this._userName = value; }
    }
    private int? _userIcon;
    public int? userIcon
    {
        get { return _userIcon; }
        set { this._userIcon = value; }
    }
    private int? _skillPoint;
    public int? skillPoint
    {
        get { return _skillPoint; }
        set { this._skillPoint = value; }
    }
    private int? _carId;
    public int? carId
    {
        get { return _carId; }
        set { this._carId = value; }
    }
    private int? _matchTime;
    public int? matchTime
    {
        get { return _matchTime; }
        set { this._matchTime = value; }
    }
    private int? _n2oCount;
    public int? n2oCount
    {
        get { return _n2oCount; }
        set { this._n2oCount = value; }
    }
    private int? _crashCount;
    public int? crashCount
    {
        get { return _crashCount; }
        set { this._crashCount = value; }
    }
    /// <summary>
    /// replayFile and replaySize are independent. A non-null size with a null file name is
    /// accepted, and so is a file name whose size is left null.
    /// </summary>
    private string _replayFile;
    public string replayFile
    {
        get { return _replayFile; }
        set { this._replayFile = value; }
    }
    /// <summary>
    /// As an int?, replaySize holds at most 2,147,483,647. A long value larger than that needs an
    /// explicit cast, which in an unchecked context wraps around to a negative number.
    /// </summary>
    private int? _replaySize;
    public int? replaySize
    {
        get { return _replaySize; }
        set { this._replaySize = value; }
    }
}
