/// <summary>
/// 渠道商品表的公共部分：与 ShopInfoData 相同的商品（同样的 id 顺序），现金商品换成本渠道的价格
/// </summary>
public class ShopInfoChannelData
{
	/// <param name="prices">本渠道现金商品的价格：商品 id，价格</param>
	protected static ShopInfo[] CreateDatas(int[,] prices)
	{
		ShopInfo[] datas = new ShopInfo[ShopInfoData._ID_MAX];
		for (int i = 0; i < datas.Length; i++)
		{
			ShopInfo info = ShopInfoData.datas[i];
			int price = info.PharseCurrency;
			for (int j = 0; j < prices.GetLength(0); j++)
			{
				if (prices[j, 0] == info.Id)
				{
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
