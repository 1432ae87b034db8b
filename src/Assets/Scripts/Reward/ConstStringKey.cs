/// <summary>
/// 多语言字符串的ID（i18n.GetString((int)ConstStringKey.XXX)）
/// </summary>
public enum ConstStringKey
{
    /// <summary>
    /// Values are i18n string ids, so they must match the string table.
    /// </summary>
    SIGNIN_TITLE = 770,
    SIGNIN_GET = 771,
    WEALTH_LEVEL_CURRENT = 772,
    WEALTH_LEVEL_NEXT = 773,
}
