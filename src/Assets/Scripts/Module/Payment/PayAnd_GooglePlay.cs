/*
 * Orders the PayPointInfo_GP entry for the pay point, with the other arguments empty, and tags
 * results with the USER_Free source.
 */
using System;
using UnityEngine;

public class PayAnd_GooglePlay : AbstractPayPlugin
{
    public PayAnd_GooglePlay() : base()
    {
    }

    public override void Pay(int payPointNum)
    {
        PlatformUtil.Instance.Pay_Order(PaymentSettings.PayPointInfo_GP[payPointNum],
                                        string.Empty,
                                        string.Empty,
                                        string.Empty);
    }

    /// <summary>
    /// -1005 becomes -100000000, the value the other plugins use for user cancel; other numbers
    /// pass through, and empty or unparseable text falls through to 0.
    /// </summary>
    public override int HandleFailedCode(string codeStr)
    {
        if (!String.IsNullOrEmpty(codeStr))
        {
            try
            {
                int code = Int32.Parse(codeStr);
                if (code == -1005)
                {
                    return -100000000;
                }
                return code;
            }
            catch (System.Exception)
            {
            }
        }
        return 0;
    }

    public override Payment.UMengPaySource GetUMengPaySource()
    {
        return Payment.UMengPaySource.USER_Free;
    }

}
