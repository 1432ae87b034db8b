/// <summary>
/// 物品/货币类型
/// </summary>
public class TypeInfo
{
    /// <summary>
    /// The id equals the TypeInfoData type constant it was built from.
    /// </summary>
    private int mId;

    public TypeInfo(int id)
    {
        mId = id;
    }

    public int Id
    {
        get { return mId; }
    }
}
