/// <summary>
/// 渠道商品表的公共部分：与 ShopInfoData 相同的商品（同样的 id 顺序），现金商品换成本渠道的价格
/// </summary>
public class ShopInfoChannelData
{
	/// <param name="prices">本渠道现金商品的价格：商品 id，价格（分）；没有列出的沿用基础表价格</param>
	/// <param name="roundToYuan">计费点只能按整元计价时，现金商品的价格（分）向上取整到元</param>
	protected static ShopInfo[] CreateDatas(int[,] prices, bool roundToYuan)
	{
		// One entry per base item, at the same index as in ShopInfoData.datas.
		ShopInfo[] datas = new ShopInfo[ShopInfoData._ID_MAX];
		for (int i = 0; i < datas.Length; i++)
		{
			ShopInfo info = ShopInfoData.datas[i];
			int price = info.PharseCurrency;
			if (roundToYuan && info.PharseType.Id == TypeInfoData.TYPE_RMB)
			{
				// Rounds cash prices in fen up to whole yuan: 650 becomes 700, and 600 stays 600.
				price = (price + 99) / 100 * 100;
			}
			for (int j = 0; prices != null && j < prices.GetLength(0); j++)
			{
				if (prices[j, 0] == info.Id)
				{
					// Listed channel prices replace the base price after rounding, so they are
					// used as given. If an id is listed twice, the later row wins.
					price = prices[j, 1];
				}
			}
			datas[i] = new ShopInfo(info.Id, info.GID, info.GoodNameId, info.ShopType, info.Platform, info.CanBuyMulti ? 1 : 0,
				info.PharseType.Id, price, info.Discount, info.GoodType.Id, info.GoodAmountOrId,
				info.GoodType2.Id, info.GoodAmountOrId2, null, null, info.DescId, null, info.HintId, info.HintId);
		}
		return datas;
	}
}
