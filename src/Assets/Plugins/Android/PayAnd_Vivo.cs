/*
 * Places orders whose payment code depends on the carrier bits in the native plugin ID, sending
 * "0" as the first argument along with the item name and a two-decimal price. Code 6001 becomes
 * Cancelled, and analytics report this plugin as the USER_OPPO source.
 */
using UnityEngine;
using System;
using i18n = Utils.I18n;


public class PayAnd_Vivo : AbstractPayPlugin
{

    /// <summary>
    /// Zero means not fetched yet; GetPayCode fills it on first use.
    /// </summary>
    public int pluginID;
    // Vivo支付中data一直填"0"
    public override void Pay(int payPointNum)
    {
        // F2 always writes two decimals, so a quotient of 12 becomes "12.00".
        PlatformUtil.Instance.Pay_Order("0", GetPayCode(payPointNum), BuyInfoModel.GetItemName(BuyInfoModel.getCurrentPayInfo()),
                                        string.Format("{0:F2}", BuyInfoModel.getCurrentPayInfo().Currency / 100));
    }
    private string GetPayCode(int payPointNum)
    {
        if (pluginID == 0)
        {
            pluginID = PlatformUtil.Instance.Pay_GetPluginID();
        }
        // The order of the tests settles overlaps: MM, then CM column 1, CU column 0, then CT. No
        // bit set gives "0000".
        if ((pluginID & (int)Payment.PayWayEnum.MM) > 0)
        {
            return PaymentSettings.PayPointInfo_MM[payPointNum];
        }
        if ((pluginID & (int)Payment.PayWayEnum.CM) > 0)
        {
            return PaymentSettings.PayPointInfo_CM[payPointNum, 1];
        }
        if ((pluginID & (int)Payment.PayWayEnum.CU) > 0)
        {
            return PaymentSettings.PayPointInfo_CU[payPointNum, 0];
        }
        if ((pluginID & (int)Payment.PayWayEnum.CT) > 0)
        {
            return PaymentSettings.PayPointInfo_CT[payPointNum];
        }
        return "0000";
    }

    public override int HandleFailedCode(string codeStr)
    {
        int failedCode = (int)PayResult.FailCodeEnum.NULL;
        if (!string.IsNullOrEmpty(codeStr))
        {
            try
            {
                int codeInt = int.Parse(codeStr);

                switch (codeInt)
                {
                    case 6001:
                        return (int)PayResult.FailCodeEnum.Cancelled;

                    default:
                        break;
                }

                // Empty or unparsable text yields NULL (0), and any other number is passed back
                // unchanged.
                return codeInt;
            }
            catch (Exception)
            {
                return failedCode;
            }


        }
        return failedCode;
    }

    #region UMeng
    public override Payment.UMengPaySource GetUMengPaySource()
    {
        return Payment.UMengPaySource.USER_OPPO;
    }
    #endregion //UMeng

    public override bool IsValidPayPoint(int payPointNum)
    {
        return true;
    }
}
