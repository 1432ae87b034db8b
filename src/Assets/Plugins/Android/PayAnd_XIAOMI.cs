/*
 * Orders by the code in PaymentSettings.PayPointInfo_XM alone, folds two channel cancel codes into
 * Cancelled, and passes other numeric failure codes through.
 */
using UnityEngine;
using System;

public class PayAnd_XIAOMI : AbstractPayPlugin
{
    /// <summary>
    /// Both constants are channel failure codes that HandleFailedCode treats as a user cancel.
    /// </summary>
    public const int MI_XIAOMI_PAYMENT_ERROR_CANCEL = -12;
    public const int MI_XIAOMI_PAYMENT_ERROR_PAY_CANCEL = -18004;

    public override void Pay(int payPointNum)
    {
        PlatformUtil.Instance.Pay_Order(PaymentSettings.PayPointInfo_XM[payPointNum],
            String.Empty, String.Empty, String.Empty);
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
                    case MI_XIAOMI_PAYMENT_ERROR_CANCEL:
                    case MI_XIAOMI_PAYMENT_ERROR_PAY_CANCEL:

                        return (int)PayResult.FailCodeEnum.Cancelled;

                    default:
                        break;
                }
                // Unlisted numbers come back unchanged. Empty or unparsable text gives NULL (0),
                // which PayResult logs as a failure rather than a cancel.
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
        return Payment.UMengPaySource.USER_XIAOMI;
    }
    #endregion //UMeng

    #region melvotix extra

    public override bool IsValidPayPoint(int payPointNum)
    {
        // A table entry of "NA" means the pay point has no code on this channel.
        return !PaymentSettings.PayPointInfo_XM[payPointNum].Equals("NA");
    }
    #endregion
}
