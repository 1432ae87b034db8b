using System.Collections.Generic;

/// <summary>
/// 通用工具：数字格式化与多语言字符串表（I18n）。
/// </summary>
public class Utils
{
    public static string FormatDoubleDigit(int value)
    {
        return value.ToString("00");
    }

    /// <summary>
    /// 多语言字符串表，按字符串 Id 取文本。
    /// </summary>
    public class I18n
    {
        private static readonly Dictionary<int, string> strings = new Dictionary<int, string>()
        {
            { 19, "正在加载..." },
        };

        public static string GetString(int id)
        {
            string text;
            return strings.TryGetValue(id, out text) ? text : string.Empty;
        }
    }
}
