/*
 * Holds one car's static table data together with its saved progress: lock state, max-speed and
 * acceleration levels, selected paint, discount, free-upgrade and video counters. All of these are
 * read from PlayerPrefs in the constructor and written back as they change. Upgrade stats come
 * from the row of UpgradeInfoData whose first entry matches this car's Id. Unlock and upgrade
 * requests go through BuyInfoModel.Buy, and delUpdateUI lets only one purchase be pending at a
 * time until a success or fail callback clears it.
 */
using UnityEngine;

public class CarInfo 
{
	private const string CAR_LOCKED = "Car_Locked";
	private const string CAR_CURRENT_MAXSPEED_LEVEL = "Car_Current_MaxSpeed_Level";
	private const string CAR_CURRENT_ACCELE_LEVEL = "Car_Current_Accele_Level";
	private const string CURRENT_SELECTED_PAINT = "Current_Selected_Paint";
	
	private int mId;
	public int Id {
		get { return mId; }
	}
	
	private int mGID;
	public int GID{
		get{ return mGID; }
	}
	
	private int mNameStringId;
	public string CarName {
		get { 
			return i18n.GetString(mNameStringId);
		}
	}
	
	private int mClassType;
	public ClassInfo ClassType {
		get { return ClassInfoData.datas[mClassType]; }
	}
	
	private int mShopInfoId;
	private ShopInfo mShopInfo;
	/// <summary>
	/// Each read fills the shared shop entry's name and description with this car's name, so the
	/// text is correct for whichever car read it last.
	/// </summary>
	public ShopInfo BuyShopInfo {
		get { 
			mShopInfo = ShopInfoData.datas[mShopInfoId];
			mShopInfo.BuyInfo.Name = string.Format(i18n.GetString(mShopInfo.GoodNameId), CarName);
			mShopInfo.BuyInfo.Desc = string.Format(i18n.GetString(mShopInfo.HintId), CarName);
			return mShopInfo;
		}
	}
	
	private int mTryId;
	public ShopInfo TryShopInfo {
		get { return ShopInfoData.datas[mTryId]; }
	}
	
	public UpgradeInfo[] UpgradeInfos {
		get {
			// Scans up to _ID_MAX rows and returns the first row whose entry 0 belongs to this
			// car; it returns null if no row matches.
			for (int i = 0; i < CarInfoData._ID_MAX; ++i) {
				if (UpgradeInfoData.datas[i][0].CarId == Id) {
					return UpgradeInfoData.datas[i];
				}
			}
			return null;
		}
	}
	
	private int mCurrentMaxSpeedLevel;
	public int CurrentMaxSpeedLevel {
		get { return mCurrentMaxSpeedLevel; }
	}
	public int CurrentMaxSpeed {
		// The level is used directly as an index into the upgrade row, so level 0 is the base
		// stats.
		get { return UpgradeInfos[mCurrentMaxSpeedLevel].MaxSpeed; }
	}
	
	private int mCurrentAcceleLevel;
	public int CurrentAcceleLevel {
		get { return mCurrentAcceleLevel; }
	}
	public int CurrentAccele {
		get { return UpgradeInfos[mCurrentAcceleLevel].Accele; }
	}
    public float CurrentRealAccele {
        get { return UpgradeInfos[mCurrentAcceleLevel].RealAccele; }
    }
	
	public int BaseMaxSpeed {
		get { return UpgradeInfos[0].MaxSpeed; }
	}
	public int MaxMaxSpeed {
		get { return UpgradeInfos[UpgradeInfos.Length-1].MaxSpeed; }
	}
	
	public float BaseAccele {
		get { return UpgradeInfos[0].Accele; }
	}
	public float MaxAccele {
		get { return UpgradeInfos[UpgradeInfos.Length-1].Accele; }
	}
    public float BaseRealAccele {
        get { return UpgradeInfos[0].RealAccele; }
    }
    public float MaxRealAccele {
        get { return UpgradeInfos[UpgradeInfos.Length - 1].RealAccele; }
    }
	
