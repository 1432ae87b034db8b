/*
 * Static car registry over CarInfoData.datas. Init groups cars by class into mListInfo, unlocks
 * the first car and restores the saved selection. The Change methods move the selection by id, by
 * step or by class, keeping the current id, class and in-class index together and writing the id
 * back to GameSettings. Other methods look cars up by id or GID, collect unlocked cars, and read
 * speed and acceleration per car and level from UpgradeInfoData.
 */
using System.Collections.Generic;
using System;

public class CarInfoManager
{
	private static UIEventListener.VoidDelegate delShowStore;
	private static CommonController commonController;
	private static int mCarMinIndex;
	private static int mCarMaxIndex;

	
	private static List<List<CarInfo>> mListInfo = new List<List<CarInfo>>();			// 车的总信息
	private static int mCurrentCarIndex = 0;											// 每个不同类型的车只能有一个车的下标被选中
	private static int mCurrentCarId = 0;												// 当前选中车的id
	/// <summary>
	/// Outside award rank mode this is 0. Otherwise it picks the car that fits the rank's limit:
	/// the last car when unlimited, the car with the limit GID (0 if none has it), or the last car
	/// of the limited class. Other limit types also give 0.
	/// </summary>
	public static int AwardRankFitCarIndex{
		get {
			int result = 0;
				if (SceneConstant.isAwardRank)
				{
					switch (AwardRankManager.CurrentEntity.GetLimitTypeId ()) {
					case LimitInfoData.LIMIT_NONE:
						result = CarInfoData.datas.Length - 1;
						break;
					case LimitInfoData.LIMIT_CAR_SHOW:
					case LimitInfoData.LIMIT_CAR_FORCE:
					case LimitInfoData.LIMIT_CAR_ONLY:
						CarInfo info = CarInfoManager.GetCarInfoByGID(AwardRankManager.CurrentEntity.carLimitValue.Value);
						if(info != null){
							result = info.Id;
						}
						break;
					case LimitInfoData.LIMIT_CLASS_SHOW:
					case LimitInfoData.LIMIT_CLASS_FORCE:
					case LimitInfoData.LIMIT_CLASS_ONLY:
						List<CarInfo>  list = CarInfoManager.GetCurrentCarClassListInfo(AwardRankManager.CurrentEntity.GetLimitClassId());
						result = list[list.Count - 1].Id;
						break;
					}
				}

			return result;
		}
	}
	private static int mCurrentClassIndex = 0;											// 当前选中的是哪一个类型车
	public static int CarMinIndex
	{
		get
		{
			return 0;
		}
	}
	public static int CarMaxIndex
	{
		get
		{
			return CarInfoData.datas.Length - 1;
		}
	}
	

	public static void Init()
	{
		// Class ids run from 3 down to 0, so mListInfo[0] holds class 3 and mListInfo[3] holds
		// class 0. Class lookups therefore use 3 - classTypeId. Lists are appended and never
		// cleared, so Init should run once.
		for (int i = 3; i >= 0; i--)
		{
			List<CarInfo> list = new List<CarInfo>();

			for (int j = 0; j < CarInfoData._ID_MAX; j++)
			{
				if(CarInfoData.datas[j].ClassType.Id == i){
					list.Add(CarInfoData.datas[j]);
				}
			}
			mListInfo.Add(list);
		}

		//列表第一个车必须解锁!
		CarInfoData.datas[0].UnlockCarImmediately(null);
		mCurrentCarId = GameSettings.IndexCarItem;
	}

	public static List<List<CarInfo>> GetCarList()
	{
		return mListInfo;
	}

	public static List<CarInfo> GetCurrentCarClassListInfo(int classTypeId)
	{
		return mListInfo[3 - classTypeId];
	}
	//---- 获取当前车的相应信息
	public static int CurrentCarId()
	{
		return mCurrentCarId;
	}

	//获取当前车的下标值
	public static int CurrentCarIndex()
	{
		return mCurrentCarIndex;
	}

	public static int CurrentCarClassIndex()
	{
		return mCurrentClassIndex;
	}
	//改变车的属性
	public static void ChangeCar(int move)
	{
		//获取当前车的id

		mCurrentCarId += move;
		// Wraps one step past either end. From id 0 with move -1 the id becomes CarMaxIndex, and
		// any id past the max becomes 0.
		if (mCurrentCarId < CarMinIndex)
		{
			mCurrentCarId = CarMaxIndex;
		}
		if (mCurrentCarId > CarMaxIndex)
		{
			mCurrentCarId = CarMinIndex;
		}
		ChangeCarById(mCurrentCarId);
	}

