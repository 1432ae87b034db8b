/*
 * Sends an order with the current item's name, its GID and Currency / 100 as a two-decimal price,
 * with no discount.
 */
using UnityEngine;
using System;

public class PayAnd_AZ : AbstractPayPlugin
{
	public PayAnd_AZ()
		: base()
	{
	}
	
	public override void Pay(int payPointNum)
	{
		PlatformUtil.Instance.Pay_Order(BuyInfoModel.GetItemName(BuyInfoModel.getCurrentPayInfo()),
			BuyInfoModel.getCurrentPayInfo().GID.ToString(),
			String.Format("{0:F2}", (BuyInfoModel.getCurrentPayInfo().Currency / 100)), string.Empty);
	}
	
	/// <summary>
	/// Code 3, marked as user cancel, becomes -100000000; other numbers pass through, and empty or
	/// unparseable text gives 0.
	/// </summary>
	public override int HandleFailedCode(string codeStr)
	{
		int failedCode = 0;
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
				return failedCode;
			}
		}
		return failedCode;
	}
	
	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.USER_ANZHI;
	}
}
