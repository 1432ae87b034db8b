using UnityEngine;
using System;

public class Payment
{
    public delegate void PayResultDelegate(bool isSuccess, int code);
    public const string TAG = "Payment";

    public const string VAL_RESULT_SUCCESS = "success";

    public const int PAY_LIMITED_IN24HOURS =1000;


    private const string KEY_PAYED_SMS = "KEY_PAYED_SMS";
    private const string KEY_PAYED_3RD = "KEY_PAYED_3RD";
    private const string KEY_SMS_PAY_DISABLED = "KEY_SMS_PAY_DISABLED_3RD";

    public static int CurrencyPayedBySMS
    {
        get { return PlayerPrefs.GetInt(KEY_PAYED_SMS, 0); }
        set { PlayerPrefs.SetInt(KEY_PAYED_SMS,value);}
    }
    public static int CurrencyPayedBy3RD
    {
        get { return PlayerPrefs.GetInt(KEY_PAYED_3RD, 0); }
        set { PlayerPrefs.SetInt(KEY_PAYED_3RD, value); }
    }
    public static int SMSPayDisabled
    {
        get { return PlayerPrefs.GetInt(KEY_SMS_PAY_DISABLED, 0); }
        set { PlayerPrefs.SetInt(KEY_SMS_PAY_DISABLED, value); }
    }
    public enum PayWayEnum
    {
        FR = 0,
        MM = 1,
        CU = 2,
        CT = 4,
        CM = 8,
        SK = 16,
        DL = 32,
        QH = 64,
        BD = 128,
        AL = 256,
        WX = 512,
        XM = 1024,
        AZ = 2048,
        OP = 4096,
        UC = 8192,
        PL = 16384,
        VV = 32768,
        GN = 65536,
        GG = 131072,
        PY = 262144,
        IN = 524288,
        AP = 1073741824,
    }

    //计费插件ID(Pay_GetPluginID)中各运营商的位
    public enum PayPluginType
    {
        CMCC = 1,
        CU = 2,
        CT = 4,
        CM = 8,
    }

    public const int kuaiChuanPayment = (int)PayWayEnum.FR;
    public const int mmPayment = (int)PayWayEnum.MM;
    public const int qiHuPayment = (int)PayWayEnum.QH;
    public const int alixPayment = (int)PayWayEnum.AL;
    public const int wxPayment = (int)PayWayEnum.WX;
    public const int ktWoStorePayment = (int)PayWayEnum.XM;
    public const int kaixinMM = (int)PayWayEnum.IN;
    public const int appleStorePayment = (int)PayWayEnum.AP;

    private static int payWay;

    public static int CurrentPayPoint { get { return currentPayPoint; } }

    public static PayResultDelegate CurrentCallBack { get { return currentCallback; } }

    public static int CurrentPayWay { get { payWay = PlatformUtil.GetPayWay(); return payWay; } }

    //UMeng定制,0-512范围值
    public enum UMengPaySource
    {
        AppStore =1,
        Alipay = 2,
        NetBank=3,
        CaiFuTong=4,
        MM =5,
        CU=6,
        CT=7,
        Paypal=8,
        Source20=20,
        USER_Editor = 21,
        USER_Free = 22,
        USER_Qihoo = 23,
        USER_CM = 24,
        USER_ZYF = 25,
        USER_KY = 26,
        USER_XIAOMI = 27,
        USER_ANZHI = 28,
        USER_OPPO = 29,
        USER_VALVIREL = 30,
    }

    public static string PayWayFormat{get{return channelName;}}

    private static int currentPayPluginID;
    private static AbstractPayPlugin payPlugin;
    public static AbstractPayPlugin PayPlugin
    {
        get
        {
            if (payPlugin == null || currentPayPluginID!=CurrentPayWay)
            {
                payPlugin = CreatePayPlugin(payWay);
                currentPayPluginID = payWay;
            }
            return payPlugin;
        }
    }

