/// <summary>
/// Lists the item and currency type codes and one TypeInfo per code. The entries are in code order,
/// so datas[code] returns the TypeInfo for that code, the lookup DailyInfo.GoodType relies on.
/// </summary>
public class TypeInfoData
{
    public const int TYPE_RMB = 0;
    public const int TYPE_COIN = 1;
    public const int TYPE_CAR = 2;
    public const int TYPE_N2O = 3;
    public const int TYPE_PAINT = 4;
    public const int TYPE_UPGRADE = 5;
    public const int TYPE_CHAPTER = 6;
    public const int TYPE_TICKET = 7;

    /// <summary>
    /// 配置表中的配置的内容
    /// </summary>
    public static readonly TypeInfo[] datas ={
        new TypeInfo(TYPE_RMB),
        new TypeInfo(TYPE_COIN),
        new TypeInfo(TYPE_CAR),
        new TypeInfo(TYPE_N2O),
        new TypeInfo(TYPE_PAINT),
        new TypeInfo(TYPE_UPGRADE),
        new TypeInfo(TYPE_CHAPTER),
        new TypeInfo(TYPE_TICKET),
    };
}
