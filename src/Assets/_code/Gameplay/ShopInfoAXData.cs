/// <summary>
/// 支付宝/微信渠道（Payment.alixPayment、wxPayment）的商品表：与 ShopInfoData 相同的商品（同样的 id 顺序），价格为本渠道的价格
/// </summary>
public class ShopInfoAXData : ShopInfoChannelData
{
	/// <summary>
	/// 配置表中的配置的内容。第三方支付按分计价，与基础表相同
	/// </summary>
	public static readonly ShopInfo[] datas = CreateDatas(null, false);
}
