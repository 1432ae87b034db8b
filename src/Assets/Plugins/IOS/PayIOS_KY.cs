/*
 * Orders by the App Store code of the pay point and reports every failure code as 0, which equals
 * PayResult.FailCodeEnum.NULL.
 */
using UnityEngine;
using i18n = Utils.I18n;

public class PayIOS_KY: AbstractPayPlugin
{
    public override void Pay(int payPointNum)
    {
        PlatformUtil.Instance.Pay_Order(PaymentSettings.PayPointInfo_APPSTORE[payPointNum], string.Empty, string.Empty, string.Empty);
    }

    public override int HandleFailedCode(string codeStr)
    {
        return 0;
    }

    #region UMeng
    public override Payment.UMengPaySource GetUMengPaySource()
    {
        return Payment.UMengPaySource.USER_KY;
    }
    #endregion
}
