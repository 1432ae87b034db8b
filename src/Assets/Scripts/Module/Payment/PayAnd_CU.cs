/*
 * Submits column 0 of the PayPointInfo_CU row for the chosen pay point, with the other three order
 * arguments empty.
 */
using System;
using UnityEngine;

public class PayAnd_CU : AbstractPayPlugin
{
	public PayAnd_CU()
		: base()
	{
	}

	public override void Pay(int payPointNum)
	{
		PlatformUtil.Instance.Pay_Order(PaymentSettings.PayPointInfo_CU[payPointNum, 0],
		                                string.Empty,
		                                string.Empty,
		                                string.Empty); 
	}

    /// <summary>
    /// Code 3 becomes -100000000; any other number is returned as it is, and empty or unparseable
    /// text yields 0.
    /// </summary>
    public override int HandleFailedCode(string codeStr)
    {
        int failedCode = 0;
        if (!String.IsNullOrEmpty(codeStr))
        {
            try
            {
                int code = Int32.Parse(codeStr);
                if (code == 3)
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
		return Payment.UMengPaySource.CU;
	}

    /// <summary>
    /// Column 0 holding "NA" marks the pay point as unavailable.
    /// </summary>
    public override bool IsValidPayPoint(int payPointNum)
    {
        return !PaymentSettings.PayPointInfo_CU[payPointNum,0].Equals("NA");
    }
}
