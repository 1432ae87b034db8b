/*
 * Implements PlatformInterface for running without a device. Queries return fixed sample strings
 * or neutral values, and several actions only write to the Unity console through Debug.Log.
 * PlatformUtil.Instance creates this class on first use and keeps returning it, so PlatformUtil's
 * forwarding calls reach this class. Sys_CopyText is the one member whose effect goes beyond the
 * console: it puts text on the system clipboard through Unity's TextEditor.
 */
using UnityEngine;

public class PlatformEditor : PlatformInterface
{
    /// <summary>
    /// Ten characters, so PlatformUtil.GetDefaultHeroName shortens it to the first six plus "..",
    /// giving "simula..". GetPhoneModel passes it through unchanged.
    /// </summary>
    public string Sys_GetModel()
    {
        return "simulator2";
    }

    /// <summary>
    /// Non-empty, so PlatformUtil.GetVersionName returns it instead of its "1.0.00" fallback.
    /// </summary>
    public string Sys_GetVersionName()
    {
        return "1.0.01";
    }

    public string Sys_GetIMSI()
    {
        return "23123133123";
    }

    public string Sys_GetIMEI()
    {
        return "afadsfadf";
    }

    public string Sys_GetMAC()
    {
        return "adfasdf";
    }

    public string Sys_GetGSM()
    {
        return "342234523";
    }

    public string Sys_GetPhoneNumber()
    {
        return string.Empty;
    }

    public void Sys_CopyText(string text)
    {
        // A throwaway TextEditor holds the text. OnFocus selects the content so that Copy places
        // it on the system clipboard.
        TextEditor editor = new TextEditor();
        editor.content = new GUIContent(text);
        editor.OnFocus();
        editor.Copy();
    }

    public void Sys_Comment()
    {
        Debug.Log("Comment");
    }

    public void Sys_Vibrate(int ms)
    {
    }

    public void Sys_CallPhone(string number)
    {
        Debug.Log("CallPhone : " + number);
    }

    public void Sys_ShowTextEditor(int maxLength)
    {
    }

    public long Sys_ElapsedRealTime()
    {
        return 0;
    }

    public bool Sys_CheckAppInstalled(string packageName)
    {
        return false;
    }

    public string Sys_GetSign()
    {
        return "9db7e7148ed7653e1a8d4dd50a3f2b39";
    }

    public void Push_SetUserName(string name)
    {
    }

    public void Push_SetArchiveIndex(int index)
    {
    }

    public void Push_SetNeedPush(bool needPush)
    {
    }

    public void Push_SetSigninType(string type)
    {
    }

    public void Push_SetSigninCount(int count)
    {
    }

    public void Push_Signin()
    {
    }

    public bool Push_LaunchedFromPush()
    {
        return false;
    }

    public int Pay_GetPluginID()
    {
        return 0;
    }

    public int Pay_GetActivePluginID()
    {
        return 0;
    }

    public bool Pay_SetActivePlugin(int id)
    {
        return false;
    }

    public bool Pay_getSettingMoreGames()
    {
        Debug.Log("NeedShowMoreGames");
        return false;
    }

    public void Pay_ShowMoreGames()
    {
        Debug.Log("ShowMoreGames");
    }

    public bool Pay_getSettingSDKExit()
    {
        return false;
    }

    public bool Pay_Exit()
    {
        Debug.Log("Exit");
        return false;
    }

    public string Pay_GetUMengChannelID()
    {
        return "editor";
    }

    /// <summary>
    /// With "editor" as main channel, PlatformUtil.IsUCChannel returns false because there is no
    /// "MM_" prefix. PlatformUtil.GetConfigParams with appendChannel turns key "k" into "k#editor".
    /// </summary>
    public string Pay_GetUMengMainChannelID()
    {
        return "editor";
    }

    public void Pay_Order(string arg1, string arg2, string arg3, string arg4)
    {
        Debug.Log("NeedShowMoreGames");
    }

    public void Pay_Log(string tag, string msg)
    {
        // Tag and message are joined with no separator.
        Debug.Log(tag + msg);
    }

    public bool Pay_PostLog()
    {
        Debug.Log("Pay_PostLog");
        return false;
    }

    public void Pay_RestorePurchases()
    {
    }

    public string Pay_GetWMChannelID()
    {
        return "1111";
    }

    public void Pay_OnGamePause()
    {
    }

    public string Pay_GetMissOrder()
    {
        return string.Empty;
    }

    public string Pay_GetProductInfo()
    {
        return string.Empty;
    }

    public void MM_OnEvent(string eventId, string label)
    {
    }

    public void UMeng_OnEvent(string eventId, string label)
    {
    }

    public void UMeng_ShowFeedBack()
    {
    }

    public void UMeng_StartLevel(string level)
    {
    }

    public void UMeng_FailLevel(string level)
    {
    }

    public void UMeng_FinishLevel(string level)
    {
    }

    public void UMeng_Pay(double money, double coin, int source)
    {
        // Values arrive from PlatformUtil.Pay, which fills source from Payment.GetPaySource.
        Debug.Log("Pay - money : " + money + "; coin : " + coin + "; source : " + source);
    }

    public void UMeng_Pay(double money, string item, int number, double price, int source)
    {
        Debug.Log("Pay - money : " + money + "; item : " + item + "; number : " + number + "; price : " + price + "; source : " + source);
    }

    public void UMeng_Buy(string item, int number, double price)
    {
        Debug.Log("Buy - item : " + item + "; number : " + number + "; price : " + price);
    }

    public void UMeng_Use(string item, int number, double price)
    {
        Debug.Log("Use - item : " + item + "; number : " + number + "; price : " + price);
    }

    public void UMeng_Bonus(string item, int num, double price, int trigger)
    {
        Debug.Log("Bonus - item : " + item + "; num : " + num + "; price : " + price + "; trigger : " + trigger);
    }

    public void UMeng_FlushData()
    {
    }

    public string UMeng_GetConfigParams(string key)
    {
        // Returns null rather than string.Empty. PlatformUtil.GetConfigParams hands this null to
        // its caller, where a string.IsNullOrEmpty test treats it as unset.
        return null;
    }

    public void UMeng_SetPlayerLevel(int level)
    {
    }

    public void QX_ShowInterstitial() { }
    public void QX_ShowInterstitial(string page) { }
    public void QX_ShowBanner() { }
    public bool QX_HasBanner() { return false; }
    public void QX_HideBanner() { }
    public bool QX_HasVideo() { return false; }
    public void QX_ShowVideo() { }
    public bool QX_HasMore() { return false; }
    public void QX_ShowMore() { }
    public bool QX_HasNative() { return false; }
    public void QX_ShowNative() { }
    public void QX_HideNative() { }
    public void QX_ShowInterstitialGift() { }
    /// <summary>
    /// Unlike the other QX checks, this reports that an interstitial gift is available.
    /// </summary>
    public bool QX_HasInterstitialGift() { return true; }
}
