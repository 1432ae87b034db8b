/// <summary>
/// 多语言字符串的ID（i18n.GetString((int)ConstStringKey.XXX)）
/// </summary>
public enum ConstStringKey
{
    SIGNIN_TITLE = 600,
    SIGNIN_GET = 601,
    WEALTH_LEVEL_CURRENT = 602,
    WEALTH_LEVEL_NEXT = 603,
}
