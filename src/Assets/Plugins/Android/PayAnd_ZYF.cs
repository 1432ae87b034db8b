/*
 * Maps this channel's result codes for PayResult: code 3 becomes Cancelled, other numbers pass
 * through, and empty or unparsable text gives NULL (0). Analytics tag it as USER_ZYF.
 */
using UnityEngine;
using System;
using i18n = Utils.I18n;

public class PayAnd_ZYF : AbstractPayPlugin
{
    public override void Pay(int payPointNum)
    {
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
                    case 3:
                        return (int)PayResult.FailCodeEnum.Cancelled;

                    default:
                        break;
                }
                // Raw codes are kept so PayResult can log them in its failure event.
                return codeInt;
            }
            catch (Exception)
            {
                return failedCode;
            }
        }
        return failedCode;
    }

    public override Payment.UMengPaySource GetUMengPaySource()
    {
        return Payment.UMengPaySource.USER_ZYF;
    }
}
