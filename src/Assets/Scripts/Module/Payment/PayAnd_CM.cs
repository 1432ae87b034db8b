/*
 * Plugin built on the PayPointInfo_CM table, one row per pay point: Pay submits a row,
 * IsValidPayPoint screens it and HandleFailedCode maps result codes.
 */
using System;
using UnityEngine;

public class PayAnd_CM : AbstractPayPlugin
{
	public PayAnd_CM()
		: base()
	{
	}

	public override void Pay(int payPointNum)
	{
		// A UMeng config value, keyed by "switch_cm_wx#" plus the channel ID, picks the order
		// form. Only the exact string "1" also sends the item name and "GID;Currency", such as
		// "12;600". Null or any other value sends the two table columns alone.
		string key = "switch_cm_wx#" + PlatformUtil.Instance.Pay_GetWMChannelID();
		string value = PlatformUtil.Instance.UMeng_GetConfigParams(key);
		Debug.Log(key + " = " + value);
		
		if (value != null && value.Equals("1")) 
		{
			PlatformUtil.Instance.Pay_Order(PaymentSettings.PayPointInfo_CM[payPointNum, 1],
			                               PaymentSettings.PayPointInfo_CM[payPointNum, 0],
			                               BuyInfoModel.GetItemName(BuyInfoModel.getCurrentPayInfo()),
			                               BuyInfoModel.getCurrentPayInfo().GID.ToString() + ";" + string.Format("{0}",BuyInfoModel.getCurrentPayInfo().Currency)); 
			
		}
		else 
		{
			PlatformUtil.Instance.Pay_Order(PaymentSettings.PayPointInfo_CM[payPointNum, 1],
			                                PaymentSettings.PayPointInfo_CM[payPointNum, 0],
			                                string.Empty,
			                                string.Empty); 
			
		}
		
	}

    /// <summary>
    /// 3 (user cancel) becomes -100000000; empty or unparseable text falls through the empty catch
    /// to 0.
    /// </summary>
    public override int HandleFailedCode(string codeStr)
    {
        if (!String.IsNullOrEmpty(codeStr))
        {
            try
            {
                int code = Int32.Parse(codeStr);
                if (code == 3/* 用户取消 */)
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
		return Payment.UMengPaySource.USER_CM;
	}

    /// <summary>
    /// "NA" in column 1 marks a pay point this plugin cannot sell; an index outside the table
    /// throws.
    /// </summary>
    public override bool IsValidPayPoint(int payPointNum)
    {
        return !PaymentSettings.PayPointInfo_CM[payPointNum,1].Equals("NA");
    }   

}