	public static void ChangeCarById(int id)
	{
		mCurrentCarId = id;
		mCurrentClassIndex = CarInfoData.datas[mCurrentCarId].ClassType.Id;

		// Finds the car's position in its class list. If the car is absent, mCurrentCarIndex keeps
		// its old value.
		for (int i = 0; i < mListInfo[3 - mCurrentClassIndex].Count; i++)
		{
			if (mCurrentCarId == mListInfo[3 - mCurrentClassIndex][i].Id)
			{
				mCurrentCarIndex = i;
				break;
			}
		}

		GameSettings.IndexCarItem = mCurrentCarId;
	}

	public static void ChangeCarByClassId(int classTypeId)
	{
		//选择车的类型下标必须为0
		mCurrentCarIndex = 0;
		mCurrentClassIndex = classTypeId;
		//更换车的类型, 当前车的id
		mCurrentCarId = mListInfo[mCurrentClassIndex][mCurrentCarIndex].Id;

		GameSettings.IndexCarItem = mCurrentCarId;
	}

	public static CarInfo GetCurrentCarInfo()
	{
		return CarInfoData.datas[mCurrentCarId];
	}

	public static CarInfo GetCarInfoById(int carId)
	{
		// Out-of-range ids give null rather than an exception.
		if (carId >= 0 && carId < CarInfoData._ID_MAX )
		{
			return CarInfoData.datas[carId];
		}

		return null;
	}
	public static int[] GetUnlockCars()
	{
		List<int> result = new List<int>();

		// Starts at 1, leaving out car 0, which Init always unlocks. Returns null rather than an
		// empty array when no other car is unlocked.
		for (int idx = 1; idx < CarInfoData._ID_MAX ; idx++) {
			if(!CarInfoData.datas[idx].IsLocked){
				result.Add(CarInfoData.datas[idx].GID);
			}
		}

		return result.Count <= 0 ? null : result.ToArray();
	}

	public static int GetUnlockCarsWealth(){

		int result = 0;
		for (int idx = 1; idx < CarInfoData._ID_MAX ; idx++) {
			if(!CarInfoData.datas[idx].IsLocked){
				// Adds the wealth value of each unlocked car's shop item, again skipping car 0.
				result += WealthManager.GetGoodWealthByGoodID(CarInfoData.datas[idx].BuyShopInfo.Id);
			}
		}

		return result;
	}
	
	// 通过GID获取车的信息

	public static CarInfo GetCarInfoByGID(int gid)
	{
		for (int i = 0; i < CarInfoData._ID_MAX; i++)
		{
			if (CarInfoData.datas[i].GID == gid)
			{
				return CarInfoData.datas[i];
			}
		}

		return null;
	}

	public static int GetCarIdByGID(int gid)
	{
		for (int i = 0; i < CarInfoData._ID_MAX; i++)
		{
			if (CarInfoData.datas[i].GID == gid)
			{
				return i;
			}
		}
		
		// Returns 0 when no car has the GID, which is the same as the id of the first car.
		return 0;
	}

	// 获取车的最大速度
	public static int GetCarMaxSpeed(int carid, int level)
	{
		// Returns the first table entry that matches both car and level, or 0 when none does.
		for (int i = 0; i < UpgradeInfoData.datas.Length; i++)
		{
			for (int j = 0; j < UpgradeInfoData.datas[i].Length; j++)
			{
				if ((UpgradeInfoData.datas[i][j].CarId == carid) && (UpgradeInfoData.datas[i][j].Level == level))
				{
					return UpgradeInfoData.datas[i][j].MaxSpeed;
				}
			}
		}

		return 0;
	}

	// 获取车的加速
	public static int GetCarAccele(int carid, int level)
	{
		for (int i = 0; i < UpgradeInfoData.datas.Length; i++)
		{
			for (int j = 0; j < UpgradeInfoData.datas[i].Length; j++)
			{
				if ((UpgradeInfoData.datas[i][j].CarId == carid) && (UpgradeInfoData.datas[i][j].Level == level))
				{
					return UpgradeInfoData.datas[i][j].Accele;
				}
			}
		}

		return 0;
	}
}
