/*
 * Holds one shop entry's settings and the purchase record built from them. The main constructor
 * stores the raw values, and sets the price in two ranges of ids: for ids 6 to 21 paid with type
 * 1, it reads a saved discount level and applies a discount fraction from AdController to a fixed
 * price table; for ids 63 to 68 it takes the coin cost from GradeInfoData. Both constructors then
 * call Init, which builds the BuyInfo and fills its localized name and description. IsGot keeps a
 * per-GID flag in PlayerPrefs.
 */
using UnityEngine;

public class ShopInfo 
{
    private int mId;
    private int mGID;
    private int mNameStringId;
    private string mShopType;
    private string mPlatform;
    private bool bCanBuyMulti;

    private int mPharseType;
    private int mPharseCurrency;

    private float? mDiscount;

    private int mGoodType;
    private int mGoodAmountOrId;

    private int mGoodType2;
    private int mGoodAmountOrId2;

    private int mDescStringId;
    private int mHintStringId;



    // purchase price
    public static int[] prices = new int[]{
        0, 28000, 0, 98000, 0, 98000, 210000, 0, 250000, 280000, 0, 0, 680000, 780000, 0,0
    };

    private BuyInfo mBuyInfo;
    public BuyInfo BuyInfo
    {
        get { return mBuyInfo; }
    }

    public int Id
    {
        get { return mId; }
    }

    public int GID
    {
        get { return mGID; }
    }

    public string ShopType
    {
        get { return mShopType; }
    }

    public string Platform
    {
        get { return mPlatform; }
    }

    public int GoodNameId
    {
        get {return mNameStringId;}
    }

    public bool CanBuyMulti
    {
        get {return bCanBuyMulti;}
    }

    public int HintId
    {
        get { return mHintStringId; }
    }

    public int DescId
    {
        get { return mDescStringId; }
    }

    public TypeInfo PharseType
    {
        // Type fields hold plain indexes and are resolved through TypeInfoData.datas on every
        // read.
        get { return TypeInfoData.datas[mPharseType]; }
    }

    public int PharseCurrency
    {
        get { return mPharseCurrency; }
        set { mPharseCurrency = value; }
    }

    public TypeInfo GoodType
    {
        get { return TypeInfoData.datas[mGoodType]; }
    }

    public int GoodAmountOrId
    {
        get { return mGoodAmountOrId; }
    }

    public TypeInfo GoodType2
    {
        get { return TypeInfoData.datas[mGoodType2]; }
    }

    public int GoodAmountOrId2
    {
        get { return mGoodAmountOrId2; }
    }

    public float? Discount
    {
        get { return mDiscount; }
    }
    
    
    public bool IsGot 
    {
         get
         {
             // Only a stored 1 counts as got; a missing key gives the default -1 and reads false.
             return PlayerPrefs.GetInt(GetKeyName(), -1) == 1 ? true : false;
         } 
         set 
         {
             // Clearing the flag writes -1 rather than deleting the key, which still reads as
             // false.
             PlayerPrefs.SetInt(GetKeyName(), value == true ? 1: -1);
         }
    }


    public ShopInfo(   int id, 
                       int gid, 
                       int nameStringId, 
                       string shopType,    
                       string platform, 
                       int canBuyMulti, 
                       int pharseType,
                       int pharseCurrency,
                       float? discount, 
                       int goodType1,
                       int goodCount1,
                       int? goodType2,
                       int? goodCount2, 
                       int? goodType3,
                       int? goodCount3,
                       int descStringId,
                       string img,
                       int hintId,
                       int successHintId)
    {
        mId = id;
        mGID = gid;
        mNameStringId = nameStringId;
        mShopType = shopType;
        mPlatform = platform;
        bCanBuyMulti = (canBuyMulti == 1);
        mPharseType = pharseType;
        //普通商品
        if (id >= 6 && id <= 21) {
            if (pharseType == 1) {//钻石
                int i = id - 6;
                // Saved level 0 or any value other than 1 and 2 keeps percent at 0 and the full
                // table price.
                int discountValue = PlayerPrefs.GetInt("Discount" + i, 0);
                float percent = 0;
                if (discountValue == 1) {
                    percent = AdController.instance.FirstDiscount;
                }
                if (discountValue == 2) {
                    percent = AdController.instance.SecondDiscount;
                }
                // The price is reduced by the fraction, then cut toward zero by the int cast. For
                // id 9, i is 3 and the table gives 98000; a percent of 0.2 gives 98000 - 19600 =
                // 78400.
                pharseCurrency = (int)(prices[i] - prices[i] * percent);
            }
        }
        mPharseCurrency = pharseCurrency;
        if (id >= 63 && id <= 68) {
            // Ids 63 to 68 map to GradeInfoData entries 1 to 6, and this overrides any price set
            // above.
            mPharseCurrency = GradeInfoData.datas[id - 62].mCostCoin;
        }
        mDiscount = discount;
        mGoodType = goodType1;
        mGoodAmountOrId = goodCount1;
        mGoodType2 = (goodType2.HasValue ? goodType2.Value : 0);
        mGoodAmountOrId2 = (goodCount2.HasValue ? goodCount2.Value : 0);
        mDescStringId = descStringId;
        // The hint field keeps successHintId, so HintId and the BuyInfo description both use the
        // success hint.
        mHintStringId = successHintId;

        Init();

    }

    public ShopInfo(ShopInfo info)
    {
        mId = info.Id;
        mGID = info.GID;
        mNameStringId = info.GoodNameId;
        mShopType = info.ShopType;
        mPlatform = info.Platform;
        bCanBuyMulti = info.bCanBuyMulti;
        // Stores back the Id of each looked-up TypeInfo, then rebuilds BuyInfo from the copied
        // fields through Init.
        mPharseType = info.PharseType.Id;
        mPharseCurrency = info.PharseCurrency;
        mDiscount = info.Discount;
        mGoodType = info.GoodType.Id;
        mGoodAmountOrId = info.GoodAmountOrId;
        mGoodType2 = info.GoodType2.Id;
        mGoodAmountOrId2 = info.GoodAmountOrId2;
        mHintStringId = info.HintId;
        mDescStringId = info.DescId;
        Init();
    }
    private void Init() { 
        mBuyInfo = new BuyInfo(
                mId, 
                mGID, 
                string.Empty, 
                mPharseType, 
                mPharseCurrency, 
                (ShopType == ShopInfoManager.ShopType.SHOP_GIFT.ToString() ? 8 : mGoodType), 
	            mGoodAmountOrId,
	            null,
                mHintStringId);

        // Name and Desc are set after construction from the stored string ids through i18n.
        mBuyInfo.Name = i18n.GetString(mNameStringId);
        mBuyInfo.Desc = i18n.GetString(mHintStringId);
    }

    private string GetKeyName()
    {
        // Keyed by GID, not Id, so entries sharing a GID share the got flag.
        return "is_gift_got" + mGID;
    }
}
