/// <summary>
/// App Store（Payment.appleStorePayment）的商品表：与 ShopInfoData 相同的商品（同样的 id 顺序），价格为本渠道的价格
/// </summary>
public class ShopInfoIOSData : ShopInfoChannelData
{
	/// <summary>
	/// 本渠道现金商品的价格：商品 id，价格。App Store 价格档位（x.99），价格单位：分
	/// </summary>
	private static readonly int[,] prices = new int[,]
	{
		{ ShopInfoData.GOOD_COIN_1, 99 },
		{ ShopInfoData.GOOD_COIN_2, 199 },
		{ ShopInfoData.GOOD_COIN_3, 299 },
		{ ShopInfoData.GOOD_N2O_1, 99 },
		{ ShopInfoData.GOOD_N2O_2, 199 },
		{ ShopInfoData.GOOD_N2O_3, 299 },
		{ ShopInfoData.GOOD_PSCH911, 99 },
		{ ShopInfoData.GOOD_ASTNV8, 199 },
		{ ShopInfoData.GOOD_FERRARILA, 299 },
		{ ShopInfoData.GOOD_LAMBOVEN, 399 },
		{ ShopInfoData.GOOD_PAGANI, 499 },
		{ ShopInfoData.GOOD_KONEI, 599 },
		{ ShopInfoData.GOOD_LYKAN, 799 },
		{ ShopInfoData.GOOD_SHELBY, 999 },
		{ ShopInfoData.GOOD_PNT_ALL, 299 },
		{ ShopInfoData.GOOD_GIFT_1, 299 },
		{ ShopInfoData.GOOD_GIFT_2, 199 },
		{ ShopInfoData.GOOD_GIFT_3, 1499 },
		{ ShopInfoData.GOOD_COIN_4, 299 },
	};

	/// <summary>
	/// 配置表中的配置的内容
	/// </summary>
	public static readonly ShopInfo[] datas = CreateDatas(prices);
}