    private static string channelName = null;

    private static AbstractPayPlugin CreatePayPlugin(int p_payWay)
    {
        channelName = ((Payment.PayWayEnum)p_payWay).ToString();
        Debug.Log("CREATE PLUGIN:"+p_payWay+"="+channelName);

        switch (p_payWay)
        {
            case (int)Payment.PayWayEnum.FR:
                {
                    return new PayAnd_FREE();
                }
            case (int)Payment.PayWayEnum.MM:
                {
                    return new PayAnd_MM();
                }
            case (int)Payment.PayWayEnum.CU:
                {
                    return new PayAnd_CU();
                }
            case (int)Payment.PayWayEnum.CT:
                {
                    return new PayAnd_CT();
                }
            case (int)Payment.PayWayEnum.CM:
                {
                    return new PayAnd_CM();
                }
            case (int)Payment.PayWayEnum.AP:
                {
                    return new PayIOS_Appstore();
                }
            case (int)Payment.PayWayEnum.QH:
                {
                    return new PayAnd_QIHOO();
                }
            case (int)Payment.PayWayEnum.AL:
                {
                    return new PayAnd_ALIPAY();
                }
            case (int)Payment.PayWayEnum.WX:
                {
                    return new PayAnd_WEIXIN();
                }
            case (int)Payment.PayWayEnum.XM:
                {
                    return new PayAnd_XIAOMI();
                }
            case (int)Payment.PayWayEnum.AZ:
                {
                    return new PayAnd_AZ();
                }
            case (int)Payment.PayWayEnum.OP:
                {
                    return new PayAnd_Oppo();
                }
            case (int)Payment.PayWayEnum.UC:
                {
                    return new PayAnd_UC();
                }
            case (int)Payment.PayWayEnum.VV:
                {
                    return new PayAnd_Vivo();
                }
            case (int)Payment.PayWayEnum.GN:
                {
                    return new PayAnd_Gionee();
                }
            case (int)Payment.PayWayEnum.GG:
                {
                    return new PayAnd_GooglePlay();
                }
            case (int)Payment.PayWayEnum.PY:
                {
                    return new PayAnd_PY();
                }
            case (int)Payment.PayWayEnum.IN:
                {
                    return new PayAnd_Valvirel();
                }
            default:
                {
                    return new Pay_Editor();
                }
        }

    }

    private static int currentPayPoint;
    private static PayResultDelegate currentCallback;

    public static void Pay(int buyId, PayResultDelegate callback, int? data)
    {
        currentPayPoint = PaymentSettings.GetPayPointFromBuyID(buyId);
        Log(TAG,"current paypoint:"+buyId+" => "+currentPayPoint+",coin:"+GameSettings.CountCoin);

        UMengConstant.OnEvent("Pay", string.Format("{0}_PayStart_{1}", BuyInfoModel.getCurrentPayInfo().GID, PayWayFormat));
        currentCallback = callback;
        if (Constant.isRealPay)
        {
            if (!IsRIAChannel())
            {
                lastPaytime = Time.realtimeSinceStartup;
                PayPlugin.Pay(currentPayPoint);
                return;
            }
            else
            {
                RIA.instance.RequestWIFIPassport(OnRequestWIFIResult, OnRequestWIFIResult);
            }

        }
        else
        {
            new Pay_Editor().Pay(currentPayPoint);
        }
        lastPaytime = 0;
    }

    private static void OnRequestWIFIResult()
    {
        PayPlugin.Pay(currentPayPoint);
    }

    private static string wmChannelID;
    private static string imei;
    private static string VAL_SWITCH_3RD;
    public static int current3rdPayID;
    public static string GetWMChannelID()
    {
        if (wmChannelID == null)
        {
            wmChannelID = PlatformUtil.Instance.Pay_GetWMChannelID();
        }
        return wmChannelID;
    }

    public static bool IsRIAChannel()
    {
        return GetWMChannelID().StartsWith("572");
    }

