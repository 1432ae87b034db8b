/*
 * Orders with the item name, its GID and a two-decimal price, taking the channel code from column
 * 1 of PaymentSettings.PayPointInfo_CM. Failure code 6001 becomes Cancelled.
 */
using UnityEngine;
using System;
using i18n = Utils.I18n;

public class PayAnd_UC : AbstractPayPlugin
{
    public override void Pay(int payPointNum)
    {
        // F2 always prints two decimals, so a quotient of 6 is sent as "6.00".
        PlatformUtil.Instance.Pay_Order(BuyInfoModel.GetItemName(BuyInfoModel.getCurrentPayInfo()),
            BuyInfoModel.getCurrentPayInfo().GID.ToString(), string.Format("{0:F2}", BuyInfoModel.getCurrentPayInfo().Currency / 100),
            PaymentSettings.PayPointInfo_CM[payPointNum, 1]);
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
                // Empty or unparsable input gives NULL (0), and other numeric codes are returned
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
        return Payment.UMengPaySource.Alipay;
    }
    #endregion //UMeng


}
