/*
 * Holds one AI racer's settings as plain numbers and a string, filled once by the full constructor
 * and read back through getters. Role, car and paint are kept only as ids, so each read of
 * RoleInfo, CarInfo or PaintInfo looks the entry up again. There are no setters; only subclasses
 * can change the protected fields.
 */
using UnityEngine;

//这个类中，包含ai玩家所有静态可访问的数据，如车辆信息，外型信息，
//以及车辆属性、名称等都在里面，
public class AIInfo{
	protected int mId;
	protected int mGID;
	protected int mLevelId;
	protected int mRoleInfoId;
	protected int mAILevel;
	protected int mCarId;
	protected int mCarPaintId;
	protected int mAIGroup;
	protected string mAIRhythmType;
	protected int mAIRotate;
	protected int mAICompensate;
	protected int mAIN2OAmount;
	protected int mAIUnfollow;
	protected int mAICrush;
	protected int mAIBlock;
	protected int mMaxSpeed;
	protected int mAccele;
	
	
	/// <summary>
	/// Leaves every int field at zero and the rhythm type null.
	/// </summary>
	public AIInfo(){
		
	}
	
	/// <summary>
	/// Parameter order differs from field order: aiCompensate comes before aiRotate, and
	/// aiRhythmType follows ain2oAmount, so callers must follow this signature.
	/// </summary>
	public AIInfo(int id, int gid, int levelId, int roleInfoId, int aiLevel, int carId, int carPaintId, int aiGroup, 
		int aiCompensate, int aiRotate, int ain2oAmount, string aiRhythmType, int aiCrush, int aiBlock, int aiUnfollow, int maxSpeed, int accele){
		mId = id;
		mGID = gid;
		mLevelId = levelId;
		mRoleInfoId = roleInfoId;
		mAILevel = aiLevel;
		mCarId = carId;
		mCarPaintId = carPaintId;
		mAIGroup = aiGroup;
		mAIRotate = aiRotate;
		mAIRhythmType = aiRhythmType;
		mAICompensate = aiCompensate;
		mAIN2OAmount = ain2oAmount;
		mAICrush = aiCrush;
		mAIBlock = aiBlock;
		mAIUnfollow = aiUnfollow;
		mMaxSpeed = maxSpeed;
		mAccele = accele;
	}
	
	public int ID{
		get{
			return mId;
		}
	}
	
	public int GID{
		get{
			return mGID;
		}
	}
	
	public int LevelId{
		get{
			return mLevelId;
		}
	}
	
	public virtual RoleInfo RoleInfo{
		get{
			// Indexes RoleInfoData.datas with the stored id on every read; subclasses may override
			// this.
			return RoleInfoData.datas[mRoleInfoId];
		}	
	}
	
	public int AILevel{
		get{
			return mAILevel;
		}
	}
	
	public CarInfo CarInfo{
		get{
			return CarInfoManager.GetCarInfoById(mCarId);
		}
	}
	
	public PaintInfo PaintInfo{
		get{
			return PaintInfoManager.GetPaintInfoById(mCarPaintId);
		}
	}
	
	public int MaxSpeed{
		get{
			return mMaxSpeed;
		}
	}
	
	public float RealAccele{
		get{
			// Divides 75 by the stored value in float arithmetic, so a larger mAccele gives a
			// smaller result: 25 gives 3.0, 150 gives 0.5.
			return 75f/mAccele;
		}
	}	
	
	public int AIGroup{
		get{
			return mAIGroup;
		}
	}
	
	public int AIRotate{
		get{
			return mAIRotate;
		}
	}
	
	public string AIRhythmType{
		get{
		    return mAIRhythmType;
		}
	}
	
	public int AICompensate{
		get{
			return mAICompensate;
		}
	}
	
	public int AIN2OAmount{
		get{
			return mAIN2OAmount;
		}
	}
	public int AICrush{
		get{
		    return mAICrush;
		}
	}
	
	public int AIBlock{
		get{
			return mAIBlock;
		}
	}
	
	public int AIUnfollow{
		get{
			return mAIUnfollow;
		}
	}
    
}
