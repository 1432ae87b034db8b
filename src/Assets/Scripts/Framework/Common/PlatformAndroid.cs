/*
 * Implements PlatformInterface with members that do no work: each void method has an empty body,
 * and each query returns string.Empty, 0 or false. PlatformUtil's wrappers turn these neutral
 * answers into their own fallbacks, such as version "1.0.00", hero name "Hero" and phone model
 * "unknown". The file also holds PlatformConstant, the channel list that PlatformUtil.IsUCChannel
 * matches against.
 */
using UnityEngine;

public class PlatformAndroid : PlatformInterface
{
    /// <summary>
    /// An empty model makes PlatformUtil.GetDefaultHeroName return "Hero" and GetPhoneModel return
    /// "unknown".
    /// </summary>
    public string Sys_GetModel()
    {
        return string.Empty;
    }

    public string Sys_GetVersionName()
    {
        return string.Empty;
    }

    public string Sys_GetIMSI()
    {
        return string.Empty;
    }

    public string Sys_GetIMEI()
    {
        return string.Empty;
    }

    public string Sys_GetMAC()
    {
        return string.Empty;
    }

    public string Sys_GetGSM()
    {
        return string.Empty;
    }

    public string Sys_GetPhoneNumber()
    {
        return string.Empty;
    }

    public void Sys_CopyText(string text)
    {

    }

    public void Sys_CallPhone(string number)
    {
    }

    public void Sys_ShowTextEditor(int maxLength)
    {
    }

    public void Sys_Comment()
    {
    }

    public void Sys_Vibrate(int ms)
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
        return string.Empty;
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

    /// <summary>
    /// PlatformUtil.GetPayWay reports this 0.
    /// </summary>
    public int Pay_GetActivePluginID()
    {
        return 0;
    }

    public bool Pay_SetActivePlugin(int id)
    {
        return false;
    }
    
    /// <summary>
    /// These defaults apply only to calls made through a PlatformAndroid reference. A call through
    /// PlatformInterface uses whatever defaults the interface declares, if any.
    /// </summary>
    public void Pay_Order(string arg1, string arg2 = "", string arg3 = "", string arg4 = "")
    {
    }

    public bool Pay_getSettingMoreGames()
    {
        return false;
    }

    public bool Pay_getSettingSDKExit()
    {
        return false;
    }

    public void Pay_ShowMoreGames()
    {
    }

    public bool Pay_Exit()
    {
        return false;
    }

    /// <summary>
    /// With an empty main channel, PlatformUtil.IsUCChannel returns false because the "MM_" prefix
    /// test fails. PlatformUtil.GetConfigParams with appendChannel turns key "k" into "k#".
    /// </summary>
    public string Pay_GetUMengMainChannelID()
    {
        return string.Empty;
    }

    public string Pay_GetUMengChannelID()
    {
        return string.Empty;
    }

    public void Pay_Log(string tag, string msg)
    {

    }

    public bool Pay_PostLog()
    {

        return false;
    }

    public void Pay_RestorePurchases()
    {

    }

    public string Pay_GetWMChannelID()
    {
        return string.Empty;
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

    }

    public void UMeng_Pay(double money, string item, int number, double price, int source)
    {

    }

    public void UMeng_Buy(string item, int number, double price)
    {

    }

    public void UMeng_Use(string item, int number, double price)
    {

    }

    public void UMeng_Bonus(string item, int num, double price, int trigger)
    {

    }

    public void UMeng_FlushData()
    {

    }

    /// <summary>
    /// The empty result makes PlatformUtil.GetConfigParams return string.Empty for every key.
    /// </summary>
    public string UMeng_GetConfigParams(string key)
    {
        return string.Empty;
    }

    public void UMeng_SetPlayerLevel(int level)
    {

    }

    public void QX_ShowInterstitial() { 
        
    }

    public void QX_ShowInterstitial(string page)
    {

    }


    public void QX_ShowBanner()
    {

    }

    public bool QX_HasBanner()
    {
        return false;
    }

    public void QX_HideBanner()
    {

    }

    public bool QX_HasVideo()
    {

        return false;
    }

    public void QX_ShowVideo()
    {

    }

    public bool QX_HasMore()
    {

        return false;
    }

    public void QX_ShowMore()
    {

    }

    public bool QX_HasNative()
    {
        return false;
    }

    public void QX_ShowNative()
    {

    }

    public void QX_HideNative()
    {

    }

    public void QX_ShowInterstitialGift()
    {

    }

    public bool QX_HasInterstitialGift()
    {
        return false;
    }
}

public static class PlatformConstant
{
    /// <summary>
    /// 13 exact channel ids for which PlatformUtil.IsUCChannel returns true. Each starts with
    /// "MM_", which is the prefix test done there before this list is searched.
    /// </summary>
    public static readonly string[] UCChannelArray = 
        {"MM_2200018292", "MM_2200123965", "MM_2200129408", "MM_2200128198", "MM_2200130971",
        "MM_2200127997", "MM_2200130729", "MM_2200130751", "MM_2200130773", "MM_2200127652", 
        "MM_2200127629", "MM_2200126107", "MM_2200130839"};
}
