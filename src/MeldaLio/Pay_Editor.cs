/*
 * Reports a success without any real payment by sending "success" to onPayResult on the object
 * tagged ObjPay. If no such object exists, nothing is reported and the callback never runs.
 */
using UnityEngine;
using i18n = Utils.I18n;

public class Pay_Editor : AbstractPayPlugin
{
    public override void Pay(int payPointNum)
    {
        GameObject payGameObject = GameObject.FindGameObjectWithTag("ObjPay");
        if (payGameObject)
        {
            payGameObject.SendMessage("onPayResult", "success");
        }
    }

    public override int HandleFailedCode(string codeStr)
    {
        return int.Parse(codeStr);
    }

    #region UMeng
    public override Payment.UMengPaySource GetUMengPaySource()
    {
        return Payment.UMengPaySource.USER_Editor;
    }
    #endregion //UMeng
}