    private static bool bIsSuccess;
    private static int mCode;
    private static float lastPaytime;
    public static void CallPayResult(bool isSuccess, int code)
    {
        lastPaytime = 0;
        PayResultDelegate callback = currentCallback;
        currentCallback = null;


        Log(TAG, "before callback:" + callback+",coin:"+GameSettings.CountCoin);
        if (isSuccess)
        {
            UpdatePayedRMB();
        }
        callback(isSuccess, code);
    }

    private static void UpdatePayedRMB()
    {
        int payRMB = BuyInfoModel.getCurrentPayInfo().Currency;

        if (payWay == (int)PayWayEnum.FR)
        {
            CurrencyPayedBy3RD += payRMB;
        }
        else if (payWay == (int)PayWayEnum.MM
            || payWay == (int)PayWayEnum.CM
            || payWay == (int)PayWayEnum.CU
            || payWay == (int)PayWayEnum.CT)
        {
            CurrencyPayedBySMS += payRMB;
        }
        else
        {
            CurrencyPayedBy3RD += payRMB;
        }

        if (!GetWMChannelID().Equals("1017") && !GetWMChannelID().Equals("1010"))
            return;

        if (imei == null)
        {
            imei = PlatformUtil.Instance.Sys_GetIMEI();
        }

        string csvContent = string.Format(",{0},{1},{2},{3},{4},MM_APP_ID,{5},", DateTime.Now, GetWMChannelID(),
            PaymentSettings.PayPointInfo_MM[PaymentSettings.GetPayPointFromBuyID(BuyInfoModel.getCurrentPayInfo().Id)],
             payRMB, GetOperatorName(), imei);
        PlatformUtil.Instance.MM_OnEvent("CPS", csvContent);
    }

    private static string GetOperatorName()
    {
        switch (currentPayPluginID)
        {
            case (int)PayWayEnum.CU:
                return "联通";
            case (int)PayWayEnum.CT:
                return "电信";
            default:
                return "移动";
        }
    }

    //----------------------------3rd party checkers

    public static bool NeedChangePayWay()
    {
        return true;
    }

    public static bool Is3rdApplicationExists()
    {
        if(current3rdPayID == (int)PayWayEnum.WX)
            return PlatformUtil.Instance.Sys_CheckAppInstalled("com.tencent.mm");
        else if (current3rdPayID == (int)PayWayEnum.AL) 
            return PlatformUtil.Instance.Sys_CheckAppInstalled("com.eg.android.AlipayGphone");
        else if (current3rdPayID == (int)PayWayEnum.AZ)
#if AnZhi
        return PlatformUtil.Instance.Sys_CheckAppInstalled("com.yslp.payment");//安智渠道目前单机版的接入了微信支付
#else
        return true;
#endif
        else if (current3rdPayID == (int)PayWayEnum.XM)
            return true;

        return false;
    }


    public static bool SetActivePlugin(int id)
    {
        return PlatformUtil.Instance.Pay_SetActivePlugin(id);
    }
    //客户端有确认框
    public static bool NeedShowConfirmDialog()
    {
        return PayPlugin.ShowConfirmDialog();
    }
    //UMeng统计
    public static UMengPaySource GetPaySource()
    {
        return PayPlugin.GetUMengPaySource();
    }
    //是否电信
    public static bool IsChinaTelecom()
    {
        return Payment.CurrentPayWay == (int)Payment.PayWayEnum.CT;
    }
    public static void Log(string tag,string msg)
    {
        PlatformUtil.Instance.Pay_Log(tag,msg);
    }

    public static bool HasRMBPayPoint(int shopinfoID)
    {
        int payPoint = PaymentSettings.GetPayPointFromBuyID(shopinfoID);
        return payPoint >= 0 && PayPlugin.IsValidPayPoint(payPoint);
    }

    public static bool IsPaying()
    {
        return false;
    }
    public static bool CancelPay()
    {
        return true;
    }
}
