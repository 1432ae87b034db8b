/*
 * Starts an in-app purchase by platform. On iPhone and Android it calls MeldaLio.newDoCharge and
 * then registers the callbacks on AdPayCallback; in the Windows editor it reports success with
 * payname at once; on any other platform it does nothing.
 */
using UnityEngine;

using System;
public sealed class PaymentTool
{
    /// <summary>
    /// 内购购买事件
    /// </summary>
    public static void PurchaseProduct(string payname, int position, int level, Action<string> sucessCallback, Action failCallback = null)
    {
       
		if(Application.platform==RuntimePlatform.IPhonePlayer)
        {
			MeldaLio.newDoCharge(payname, position, level);
			// AdPayCallback.Instance exists only after Adunion4Unity.Instance has been touched, as
			// ControllerTool.Awake does; registering replaces any earlier callback pair.
			AdPayCallback.Instance.SetCallback(sucessCallback, failCallback);
        }else if (Application.platform==RuntimePlatform.WindowsEditor)
		{
			if(sucessCallback!=null)
			{
				sucessCallback(payname);
			}
		}
		else if (Application.platform==RuntimePlatform.Android)
        {
			Debug.Log ("+++docharge :"+payname+"-----"+position+"-----"+level+"-----");
			MeldaLio.newDoCharge(payname, position, level);
            AdPayCallback.Instance.SetCallback(sucessCallback, failCallback);
        }
    }
}
