/// <summary>
/// App Store（Payment.appleStorePayment）的商品表：与 ShopInfoData 相同的商品（同样的 id 顺序），价格为本渠道的价格
/// </summary>
public class ShopInfoIOSData : ShopInfoChannelData
{
	/// <summary>
	/// 配置表中的配置的内容。App Store 价格档位（x.99），价格单位：分
	/// </summary>
	public static readonly ShopInfo[] datas = CreateDatas(null, false);
}
