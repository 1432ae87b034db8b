/// <summary>
/// 多语言字符串：Utils.I18n 的全局名字。
/// </summary>
public class i18n : Utils.I18n
{
}
