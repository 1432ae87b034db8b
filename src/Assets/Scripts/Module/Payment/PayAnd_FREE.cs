/*
 * Sends the same literal "paypoint" order for every pay point, reports every failure as 0 and tags
 * payments as USER_Free.
 */
using UnityEngine;

public class PayAnd_FREE : AbstractPayPlugin
{
	public PayAnd_FREE()
		: base()
	{
	}
	
	public override void Pay(int payPointNum)
	{
		PlatformUtil.Instance.Pay_Order("paypoint", string.Empty, string.Empty, string.Empty);
	}
	
	public override int HandleFailedCode(string codeStr)
	{
		return 0;
	}

	public override Payment.UMengPaySource GetUMengPaySource()
	{
		return Payment.UMengPaySource.USER_Free;
	}

}
