/*
 * Alipay plugin: Pay sends one order for the current item at a discounted price, and
 * HandleFailedCode turns the SDK's result code into the game's code.
 */
using System;
using UnityEngine;

public class PayAnd_ALIPAY : AbstractPayPlugin
{
    public const float ALI_DISCOUNT = 0.87f; //支付宝SDK打折参数

    public PayAnd_ALIPAY()
        : base()
    {
    }

    public override void Pay(int payPointNum)
    {
        // The price is Currency / 100 times ALI_DISCOUNT, formatted with two decimals, so a
        // quotient of 6 gives "5.22"; text 328, formatted with 8.7, is appended to the title.
        PlatformUtil.Instance.Pay_Order(
            BuyInfoModel.GetItemName(BuyInfoModel.getCurrentPayInfo()) + string.Format(i18n.GetString(328), 8.7f), 
            BuyInfoModel.getCurrentPayInfo().GID.ToString(),
            string.Format("{0:F2}",BuyInfoModel.getCurrentPayInfo().Currency / 100 * ALI_DISCOUNT), 
            string.Empty);
    }

    /// <summary>
    /// 6001 becomes -100000000, the value other plugins use for user cancel; other numbers pass
    /// through, while empty, non-numeric or out-of-int-range text gives 0.
    /// </summary>
    public override int HandleFailedCode(string codeStr)
    {
        int failedCode = 0;
        if (!String.IsNullOrEmpty(codeStr))
        {
            try
            {
                int code = Int32.Parse(codeStr);
                if (code == 6001)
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
