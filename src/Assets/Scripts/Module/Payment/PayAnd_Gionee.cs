/*
 * Sends an order made of a mode flag, a carrier pay code picked from the plugin ID's bits, the
 * item name and a two-decimal price of Currency / 100.
 */
using System;
using UnityEngine;

public class PayAnd_Gionee : AbstractPayPlugin
{
	public int pluginID;

	public PayAnd_Gionee()
		: base()
	{
	}
	
	public override void Pay(int payPointNum)
	{
		// "0" while Payment.SMSPayDisabled is 0; otherwise "1" when the package com.tencent.mm is
		// not installed and "2" when it is.
		string isWechat = "0";
		if (Payment.SMSPayDisabled != 0)
		{
			if (!PlatformUtil.Instance.Sys_CheckAppInstalled("com.tencent.mm"))
			{
				isWechat = "1";
			}
			else
			{
				isWechat = "2";
			}
		}
		
		PlatformUtil.Instance.Pay_Order(isWechat, GetPayCode(payPointNum), BuyInfoModel.GetItemName(BuyInfoModel.getCurrentPayInfo()), String.Format("{0:F2}", (BuyInfoModel.getCurrentPayInfo().Currency / 100)));
	}

	/// <summary>
	/// The plugin ID is fetched on first use and cached, but a fetched 0 is fetched again on the
	/// next call. Bits are tested in the order CMCC, CM, CU, CT, so an ID with both the CM and CU
	/// bits gets CM column 1; with no bit set the result is "0000".
	/// </summary>
	private string GetPayCode(int payPointNum)
	{
		if (this.pluginID == 0)
		{
			this.pluginID = PlatformUtil.Instance.Pay_GetPluginID();
		}

		if ((this.pluginID & (int)Payment.PayPluginType.CMCC) > 0)
		{
			return PaymentSettings.PayPointInfo_MM[payPointNum];
		}
		else if ((this.pluginID & (int)Payment.PayPluginType.CM) > 0)
		{
			return PaymentSettings.PayPointInfo_CM[payPointNum, 1];
		}
		else if ((this.pluginID & (int)Payment.PayPluginType.CU) > 0)
		{
			return PaymentSettings.PayPointInfo_CU[payPointNum, 0];
		}
		else if ((this.pluginID & (int)Payment.PayPluginType.CT) > 0)
		{
			return PaymentSettings.PayPointInfo_CT[payPointNum];
		}

		return "0000";
	}
	
	/// <summary>
	/// Every listed code, 0 included, becomes -100000000, so the text "0" gives the cancel value
	/// while empty or unparseable text gives a plain 0.
	/// </summary>
	public override int HandleFailedCode(string codeStr)
	{
		int failedCode = 0;
		if (!String.IsNullOrEmpty(codeStr))
		{
			try
			{
				int code = Int32.Parse(codeStr);
				if (code == 6001/* 支付宝用户取消 */ ||
				    code == 3/* 移动用户取消 */ ||
				    code == 10/* 电信用户取消 */||
				    code == 401/* 支付宝支付取消 */ ||
				    code == 710/* 微信支付取消 */ ||
				    code == 1201/* 维卓取消 */ ||
				    code == 0 /* 取消 */ ||
				    code == 1030008 /* 盖世取消 */||
				    code == 1090005 /* 联通取消 */)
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
		return Payment.UMengPaySource.Alipay;
	}

}
