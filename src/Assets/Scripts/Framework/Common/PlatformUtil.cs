/*
 * Gives the game static access to platform services by forwarding most calls to one shared
 * PlatformInterface object. For some queries it substitutes a fallback when the answer is empty.
 * Online switches and settings are read by key as strings and converted here: HandleOnlineSwitch
 * maps "on"/"off" text to a bool with a per-switch default, and GetOnlineDemoTime parses a date.
 * Resume and Pause do nothing.
 */
using System;
using UnityEngine;

public class PlatformUtil
{
    /// <summary>
    /// Shared by every forwarding method through Instance, and assigned only in Instance's getter.
    /// </summary>
    private static PlatformInterface platformImp = null;
    public static PlatformInterface Instance
    {
        get
        {
            // Lazy creation: the first read of Instance builds a PlatformEditor, and later reads
            // return that same object.
            if (platformImp == null)
            {
                platformImp = new PlatformEditor();
            }
            return platformImp;
        }
    }

    public static string GetModel()
    {
        return Instance.Sys_GetModel();
    }

    public static string GetVersionName()
    {
        string result = Instance.Sys_GetVersionName();
        // An empty or null version gives "1.0.00".
        return string.IsNullOrEmpty(result) ? "1.0.00" : result;
    }

    public static string GetIMSI()
    {
        return Instance.Sys_GetIMSI();
    }

    public static void CopyText(string text)
    {
        Instance.Sys_CopyText(text);
    }

    public static void Comment()
    {
        Instance.Sys_Comment();
    }

    public static void CallPhone(string number)
    {
        Instance.Sys_CallPhone(number);
    }

    public static bool NeedShowMoreGames()
    {
        return Instance.Pay_getSettingMoreGames();
    }

    public static void ShowMoreGames()
    {
        Instance.Pay_ShowMoreGames();
    }

    // true : show channel's confrim dialog
    public static bool ExitExtra()
    {
        return Instance.Pay_Exit();
    }

    public static void OnEvent(string eventId, string label)
    {
        Instance.UMeng_OnEvent(eventId, label);
    }

    public static void ShowFeedBack()
    {
        Instance.UMeng_ShowFeedBack();
    }

    public static void StartLevel(string level)
    {
        Instance.UMeng_StartLevel(level);
    }

    public static void FailLevel(string level)
    {
        Instance.UMeng_FailLevel(level);
    }

    public static void FinishLevel(string level)
    {
        Instance.UMeng_FinishLevel(level);
    }

    public static void SetPlayerLevel(int level)
    {
        Instance.UMeng_SetPlayerLevel(level);
    }

    public static void Pay(double money, double coin)
    {
        // The source argument is Payment.GetPaySource() converted to int.
        Instance.UMeng_Pay(money, coin, (int)Payment.GetPaySource());
    }

    public static void Pay(double money, string item, int number, double price)
    {
        Instance.UMeng_Pay(money, item, number, price, (int)Payment.GetPaySource());
    }

    public static void Buy(string item, int number, double price)
    {
        Instance.UMeng_Buy(item, number, price);
    }

    public static void Use(string item, int number, double price)
    {
        Instance.UMeng_Use(item, number, price);
    }

    public static void Bonus(string item, int num, double price, int trigger)
    {
        Instance.UMeng_Bonus(item, num, price, trigger);
    }

    public static void Resume()
    {
    }

    public static void Pause()
    {
    }

    public static void FlushData()
    {
        Instance.UMeng_FlushData();
    }

    // 固定找友盟在线参数
    public static string GetConfigParams(string key, bool appendChannel)
    {
        if (appendChannel)
        {
            // Example: key "k" with main channel "editor" becomes "k#editor".
            key = key + "#" + Instance.Pay_GetUMengMainChannelID();
        }
        return Instance.UMeng_GetConfigParams(key);
    }

    // 统计使用的渠道号，UMeng()后台显示的
    public static string GetChannelId()
    {
        return Instance.Pay_GetUMengChannelID();
    }

    public static string GetMainChannelId()
    {
        return Instance.Pay_GetUMengMainChannelID();
    }

    public static int GetPayWay()
    {
        return Instance.Pay_GetActivePluginID();
    }

    public static string GetDefaultHeroName()
    {
        string model = GetModel();
        if (!string.IsNullOrEmpty(model))
        {
            // Models longer than 8 characters keep the first 6 plus "..", so the name is at most 8
            // characters. For example, "simulator2" becomes "simula..", while an 8-character model
            // is returned whole.
            if (model.Length > 8)
            {
                return model.Substring(0, 6) + "..";
            }
            else
            {
                return model;
            }
        }
        return "Hero";
    }

    public static string GetPhoneModel()
    {
        string phoneModel = GetModel();
        return string.IsNullOrEmpty(phoneModel) ? "unknown" : phoneModel;
    }

    #region 线上开关
    public static bool NeedVerifyMono2()
    {
        string protectSwitch = UMengConstant.GetConfigParams("switch_protect", false);
        // Defaults to true: an empty value keeps verification on.
        return HandleOnlineSwitch(protectSwitch, true);
    }

    #endregion

    #region 游戏在线配置
    // 线上可以控制游戏Demo时间
    public static DateTime? GetOnlineDemoTime()
    {
        string demoTime = UMengConstant.GetConfigParams("switch_demo", true);
        if (!string.IsNullOrEmpty(demoTime))
        {
            // Expects year_month_day separated by underscores, and extra parts are ignored. Fewer
            // than three parts raise IndexOutOfRangeException, which the catch turns into null,
            // the same as for a non-numeric part.
            string[] splits = demoTime.Split('_');
            int year = 0;
            int month = 0;
            int day = 0;
            try
            {
                year = int.Parse(splits[0]);
                month = int.Parse(splits[1]);
                day = int.Parse(splits[2]);
            }
            catch (Exception)
            {
                return null;
            }
            // Numbers that parse but form no valid date, such as month 13, throw
            // ArgumentOutOfRangeException here. This is outside the try block, so the exception
            // reaches the caller.
            return new DateTime(year, month, day);
        }
        else
        {
            return null;
        }
    }
    #endregion

    public static bool NeedShowGiftStart()
    {
        string val = UMengConstant.GetConfigParams("switch_gift_start", false);
        // Defaults to false: without a value the gift is not shown.
        return HandleOnlineSwitch(val, false);
    }

    private static bool HandleOnlineSwitch(string val, bool defaultVal)
    {
        if (!string.IsNullOrEmpty(val))
        {
            // Spaces are removed and the case is lowered first, so " On " and "ON" both count as
            // "on".
            val = val.Replace(" ", string.Empty);
            val = val.ToLower();
            if (val.Equals("on"))
            {
                return true;
            }
            else if (val.Equals("off"))
            {
                return false;
            }
            else
            {
                // Any other non-empty text flips the default, e.g. "yes" with defaultVal true
                // gives false.
                return !defaultVal;
            }
        }
        else
        {
            return defaultVal;
        }
    }

    public static bool IsUCChannel()
    {
        string channel = GetMainChannelId();
        // The prefix test comes first, then an exact match against
        // PlatformConstant.UCChannelArray. A channel such as "MM_1" passes the first test but
        // fails the second.
        if (channel.StartsWith("MM_"))
        {
            String[] array = PlatformConstant.UCChannelArray;
            foreach (string e in array)
            {
                if (channel.Equals(e))
                {
                    return true;
                }
            }
        }
        return false;
    }
}
