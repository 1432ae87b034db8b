/*
 * Places orders on this channel using only the code string from PaymentSettings.PayPointInfo_MM,
 * with the other three order arguments left empty. It also interprets the result codes PayResult
 * passes back: one success code is marked as not valid, and a set of failure codes becomes
 * Cancelled.
 */
using UnityEngine;
using System;

public class PayAnd_MM : AbstractPayPlugin
{
    public const int CODE_SUCCESS_BUYED = 104;

    public override void Pay(int payPointNum)
    {
        PlatformUtil.Instance.Pay_Order(PaymentSettings.PayPointInfo_MM[payPointNum],
            String.Empty, String.Empty, String.Empty );
    }

    public override bool HandleSuccessCode(string code)
    {
        // Only a parsed code of 104 yields false. Any other or unparsable code keeps the result
        // valid, so PayResult still reports success but skips its real-pay analytics only for 104.
        bool isValid = true;
        try
        {
            if (int.Parse(code) == CODE_SUCCESS_BUYED)
                isValid = false;

            return isValid;
        }
        catch (Exception)
        {
            return isValid;
        }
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
                    case 401://	用户取消
                    case 710://	用户取消(未执行支付)
                    case 1201://	支付结果未知
                    case 0://	用户取消
                    case 1030008://	禁止秒点
                    case 1090005://  用户短信回复MM失败
                        return (int)PayResult.FailCodeEnum.Cancelled;

                    default:
                        break;
                }
                // Unlisted numeric codes are not passed through here but reduced to NULL (0).
                return failedCode;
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
        return Payment.UMengPaySource.MM;
    }
    #endregion //UMeng


    #region melvotix extra

    public override bool IsValidPayPoint(int payPointNum)
    {
        // Pay points marked "NA" in the table have no code on this channel.
        return !PaymentSettings.PayPointInfo_MM[payPointNum].Equals("NA");
    }
    #endregion
}
