/*
 * Holds one grade's data in public fields filled by the constructor: ids, name, coin cost, coin
 * and N20 rewards, texts and icon name. The fields stay writable after construction.
 */
using UnityEngine;

public class GradeInfo {

    public int mId;
    public int mLevelId;
    public string mGradeName;
    public int mCostCoin;
    public int mRewardCoins;
    public int mRewardN20;
    public string mComeOnWords;
    public string mDescribe;
    public string mGradeIconName;

    public GradeInfo(int id,int levelId,string name,int cost,
        int rewardCoin,int rewardN20,string words,string describe, string IconName)
    {
        mId = id;
        mLevelId = levelId;
        mGradeName = name;
        mCostCoin = cost;
        mRewardCoins = rewardCoin;
        mRewardN20 = rewardN20;
        mComeOnWords = words;
        mDescribe = describe;
        mGradeIconName = IconName;
    }
}
