/*
 * Sends the pay code from the one-dimensional PayPointInfo_CT table as the only non-empty order
 * argument.
 */
using System;
using UnityEngine;

public class PayAnd_CT : AbstractPayPlugin
{
    public PayAnd_CT() : base()
    {
    }

    public override void Pay(int payPointNum)
    {
        PlatformUtil.Instance.Pay_Order(PaymentSettings.PayPointInfo_CT[payPointNum],
                                        string.Empty,
                                        string.Empty,
                                        string.Empty);
    }

    /// <summary>
    /// Code 10 becomes -100000000, the value the other plugins return for user cancel; other
    /// numbers pass through, and empty or unparseable text gives 0.
    /// </summary>
    public override int HandleFailedCode(string codeStr)
    {
        int failedCode = 0;
        if (!String.IsNullOrEmpty(codeStr))
        {
            try
            {
                int code = Int32.Parse(codeStr);
                if (code == 10)
                {
                    return -100000000;
                }
                return code;
            }
            catch (System.Exception)
            {
                return failedCode;
            }
        }
        return failedCode;
    }

	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.CT;
	}

    /// <summary>
    /// A pay point can be used unless its entry is the string "NA".
    /// </summary>
    public override bool IsValidPayPoint(int payPointNum)
    {
        return !PaymentSettings.PayPointInfo_CT[payPointNum].Equals("NA");
    }

}
