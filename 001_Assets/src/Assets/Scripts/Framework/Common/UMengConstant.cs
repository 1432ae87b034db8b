using UnityEngine;

/// <summary>
/// 友盟统计：事件、付费、首次行为（每个首次事件只发一次，记录在 PlayerPrefs）与在线参数。
/// </summary>
public class UMengConstant
{
    private const string KEY_FIRST_PRE = "umeng_first_";

    public static string GetConfigParams(string key, bool appendChannel)
    {
        return PlatformUtil.GetConfigParams(key, appendChannel);
    }

    public static void OnEvent(string eventId, string label)
    {
        PlatformUtil.OnEvent(eventId, label);
    }

    public static void Pay(double money, double coin)
    {
        PlatformUtil.Pay(money, coin);
    }

    public static void Buy(string item, int number, double price)
    {
        PlatformUtil.Buy(item, number, price);
    }

    // 首次事件：只在第一次发生时上报
    private static void CheckFirst(string eventId, string label)
    {
        string key = KEY_FIRST_PRE + eventId;
        if (PlayerPrefs.GetInt(key, 0) == 0)
        {
            PlayerPrefs.SetInt(key, 1);
            OnEvent(eventId, label);
        }
    }

    public static void CheckFirstIntoAlipay()
    {
        CheckFirst("FirstIntoAlipay", string.Empty);
    }

    public static void CheckFirstIntoWX()
    {
        CheckFirst("FirstIntoWX", string.Empty);
    }

    public static void CheckFirstSettingView()
    {
        CheckFirst("FirstSettingView", string.Empty);
    }

    public static void CheckFirstRankView()
    {
        CheckFirst("FirstRankView", string.Empty);
    }

    public static void CheckFirstPersonalHeadChange(int index)
    {
        CheckFirst("FirstPersonalHeadChange", index.ToString());
    }

    public static void CheckFirstPersonalNameChange(string name)
    {
        CheckFirst("FirstPersonalNameChange", name);
    }

    public static void CheckHeadChange(int index)
    {
        OnEvent("HeadChange", index.ToString());
    }
}
