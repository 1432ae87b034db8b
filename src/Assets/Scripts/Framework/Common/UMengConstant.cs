/*
 * Forwards analytics events, payments, purchases, level results and online config lookups to
 * PlatformUtil. On top of that it adds one-time events: CheckFirst keeps a flag in PlayerPrefs
 * under "umeng_first_" plus the event id, and reports the event only while that flag is still 0.
 * Per-level first-pass events use their own keys of the same form, and the FPS label helper builds
 * a label string for event reports.
 */
using UnityEngine;

/// <summary>
/// 友盟统计：事件、付费、首次行为（每个首次事件只发一次，记录在 PlayerPrefs）与在线参数。
/// </summary>
public class UMengConstant
{
    private const string KEY_FIRST_PRE = "umeng_first_";

    /// <summary>
    /// appendChannel is passed through unchanged; PlatformUtil decides what it does.
    /// </summary>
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
        // Example: eventId "FirstPause" uses the key "umeng_first_FirstPause". A saved value of 1
        // suppresses later reports.
        string key = KEY_FIRST_PRE + eventId;
        if (PlayerPrefs.GetInt(key, 0) == 0)
        {
            // The flag is written before the event is sent, so a report that fails is still marked
            // as done and is not retried.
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
        // Only the index from the very first head change is reported. Later changes go through
        // CheckHeadChange instead.
        CheckFirst("FirstPersonalHeadChange", index.ToString());
    }

    public static void CheckFirstPersonalNameChange(string name)
    {
        CheckFirst("FirstPersonalNameChange", name);
    }

    public static void CheckHeadChange(int index)
    {
        // Unlike the CheckFirst methods, this reports on every head change, with no PlayerPrefs
        // flag.
        OnEvent("HeadChange", index.ToString());
    }

    // 车库：第一次进入车库、升级、解锁车漆；关卡：第一次点关卡、第一次开始加载比赛
    public static void CheckFirstIntoCar()
    {
        CheckFirst("FirstIntoCar", string.Empty);
    }

    public static void CheckFirstCarUpView()
    {
        CheckFirst("FirstCarUpView", string.Empty);
    }

    public static void CheckFirstCarPaintView()
    {
        CheckFirst("FirstCarPaintView", string.Empty);
    }

    public static void CheckFirstClickCar()
    {
        CheckFirst("FirstClickCar", string.Empty);
    }

    public static void CheckFirstClickLoading()
    {
        CheckFirst("FirstClickLoading", string.Empty);
    }

    // 关卡完成 / 失败 / 玩家等级（结果界面）
    public static void FinishLevel(string level)
    {
        PlatformUtil.FinishLevel(level);
    }

    public static void FailLevel(string level)
    {
        PlatformUtil.FailLevel(level);
    }

    public static void SetPlayerLevel(int level)
    {
        PlatformUtil.SetPlayerLevel(level);
    }

    // 第一次跑完比赛
    public static void CheckFirstEndRace(int gid)
    {
        // The gid is only the label. The flag key does not include it, so only the first race ever
        // finished is reported, whatever the level.
        CheckFirst("FirstEndRace", gid.ToString());
    }

    // 每关第一次通过：上报通过前失败的次数档位
    public static void CheckPassEventFirstPass(int gid, string failFlag)
    {
        // The key includes the level id, so each level reports its first pass once. For example,
        // gid 5 uses "umeng_first_Pass_5", and failFlag "3" gives the label "5_FirstPass_3".
        string key = KEY_FIRST_PRE + "Pass_" + gid;
        if (PlayerPrefs.GetInt(key, 0) == 0)
        {
            PlayerPrefs.SetInt(key, 1);
            OnEvent("Pass", string.Format("{0}_FirstPass_{1}", gid, failFlag));
        }
    }

    // 比赛：第一次进入比赛场景、第一次看完开场动画、第一次暂停、切换视角、切换操控、使用氮气
    public static void CheckFirstClickStartRace()
    {
        CheckFirst("FirstClickStartRace", string.Empty);
    }

    public static void CheckFirstIntoRaceAfterAnim(int gid)
    {
        // As with FirstEndRace, the flag is global, so the gid of the first level reached is the
        // only one reported.
        CheckFirst("FirstIntoRaceAfterAnim", gid.ToString());
    }

    public static void CheckFirstPause()
    {
        CheckFirst("FirstPause", string.Empty);
    }

    public static void CheckFirstSwitchView()
    {
        CheckFirst("FirstSwitchView", string.Empty);
    }

    public static void CheckFirstSwitchControl()
    {
        CheckFirst("FirstSwitchControl", string.Empty);
    }

    public static void CheckFirstUseN2O()
    {
        CheckFirst("FirstUseN2O", string.Empty);
    }

    // 帧率标签："最低帧率_平均帧率"
    public static string FormatFPS(float minimumFPS, float averageFPS)
    {
        // Both values are rounded to whole numbers. For example, 29.6 and 45.2 give "30_45".
        return string.Format("{0}_{1}", Mathf.RoundToInt(minimumFPS), Mathf.RoundToInt(averageFPS));
    }
}
