/*
 * Chooses which price table the shop uses from the current payment way, and groups that table's
 * entries by shop type for lookup. Init settles the pay way and the active plugin, then
 * PreparePayChannel swaps ShopInfoData.datas for the matching table, keeps the previous one in
 * saveShopInfo, and rebuilds the dictionary. RestorePayChannel puts the saved table back.
 * OnSMSPayDisabledChanged switches between the two when SMS payment is turned on or off.
 * GetShopInfoByShopType and GetSuitedShopInfo read only the dictionary, so they return empty
 * results until a table has been prepared.
 */
using System.Collections.Generic;

public class ShopInfoManager
{
	/// <summary>
	/// Shop entries keyed by the ShopType string of their rows, cleared and rebuilt on each table
	/// change.
	/// </summary>
	private static Dictionary<string, List<ShopInfo>> mShopInfoDictionary = new Dictionary<string,List<ShopInfo>>(); 

	public enum ShopType
	{
		SHOP_COIN,
		SHOP_N2O,
		SHOP_CAR,
		SHOP_URD,
		SHOP_PNT,
		SHOP_CPT,
		SHOP_TKT,
		SHOP_GIFT,
		SHOP_HIDE
	};

    public static int savedPayWay;
    /// <summary>
    /// Table that was in use before the last PreparePayChannel call; null until that method first
    /// runs.
    /// </summary>
    static ShopInfo[] saveShopInfo;

    public static void Init()
    {
        savedPayWay = Payment.CurrentPayWay;
        if (Payment.NeedChangePayWay())
        {
            // On a first game, the default pay way depends on whether a third-party app exists and
            // is not the ktWoStore one.
            if (GameSettings.IsFirstGame == 1)
            {
                if (Payment.Is3rdApplicationExists() && Payment.current3rdPayID != Payment.ktWoStorePayment)
                {
                    GameSettings.PayWay = Payment.mmPayment;
                }
                else
                {
                    GameSettings.PayWay = Payment.kuaiChuanPayment;
                }
            }
            if (GameSettings.PayWay == Payment.mmPayment)
            {
                Payment.SetActivePlugin(Payment.current3rdPayID);
            }
        }
        else
        if (Payment.SMSPayDisabled != 0 && Payment.current3rdPayID == Payment.wxPayment)
        {
            Payment.SetActivePlugin(Payment.current3rdPayID);
        }
        PreparePayChannel();
    }

	private static void PrepareShopInfoDictionary()
	{
        mShopInfoDictionary.Clear();
		int count =0;
		string type = ShopInfoManager.ShopType.SHOP_COIN.ToString(); 
		List<ShopInfo> childList = new List<ShopInfo>();
		
		// Walks the rows in order and starts a new list whenever ShopType changes. Rows of one
		// type must be contiguous, because Add throws on a repeated key. If row 0 is not a coin
		// row, an empty SHOP_COIN list is stored.
		while(count <ShopInfoData._ID_MAX)
		{
			if(type != ShopInfoData.datas[count].ShopType)
			{
				mShopInfoDictionary.Add(type,childList);
				
				type = ShopInfoData.datas[count].ShopType;
				
				childList = new List<ShopInfo>();
			}
			
			childList.Add(ShopInfoData.datas[count]);
			
			if(count ==76)
            {
				mShopInfoDictionary.Add(type,childList);
            }
				
			count ++;
		}
	}
	
	public static List<ShopInfo> GetShopInfoByShopType(string type)
	{
		if(mShopInfoDictionary.ContainsKey(type))
			return mShopInfoDictionary[type];
				
		else			
			return new List<ShopInfo>();
	}
	
	public static ShopInfo GetSuitedShopInfo(string type, int lackCurrency)
    {
		if (lackCurrency <= 0)
			return null;

		List<ShopInfo> tempList = GetShopInfoByShopType(type);

		if (tempList.Count == 0)
			return null;

		ShopInfo lastInfo = tempList[tempList.Count-1];

		// Returns the first entry that covers the shortfall: with amounts 100, 500 and 1000 and a
		// lackCurrency of 300, it returns 500.
		for (int i = 0; i < tempList.Count; i++)
		{
			if (tempList[i].GoodAmountOrId >= lackCurrency)
				return tempList[i];
		}
		
		// Only coins fall back to the last entry of the list when no entry covers the shortfall.
		if (type == ShopInfoManager.ShopType.SHOP_COIN.ToString())
			return lastInfo;
		else
			return null;
	}

    public static void RestorePayChannel()
    {
        if (saveShopInfo != null)
        {
            ShopInfoData.datas = saveShopInfo;
            PrepareShopInfoDictionary();
        }
    }

    public static void PreparePayChannel()
    {
        saveShopInfo = ShopInfoData.datas;
        // A pay way with no matching case keeps the current table but still regroups it.
        switch (Payment.CurrentPayWay)
        {
            case Payment.mmPayment:
                ShopInfoData.datas = ShopInfoMMData.datas;
                break;
            case Payment.qiHuPayment:
                ShopInfoData.datas = ShopInfoQHData.datas;
                break;
            case Payment.appleStorePayment:
                ShopInfoData.datas = ShopInfoIOSData.datas;
                break;
            case Payment.alixPayment: 
                UMengConstant.CheckFirstIntoAlipay();
                ShopInfoData.datas = ShopInfoAXData.datas;
                break;
            case Payment.wxPayment: 
                UMengConstant.CheckFirstIntoWX();
                ShopInfoData.datas = ShopInfoAXData.datas;
                break;
            case Payment.ktWoStorePayment:
                ShopInfoData.datas = ShopInfoMIData.datas;
                break;
            case Payment.kaixinMM:
                ShopInfoData.datas = ShopInfoINData.datas;
                break;
        }
        PrepareShopInfoDictionary();
    }

    public static void OnSMSPayDisabledChanged()
    {
        if (Payment.current3rdPayID == Payment.wxPayment)
        {
            if (Payment.SMSPayDisabled != 0)
            {
                Payment.SetActivePlugin(Payment.current3rdPayID);
                PreparePayChannel();
            }
            else
            {
                Payment.SetActivePlugin(savedPayWay);
                if (Payment.current3rdPayID == Payment.ktWoStorePayment)
                {
                    RestorePayChannel();
                }
            }
        }
    }
}
