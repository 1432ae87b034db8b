/*
 * One daily sign-in reward: an item type and a base amount, credited to the player with
 * multipliers.
 */
using UnityEngine;

/// <summary>
/// 每日签到一天的奖励
/// </summary>
public class DailyInfo
{
    private int mId;
    private int mGoodType;
    private int mGoodCount;

    public DailyInfo(int id, int goodType, int goodCount)
    {
        mId = id;
        mGoodType = goodType;
        mGoodCount = goodCount;
    }

    public int Id
    {
        get { return mId; }
    }

    public TypeInfo GoodType
    {
        // Uses the type code as an index into TypeInfoData.datas, which holds each type at the
        // index equal to its id.
        get { return TypeInfoData.datas[mGoodType]; }
    }

    public int GoodCount
    {
        get { return mGoodCount; }
    }

    /// <summary>
    /// 领取奖励：数量 = 奖励数 x 倍数(看视频双倍为2) x 当前财富等级倍数，返回财富等级倍数
    /// </summary>
    public float Obtain(int multiple)
    {
        // The multiplier comes from the wealth level's table row, so the current level must be a
        // valid index.
        float wealthMultiples = WealthLevelData.datas[WealthManager.GetWealthLevel()].multiples;
        // Truncated toward zero: 1000 coins x 2 (video) x 1.5 = 3000; 2 N2O x 1 x 1.25 = 2.5,
        // credited as 2.
        int count = (int)(mGoodCount * multiple * wealthMultiples);
        // Only coin and N2O rewards are added here; any other type adds nothing, but still logs
        // and refreshes the title bar.
        switch (mGoodType)
        {
            case TypeInfoData.TYPE_COIN:
                GameSettings.AddCountCoin(count);
                break;
            case TypeInfoData.TYPE_N2O:
                GameSettings.AddCountN2O(count);
                break;
        }
        Debug.Log("sign in day " + mId + " : type " + mGoodType + " x " + count);
        NewTitleBarInfoWidget.UpdateDataAfterGetReward();
        return wealthMultiples;
    }
}
