/*
 * Fills a popup for the player's current grade with its name, its icon and a combined coin and N20
 * reward line, and plays a sound each time it is enabled.
 */
using UnityEngine;

public class PanGradeSuccess : MonoBehaviour 
{
    public UISprite gradeIcon;
    public UILabel reward;
    public UILabel gradeName;

    public void Init()
    {
        int grade = PlayerInfoData.PlayerLevel;
        GradeInfo info = GradeInfoManager.GetGradeInfoById(grade);
        gradeName.text = info.mGradeName;
        reward.text = info.mRewardCoins + " Coins  +  " + info.mRewardN20 + " N20";
        if (info.mGradeIconName != string.Empty)
        {
            gradeIcon.spriteName = info.mGradeIconName;
        }
    }

    private void OnEnable()
    {
        AudioManager.instance.PlayExamWinToast();
    }
}
