/// <summary>
/// 车辆升级信息：每辆车每一级的极速、加速与升级价格
/// </summary>
public class UpgradeInfo
{
    /// <summary>
    /// In UpgradeInfoData, Level runs from 0 to 5 and matches the inner array index.
    /// </summary>
    private int mCarId;
    private int mLevel;
    private int mMaxSpeed;
    private int mAccele;
    /// <summary>
    /// In UpgradeInfoData this is 75 divided by Accele, rounded to two places: Accele 11 gives
    /// 6.82.
    /// </summary>
    private float mRealAccele;
    private int mShopInfoId;

    public UpgradeInfo(int carId, int level, int maxSpeed, int accele, float realAccele, int shopInfoId)
    {
        mCarId = carId;
        mLevel = level;
        mMaxSpeed = maxSpeed;
        mAccele = accele;
        mRealAccele = realAccele;
        mShopInfoId = shopInfoId;
    }

    public int CarId
    {
        get { return mCarId; }
    }

    public int Level
    {
        get { return mLevel; }
    }

    public int MaxSpeed
    {
        get { return mMaxSpeed; }
    }

    public int Accele
    {
        get { return mAccele; }
    }

    public float RealAccele
    {
        get { return mRealAccele; }
    }

    /// <summary>
    /// Both shop lookups and UpgradeBuyInfo index ShopInfoData.datas with the same mShopInfoId, so
    /// each level has one shop entry for its upgrade.
    /// </summary>
    public ShopInfo MaxSpeedShopInfo
    {
        get { return ShopInfoData.datas[mShopInfoId]; }
    }

    public ShopInfo AcceleShopInfo
    {
        get { return ShopInfoData.datas[mShopInfoId]; }
    }

    public BuyInfo UpgradeBuyInfo
    {
        get { return ShopInfoData.datas[mShopInfoId].BuyInfo; }
    }
}
