/// <summary>
/// 小米渠道（Payment.ktWoStorePayment）的商品表：与 ShopInfoData 相同的商品（同样的 id 顺序），价格为本渠道的价格
/// </summary>
public class ShopInfoMIData : ShopInfoChannelData
{
	/// <summary>
	/// 配置表中的配置的内容。小米计费点按整元计价，价格（分）取整到元
	/// </summary>
	public static readonly ShopInfo[] datas = CreateDatas(null, true);
}
