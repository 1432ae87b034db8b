using UnityEngine;
using System;

public class PayIOS_Appstore : AbstractPayPlugin
{
    /// <summary>
    /// Values matched against the parsed codeStr; only PaymentCancelled (2) is translated by
    /// HandleFailedCode.
    /// </summary>
    public enum ErrorCodeEnum
    {
        Unknown = 0,
        ClientInvalid = 0x1, // client is not allowed to issue the request, etc.
        PaymentCancelled = 0x2, // user cancelled the request, etc.
        PaymentInvalid = 0x3, // purchase identifier was invalid, etc.
        PaymentNotAllowed = 0x4, // this device is not allowed to make the payment
        StoreProductNotAvailable = 0x5, // Product is not available in the current storefront
    }
    public override void Pay(int payPointNum)
    {
        PlatformUtil.Instance.Pay_Order(PaymentSettings.PayPointInfo_APPSTORE[payPointNum],
            String.Empty, String.Empty, String.Empty);
    }

    public override int HandleFailedCode(string codeStr)
    {
        // Null, empty or non-numeric input yields NULL.
        int failedCode = (int)PayResult.FailCodeEnum.NULL;
        if (!String.IsNullOrEmpty(codeStr))
        {
            try
            {
                int codeInt = int.Parse(codeStr);

                switch (codeInt)
                {
                    case (int)ErrorCodeEnum.PaymentCancelled:
                        return (int)PayResult.FailCodeEnum.Cancelled;

                    default:
                        break;
                }
                // Every other code, including Unknown (0), is returned unchanged, so callers see
                // the store's raw number.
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
        return Payment.UMengPaySource.AppStore;
    }
    #endregion //UMeng
}
