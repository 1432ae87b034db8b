/// <summary>
/// 海外渠道（Payment.kaixinMM）的商品表：与 ShopInfoData 相同的商品（同样的 id 顺序），价格为本渠道的价格
/// </summary>
public class ShopInfoINData : ShopInfoChannelData
{
	/// <summary>
	/// 本渠道现金商品的价格：商品 id，价格。美元价格（美分），见 PaymentSettings.PayPointInfo_IN；没有计费点的商品沿用基础表价格
	/// </summary>
	private static readonly int[,] prices = new int[,]
	{
		{ ShopInfoData.GOOD_COIN_1, 60 },
		{ ShopInfoData.GOOD_COIN_2, 240 },
		{ ShopInfoData.GOOD_COIN_3, 900 },
		{ ShopInfoData.GOOD_N2O_1, 30 },
		{ ShopInfoData.GOOD_N2O_2, 120 },
		{ ShopInfoData.GOOD_N2O_3, 900 },
		{ ShopInfoData.GOOD_PSCH911, 120 },
		{ ShopInfoData.GOOD_ASTNV8, 180 },
		{ ShopInfoData.GOOD_FERRARILA, 280 },
		{ ShopInfoData.GOOD_LAMBOVEN, 360 },
		{ ShopInfoData.GOOD_PAGANI, 400 },
		{ ShopInfoData.GOOD_KONEI, 500 },
		{ ShopInfoData.GOOD_LYKAN, 700 },
		{ ShopInfoData.GOOD_SHELBY, 900 },
		{ ShopInfoData.GOOD_PNT_ALL, 300 },
		{ ShopInfoData.GOOD_GIFT_1, 300 },
		{ ShopInfoData.GOOD_GIFT_2, 180 },
		{ ShopInfoData.GOOD_GIFT_3, 1499 },
		{ ShopInfoData.GOOD_COIN_4, 299 },
	};

	/// <summary>
	/// 配置表中的配置的内容
	/// </summary>
	public static readonly ShopInfo[] datas = CreateDatas(prices, false);
}
