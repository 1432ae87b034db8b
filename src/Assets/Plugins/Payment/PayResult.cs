/*
 * Receives the native payment result as a string, closes any loading dialogs, classifies the
 * result, records analytics, and then hands a success flag and code to Payment.CallPayResult. A
 * result starting with "success" counts as success. Any text after the first '#' is handed to the
 * active plugin's HandleSuccessCode or HandleFailedCode.
 */
using UnityEngine;
using i18n = Utils.I18n;

public class PayResult : MonoBehaviour
{
    private static string TAG = "PayResult";

    public enum FailCodeEnum
    {
        NULL = 0,
        Cancelled=-100000000,
        LACK_COIN=-200000000
    };

    // Use this for initialization
    void Start()
    {
        // Keeping the object across scene loads lets a result that arrives after a scene change
        // still reach onPayResult.
        DontDestroyOnLoad(gameObject);
    }

    public void onPayResult(string result)
    {

        Payment.Log(TAG, "onPayResult entry:" + result + "coin:"+GameSettings.CountCoin);

        //隐藏Loading
        GameObject[] objects = GameObject.FindGameObjectsWithTag("DialogLoading");
        foreach (GameObject go in objects)
        {
            go.GetComponent<DialogLoadingController>().Close();
        }

        bool bIsSuccess = false;
        int mCode = 0;
        // StartsWith also accepts text like "success#104", whose code part is then checked by the
        // plugin.
        if (result.StartsWith(Payment.VAL_RESULT_SUCCESS))
        {
            bool isValidPayResult = true;
            if (result.Contains("#"))
            {
                // Everything after the first '#' is taken, so "fail#6001" yields "6001".
                string strCode = result.Substring(result.IndexOf('#') + 1);
                isValidPayResult = Payment.PayPlugin.HandleSuccessCode(strCode);
            }
            // Analytics and first-pay recording run only for a valid result in real-pay mode.
            // Otherwise the player is still marked charged the first time.
            if (isValidPayResult && Constant.isRealPay)
            {
                UMengConstant.Pay(BuyInfoModel.getCurrentPayInfo().Currency / 100, 1);
                UMengConstant.OnEvent("Pay", string.Format("{0}_PayOK_{1}",BuyInfoModel.getCurrentPayInfo().GID,Payment.PayWayFormat));
                if (GameSettings.IsCharged == -1)
                {
                    UMengConstant.OnEvent("FirstPay", string.Format("{0}_{1}", string.Format("{0:d5}", GameSettings.MaxRaceLevelPassed), BuyInfoModel.getCurrentPayInfo().GID));
                    GameSettings.Charged();
                }
            }
            else if (GameSettings.IsCharged == -1)
            {
                GameSettings.Charged();//测试或渠道关闭调用支付回调时该玩家的标记修改为已进行付费
            }
            bIsSuccess = true;
        }
        else
        {
            bIsSuccess = false;
            if (result.Contains("#"))
            {
                string strCode = result.Substring(result.IndexOf('#') + 1);
                mCode = Payment.PayPlugin.HandleFailedCode(strCode);
                // Cancels and real failures get separate events, and only failures also log the
                // mapped code.
                if (mCode != (int)FailCodeEnum.Cancelled)
                {
                    UMengConstant.OnEvent("Pay", string.Format("{0}_PayFail_{1}", BuyInfoModel.getCurrentPayInfo().GID, Payment.PayWayFormat));
                    UMengConstant.OnEvent(string.Format("PayFail_{0}",Payment.PayWayFormat), mCode.ToString());
                }
                else
                {
                    UMengConstant.OnEvent("Pay", string.Format("{0}_PayCancel_{1}", BuyInfoModel.getCurrentPayInfo().GID, Payment.PayWayFormat));
                }

                Debug.Log("code : " + strCode + "; failedCode : " + mCode);
            }
        }

        Payment.Log(TAG, "onPayResult entry:" + bIsSuccess + ", " + mCode + ",coin:" + GameSettings.CountCoin);

        // Without '#', a failure reports code 0, so the callback sees NULL.
        Payment.CallPayResult(bIsSuccess, mCode);

        Payment.Log(TAG, "onPayResult after:" + bIsSuccess + ", " + mCode + ",coin:" + GameSettings.CountCoin);
    }
}
