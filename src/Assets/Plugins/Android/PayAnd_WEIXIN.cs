/*
 * Sends the current item's name, its GID and its Currency as plain text, with an empty fourth
 * argument, and turns failure code -2 into Cancelled. Analytics report these payments as the
 * CaiFuTong source.
 */
using UnityEngine;
using System;
using i18n = Utils.I18n;

public class PayAnd_WEIXIN : AbstractPayPlugin
{

    public const float ALI_DISCOUNT = 0.87f;
    public override void Pay(int payPointNum)
    {
        // Currency is sent unscaled through "{0}", unlike the plugins that divide it by 100 first.
        PlatformUtil.Instance.Pay_Order(BuyInfoModel.GetItemName(BuyInfoModel.getCurrentPayInfo()),
            BuyInfoModel.getCurrentPayInfo().GID.ToString(), string.Format("{0}", BuyInfoModel.getCurrentPayInfo().Currency),
            String.Empty);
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
                    case -2:
                        return (int)PayResult.FailCodeEnum.Cancelled;

                    default:
                        break;
                }
                // Other numeric codes pass through, while empty or unparsable ones give NULL (0).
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
        return Payment.UMengPaySource.CaiFuTong;
    }
    #endregion //UMeng


}
