using UnityEngine;
using i18n = Utils.I18n;
using Melvotix.DataModel;
using model;

public class PayIOS_KY: AbstractPayPlugin
{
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