	private bool bIsLocked;	
	public bool IsLocked {
		// The getter reads only the in-memory flag; the saved flag is loaded once, in the
		// constructor.
		get { return bIsLocked; }
		set { 
			bIsLocked = value; 
			// Only unlocking is saved; setting the property to true changes the in-memory flag and
			// leaves the stored value alone.
			if (!bIsLocked) {
				PlayerPrefs.SetInt(CAR_LOCKED + mId, 1);
			}
		}
	}
	
	private string mAlias;
	public string Alias {
		get { return mAlias; }
	}
	
	public PaintInfo[] PaintArray {
		get { return PaintInfoManager.GetPaintList(mId); }
	}
	
	private int mCurrentSelectedPaint;
	
	public int UpgradeCarCurrency {
		get {
			// This is the price of the next level, or -1 at the top level; for example, with 6
			// levels, level 2 returns the price of entry 3 and level 5 returns -1.
			if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1) {
				return UpgradeInfos[mCurrentMaxSpeedLevel + 1].UpgradeBuyInfo.Currency;
			}
			return -1;
		}
	}
	
	public int UpgradeCarMaxSpeedCurrency {
		get {
			if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1) {
				return UpgradeInfos[mCurrentMaxSpeedLevel + 1].MaxSpeedShopInfo.BuyInfo.Currency;
			}
			return -1;
		}
	}
	
	public int UpgradeCarAcceleCurrency {
		get {
			if (mCurrentAcceleLevel < UpgradeInfos.Length - 1) {
				return UpgradeInfos[mCurrentAcceleLevel + 1].AcceleShopInfo.BuyInfo.Currency;
			}
			return -1;
		}
	}
	
	/// <summary>
	/// Holds the callback for the purchase in progress; while it is set, new unlock or upgrade
	/// requests are ignored.
	/// </summary>
	private UIEventListener.VoidDelegate delUpdateUI;
	
	private int mDiscount;
	
    private int mNeedVideoTimes;
    public int NeedVideoTimes
    {
        get{ return mNeedVideoTimes; }
    }

    private int mIsVideo;
    public int IsVideo
    {
        get{ return mIsVideo; }
    }

    private int unlockCarLevel;
    public int UnlockCarLevel
    {
        get{ return unlockCarLevel; }
    }
	
	private int freeUpgrade;
	
	public int FreeUpgrade
	{
		get { return freeUpgrade; }
		set { 
			freeUpgrade = value; 
				// Saved right away, keyed per car by id, so the value survives a restart.
				PlayerPrefs.SetInt("freeupgrade" + mId, freeUpgrade); 
		}
	}
	
	private int mVideoTimes;
	
	public int VideoTimes
	{
		get { return mVideoTimes; }
		set {
			mVideoTimes = value;
			PlayerPrefs.SetInt("VideoTimes" + mId, mVideoTimes);
		}
	}
	
    public int Discount
    {
        get { return mDiscount; }
        set { 
            mDiscount = value;
			PlayerPrefs.SetInt("Discount" + mId, mDiscount);
        }
    }
	public CarInfo(int id, int gid, int nameStringId, int classType, string alias, int shopInfoId, int tryId, int isvideo, int times, int unlocklevel) 
	{
		mId = id;
		mGID = gid;
		mNameStringId = nameStringId;
		mClassType = classType;
		mAlias = alias;
		
		mShopInfoId = shopInfoId;
		mTryId = tryId;
		
		mIsVideo = isvideo;
		mNeedVideoTimes = times;
		unlockCarLevel = unlocklevel;
		
		// A missing key reads as 0, so a car with no saved data starts locked, at level 0 and with
		// paint 0.
		bIsLocked = PlayerPrefs.GetInt(CAR_LOCKED + mId, 0) == 0;
		mCurrentMaxSpeedLevel = PlayerPrefs.GetInt(CAR_CURRENT_MAXSPEED_LEVEL + mId, 0);
		mCurrentAcceleLevel = PlayerPrefs.GetInt(CAR_CURRENT_ACCELE_LEVEL + mId, 0);
		mCurrentSelectedPaint = PlayerPrefs.GetInt(CURRENT_SELECTED_PAINT + mId, 0);
		
		mDiscount = PlayerPrefs.GetInt("Discount" + mId, 0);
		
		freeUpgrade = PlayerPrefs.GetInt("freeupgrade" + mId, 0);
		
		mVideoTimes = PlayerPrefs.GetInt("VideoTimes" + mId, 0);
	}
	
	#region CarPaint
	
	public PaintInfo ChangePaint(int paintIndex) {
		// An index outside the paint list resets the selection to 0 and saves that; for example,
		// with 4 paints, index 7 selects paint 0.
		if (paintIndex < PaintArray.Length && paintIndex >= 0) {
			mCurrentSelectedPaint = paintIndex;
			PlayerPrefs.SetInt(CURRENT_SELECTED_PAINT + mId, paintIndex);
			return PaintArray[paintIndex];
		}
		mCurrentSelectedPaint = 0;
		PlayerPrefs.SetInt(CURRENT_SELECTED_PAINT + mId, 0);
		return PaintArray[0];
	}
	
	public PaintInfo GetCurrentSelectedPaint() {
		return PaintArray[mCurrentSelectedPaint];
	}
	
	public int GetCurrentSelectedPaintIndex() {
		return mCurrentSelectedPaint;
	}
	
	#endregion
	
	#region UnlockCar
	
	public void UnlockCar(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess) {
		if (delUpdateUI == null) {
			delUpdateUI = delAfterSuccess;
			// The purchase reports back through UnlockCarImmediately on success or UnlockFail on
			// failure; either one clears delUpdateUI.
			BuyInfoModel.Buy(BuyShopInfo.BuyInfo, 2, 9999, parent, UnlockCarImmediately, UnlockFail, false);
		}
	}
	
	public void UnlockCarImmediately(string msg) {
        // A null message skips the toast, but the car is still unlocked and saved.
        if (msg != null) {
            ToastWidget.Toast (GameObject.FindGameObjectWithTag("PanelRoot"), msg);
        }
		bIsLocked = false;
		PlayerPrefs.SetInt(CAR_LOCKED + mId, 1);

		string carInfoJson = ControllerTool.ListToJson(ControllerTool.GetAllCarInfo());
		Debug.Log(carInfoJson);
		// The car list is sent to MeldaLio only when the JSON is not empty and neither debug flag
		// is set.
		if((carInfoJson != string.Empty) && (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug))
		{
			MeldaLio.userCar(carInfoJson, PlayerInfoData.PlayerLevel);
		}
		
		// The unlock sound and the UI callback run only when the unlock came from UnlockCar; a
		// direct call just saves the state.
		if (delUpdateUI != null) {
            AudioManager.instance.PlayUnlockCar();
			delUpdateUI(null);
			delUpdateUI = null;
		}
	}
	
	#endregion
	
	#region UpgradeCar
	
	public void UpgradeCar(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess) 
	{
		// The next max-speed level must exist, and no other purchase may be pending.
		if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1 && delUpdateUI == null) 
		{
			delUpdateUI = delAfterSuccess;
			
			// Short of coins with no free upgrade: the purchase panel with its free-upgrade option
			// opens instead of buying.
			if(GameSettings.CountCoin < UpgradeInfos[mCurrentMaxSpeedLevel + 1].UpgradeBuyInfo.Currency
				&&
				CarInfoManager.GetCurrentCarInfo().FreeUpgrade == 0)
			{
				CarView.SetUpgrade(UpgradeInfos[mCurrentMaxSpeedLevel + 1].UpgradeBuyInfo, UpgradeImmediately, UnlockFail);
				Object.FindObjectOfType<CarView>().freeUpgradePanel.SetActive(true);
			}
			else
			if(mCurrentMaxSpeedLevel == 4 && CarInfoManager.GetCurrentCarInfo().FreeUpgrade == 0
				&& PlayerPrefs.GetInt("upgradelala"+Id, 0) == 0)
			{
				PlayerPrefs.SetInt("upgradelala"+Id, 1);
				CarView.SetUpgrade(UpgradeInfos[mCurrentMaxSpeedLevel + 1].UpgradeBuyInfo, UpgradeImmediately, UnlockFail);
				Object.FindObjectOfType<CarView>().freeUpgradePanel.SetActive(true);
			}
			else
			{
				BuyInfoModel.Buy(UpgradeInfos[mCurrentMaxSpeedLevel + 1].UpgradeBuyInfo, 2, 9999, parent, UpgradeImmediately, UnlockFail, false);
			}
		}
	}
	
	public void UpgradeImmediately(string msg) 
	{
		Debug.Log("Upgrade Success!");
		ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), msg);
		
		UMengConstant.CheckFirstCarUpView();
		
		// One upgrade raises max speed and acceleration together; acceleration stops at the last
		// index, and max speed is bounded by the check in UpgradeCar.
		mCurrentMaxSpeedLevel++;
		PlayerPrefs.SetInt(CAR_CURRENT_MAXSPEED_LEVEL + mId, mCurrentMaxSpeedLevel);
		if (mCurrentAcceleLevel < UpgradeInfos.Length - 1) {
			mCurrentAcceleLevel++;
		}
		PlayerPrefs.SetInt(CAR_CURRENT_ACCELE_LEVEL + mId, mCurrentAcceleLevel);

        string carInfoJson = ControllerTool.ListToJson(ControllerTool.GetAllCarInfo());
		Debug.Log(carInfoJson);
		if((carInfoJson != string.Empty) && (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug))
		{
             MeldaLio.userCar(carInfoJson, PlayerInfoData.PlayerLevel);
		}

		if (delUpdateUI != null) {
			delUpdateUI(null);
			delUpdateUI = null;
		}
	}
	
	public void UpgradeCarMaxSpeed(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess) 
	{
		if (mCurrentMaxSpeedLevel < UpgradeInfos.Length - 1 && delUpdateUI == null) 
		{
			delUpdateUI = delAfterSuccess;
			
			BuyInfoModel.Buy(UpgradeInfos[mCurrentMaxSpeedLevel + 1].MaxSpeedShopInfo.BuyInfo, 2, 9999, parent, UpgradeMaxSpeedImmediately, UnlockFail, false);
		}
	}
	
	public void UpgradeMaxSpeedImmediately(string msg) 
	{
		// Relies on UpgradeCarMaxSpeed having checked that a higher level exists; the value is
		// saved with no bound of its own.
		mCurrentMaxSpeedLevel++;
		PlayerPrefs.SetInt(CAR_CURRENT_MAXSPEED_LEVEL + mId, mCurrentMaxSpeedLevel);
		
		if (delUpdateUI != null) 
		{
			delUpdateUI(null);
			delUpdateUI = null;
		}
	}
	
	public void UpgradeCarAccele(AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess) 
	{
		if (mCurrentAcceleLevel < UpgradeInfos.Length - 1 && delUpdateUI == null) 
		{
			delUpdateUI = delAfterSuccess;
			
			BuyInfoModel.Buy(UpgradeInfos[mCurrentAcceleLevel + 1].AcceleShopInfo.BuyInfo, 2, 9999, parent, UpgradeAcceleImmediately, UnlockFail, false);
		}
	}
	
	public void UpgradeAcceleImmediately(string msg) 
	{
		mCurrentAcceleLevel++;
		PlayerPrefs.SetInt(CAR_CURRENT_ACCELE_LEVEL + mId, mCurrentAcceleLevel);
		
		if (delUpdateUI != null) 
		{
			delUpdateUI(null);
			delUpdateUI = null;
		}
	}
	
	#endregion
	
	/// <summary>
	/// Clears the pending callback so a new purchase can start; the success callback is never
	/// called on this path.
	/// </summary>
	private void UnlockFail(GameObject obj) {
		if (delUpdateUI != null) {
			delUpdateUI = null;
		}
	}
}
