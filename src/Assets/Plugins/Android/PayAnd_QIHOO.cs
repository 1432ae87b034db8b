/*
 * Sends an order built from the two columns of PaymentSettings.PayPointInfo_QH for the pay point,
 * plus the current item's name and its unformatted Currency. Failure code -1 maps to Cancelled,
 * and other numeric codes pass through.
 */
using UnityEngine;
using System;
using i18n = Utils.I18n;

public class PayAnd_QIHOO : AbstractPayPlugin
{
    public override void Pay(int payPointNum)
    {
        // Column 0 is the first argument and column 1 the fourth, with the item name and Currency
        // between them.
        PlatformUtil.Instance.Pay_Order(PaymentSettings.PayPointInfo_QH[payPointNum, 0],
            BuyInfoModel.GetItemName(BuyInfoModel.getCurrentPayInfo()), BuyInfoModel.getCurrentPayInfo().Currency.ToString(),
            PaymentSettings.PayPointInfo_QH[payPointNum, 1]);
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
                    case -1:
                        return (int)PayResult.FailCodeEnum.Cancelled;

                    default:
                        break;
                }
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
        return Payment.UMengPaySource.USER_Qihoo;
    }
    #endregion //UMeng


    #region melvotix extra
    public override bool IsValidPayPoint(int payPointNum)
    {
        // A pay point whose column 0 reads "NA" is reported as not purchasable here.
        return !PaymentSettings.PayPointInfo_QH[payPointNum, 0].Equals("NA");
    }
    #endregion
}
