/*
 * Describes one car paint: ids, display colors, material picture names, a shop entry, and its lock
 * and video-count state, both kept in PlayerPrefs by paint id. Unlocking goes through
 * BuyInfoModel.Buy, which calls UnlockPaintImmediately on success or UnlockFail on failure.
 * delUpdateUI is set while that purchase is pending and blocks a second purchase.
 */
using System;
using UnityEngine;
[Serializable]
/**
 * 车漆
 */
public class PaintInfo
{
	/**
	* 车漆已解锁
	*/
	private const string PAINT_UNLOCKED = "PaintUnlocked";

	private int mId;

	private int mGID;

	private int mCarId;

	private int mPaintNameStringId;

	private int mShopInfoId;

	private Color mColorBlock;

	private string mMatMatelPic;

	private Color mMatelColor1;

	private Color mMatelColor2;

	private string mMatGlassPic;

	private Color mGlassColor1;

	private Color mGlassColor2;

	private bool bIsLocked;

	private ShopInfo mShopInfo;
	/// <summary>
	/// 需要录像次数
	/// </summary>
	/// <value>Times.</value>
	private int mNeedVideoTimes;
	/// <summary>
	/// 现有录像次数
	/// </summary>
	private int mNowVideoTimes;

	/// <summary>
	/// Non-null while a purchase is pending; holds the caller's UI refresh callback until success
	/// or failure clears it.
	/// </summary>
	private UIEventListener.VoidDelegate delUpdateUI;
	/// <summary>
	/// 构造
	/// </summary>
	public PaintInfo (int id, int gid, int carId, int paintNameStringId,
					  int colorBlockR, int colorBlockG, int colorBlockB,
					  int matel1R, int matel1G, int matel1B,
					  int matel2R, int matel2G, int matel2B,
					  string matelPic,
                   
					  int glass1R, int glass1G, int glass1B,
					  int glass2R, int glass2G, int glass2B,
					  string glassPic,
                   
					  int shopId,
					  int times)
	{
		mId = id;
		mGID = gid;
		mCarId = carId;
		mPaintNameStringId = paintNameStringId;

		// Channel values from 0 to 255 are scaled to Unity's 0 to 1 range; for example 255, 128, 0
		// gives (1, 0.502, 0).
		mColorBlock = new Color (colorBlockR / 255f, colorBlockG / 255f, colorBlockB / 255f);

		mMatelColor1 = new Color (matel1R / 255f, matel1G / 255f, matel1B / 255f);
		mMatelColor2 = new Color (matel2R / 255f, matel2G / 255f, matel2B / 255f);
		mMatMatelPic = matelPic;

		mGlassColor1 = new Color (glass1R / 255f, glass1G / 255f, glass1B / 255f);
		mGlassColor2 = new Color (glass2R / 255f, glass2G / 255f, glass2B / 255f);
		mMatGlassPic = glassPic;

		mShopInfoId = shopId;
		// Locked unless PAINT_UNLOCKED plus the id holds a nonzero value, so a paint with no
		// stored entry starts locked.
		bIsLocked = (PlayerPrefs.GetInt (PAINT_UNLOCKED + mId, 0) == 0);

		mNeedVideoTimes = times;
		mNowVideoTimes = PlayerPrefs.GetInt ("PaintVideoTimes" + mId, 0);
	}

	public int NowVideoTimes {
		get {
			return mNowVideoTimes;
		}
		set {
			mNowVideoTimes = value;
			// Saved on every assignment, under the same key the constructor reads.
			PlayerPrefs.SetInt ("PaintVideoTimes" + mId, mNowVideoTimes);
		}
	}

	public int NeedVideoTimes {
		get {
			return mNeedVideoTimes;
		}
	}

	public int Id {
		get {
			return mId;
		}
	}

	public int GID {
		get {
			return mGID;
		}
	}

	public int CarId {
		get {
			return mCarId;
		}
	}

	public string PaintName {
		get {
			return i18n.GetString (mPaintNameStringId);
		}
	}

	public string MatelPic {
		get {
			return mMatMatelPic;
		}
	}

	public string GlassPic {
		get {
			return mMatGlassPic;
		}
	}

	public Color ColorBlock {
		get {
			return mColorBlock;
		}
	}

	public Color MatelColor1 {
		get {
			return mMatelColor1;
		}
	}

	public Color MatelColor2 {
		get {
			return mMatelColor2;
		}
	}

	public Color GlassColor1 {
		get {
			return mGlassColor1;
		}
	}

	public Color GlassColor2 {
		get {
			return mGlassColor2;
		}
	}

	public bool IsLocked {
		get {
			// A paint whose shop entry has Currency 0 counts as unlocked even if it was never
			// bought.
			return bIsLocked && this.ShopInfo.BuyInfo.Currency != 0;
		}
	}

	public int GoodID {
		get {
			return mShopInfoId;
		}
	}

	public ShopInfo ShopInfo {
		get {
			// Builds a new ShopInfo on every access, with Name and Desc formatted from the car
			// name plus the paint name, so IsLocked and UnlockPaint each get a fresh copy.
			mShopInfo = new ShopInfo (ShopInfoData.datas [mShopInfoId]);
			mShopInfo.BuyInfo.Name = String.Format (i18n.GetString (mShopInfo.GoodNameId), CarInfoManager.GetCarInfoById (mCarId).CarName + this.PaintName);
			mShopInfo.BuyInfo.Desc = String.Format (i18n.GetString (mShopInfo.HintId), CarInfoManager.GetCarInfoById (mCarId).CarName + this.PaintName);
			return mShopInfo;
		}
	}
	/// <summary>
	///解锁车漆
	/// </summary>
	public void UnlockPaint (AbstractController parent, UIEventListener.VoidDelegate delAfterSuccess)
	{
		// A call made while a purchase is already pending is ignored.
		if (null == delUpdateUI) {
			delUpdateUI = delAfterSuccess;
			BuyInfoModel
                .Buy (ShopInfo.BuyInfo,
                      (int)BuyInfoCode.BUYINFO_PAINT,
                      9999,
                      parent,
                      UnlockPaintImmediately,
                      UnlockFail,
                      false);
		}
	}
	/**
	 * 解锁车漆 X
	 */
	public void UnlockPaintImmediately (string msg)
	{
		Debug.Log (msg);
		UMengConstant.CheckFirstCarPaintView ();
		if (msg != null) {
			ToastWidget.Toast (GameObject.FindGameObjectWithTag ("PanelRoot"), msg);
		}
		bIsLocked = false;
		// Persists the unlock so the constructor reads it as unlocked next time; the pending
		// callback then runs once and is cleared.
		PlayerPrefs.SetInt (PAINT_UNLOCKED + mId, 1);
		if (null != delUpdateUI) {
			delUpdateUI (null);
			delUpdateUI = null;
		}
	}

	private void UnlockFail (GameObject obj)
	{
		// Clearing the callback lets UnlockPaint start a new purchase.
		if (null != delUpdateUI) {
			delUpdateUI = null;
		}
	}
}
