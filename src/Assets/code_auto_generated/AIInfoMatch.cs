/// <summary>
/// An AIInfo whose role data is attached after construction: the constructor copies every
/// configured AI parameter into the base fields, and RoleInfo stays null until SetRoleInfo is
/// called.
/// </summary>
public class AIInfoMatch : AIInfo
{
    //需要rankingmatch，创建AIInfo的时候填上roleInfo
    public AIInfoMatch(int id, int gid, int levelId, int aiLevel, int carId, int carPaintId, int aiGroup, int aiCompensate, int aiRotate, int ain2oAmount, string aiRhythmType, int aiCrush, int aiBlock, int aiUnfollow, int maxSpeed, int accele)
    {
        mId = id;
        mGID = gid;
        mLevelId = levelId;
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

    private RoleInfo roleInfo = null;

    public override RoleInfo RoleInfo
    {
        get
        {
            return roleInfo;
        }
    }

    /// <summary>
    /// Replaces the role that RoleInfo returns; passing null clears it again.
    /// </summary>
    public void SetRoleInfo(RoleInfo info)
    {
        roleInfo = info;
    }
}
