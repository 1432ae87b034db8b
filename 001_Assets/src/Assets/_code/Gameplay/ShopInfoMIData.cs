/// <summary>
/// 小米渠道（Payment.ktWoStorePayment）的商品表：与 ShopInfoData 相同的商品（同样的 id 顺序），价格为本渠道的价格
/// </summary>
public class ShopInfoMIData : ShopInfoChannelData
{
	/// <summary>
	/// 本渠道现金商品的价格：商品 id，价格。小米计费点按整元计价，价格（分）取整到元
	/// </summary>
	private static readonly int[,] prices = new int[,]
	{
		{ ShopInfoData.GOOD_COIN_1, 100 },
		{ ShopInfoData.GOOD_COIN_2, 200 },
		{ ShopInfoData.GOOD_COIN_3, 300 },
		{ ShopInfoData.GOOD_N2O_1, 100 },
		{ ShopInfoData.GOOD_N2O_2, 200 },
		{ ShopInfoData.GOOD_N2O_3, 300 },
		{ ShopInfoData.GOOD_PSCH911, 100 },
		{ ShopInfoData.GOOD_ASTNV8, 200 },
		{ ShopInfoData.GOOD_FERRARILA, 300 },
		{ ShopInfoData.GOOD_LAMBOVEN, 400 },
		{ ShopInfoData.GOOD_PAGANI, 500 },
		{ ShopInfoData.GOOD_KONEI, 600 },
		{ ShopInfoData.GOOD_LYKAN, 800 },
		{ ShopInfoData.GOOD_SHELBY, 1000 },
		{ ShopInfoData.GOOD_PNT_ALL, 300 },
		{ ShopInfoData.GOOD_GIFT_1, 300 },
		{ ShopInfoData.GOOD_GIFT_2, 200 },
		{ ShopInfoData.GOOD_GIFT_3, 1500 },
		{ ShopInfoData.GOOD_COIN_4, 300 },
	};

	/// <summary>
	/// 配置表中的配置的内容
	/// </summary>
	public static readonly ShopInfo[] datas = CreateDatas(prices);
}
