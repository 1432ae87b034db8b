/// <summary>财富管理：财富值 = 已解锁赛车与涂装的价值之和</summary>
public class WealthManager
{
	/// <summary>
	/// Stays null until the first read or UpdateWealth. After a car or paint is unlocked, call
	/// UpdateWealth, or Wealth keeps the old total.
	/// </summary>
	private static int? mWealth;

	public static int Wealth
	{
		get
		{
			if (WealthManager.mWealth == null)
			{
				WealthManager.UpdateWealth();
			}
			return WealthManager.mWealth.Value;
		}
	}

	/// <summary>重新统计财富值</summary>
	public static void UpdateWealth()
	{
		WealthManager.mWealth = CarInfoManager.GetUnlockCarsWealth() + PaintInfoManager.GetUnlockedPaintsWealth();
	}

	/// <summary>商品的价值：金币价格，人民币价格按第一档金币包的比例折算成金币</summary>
	public static int GetGoodWealthByGoodID(int goodId)
	{
		// goodId indexes ShopInfoData.datas directly.
		ShopInfo info = ShopInfoData.datas[goodId];
		if (info.PharseType.Id == TypeInfoData.TYPE_COIN)
		{
			return info.PharseCurrency;
		}
		// Converts the price to coins at the first coin pack's rate. For example, price 6 with a
		// pack of 60000 coins for 6 gives 60000. The multiply runs before the divide, so
		// truncation happens only at the end.
		ShopInfo coinInfo = ShopInfoData.datas[ShopInfoData.GOOD_COIN_1];
		return info.PharseCurrency * coinInfo.GoodAmountOrId / coinInfo.PharseCurrency;
	}

	public static int GetWealthLevel()
	{
		return WealthManager.GetWealthLevel(WealthManager.Wealth);
	}

	public static int GetWealthLevel(int wealth)
	{
		// The highest level whose threshold is reached wins. For example, a wealth of 200000 gives
		// index 2.
		for (int i = WealthLevelData._ID_MAX - 1; i >= 0; i--)
		{
			if (WealthLevelData.datas[i].wealthBegin <= wealth)
			{
				return i;
			}
		}
		// Only wealth below every threshold reaches this; level 0 starts at 0.
		return 0;
	}

	public static WealthLevel GetCurrentWealth()
	{
		return WealthLevelData.datas[WealthManager.GetWealthLevel()];
	}
}
