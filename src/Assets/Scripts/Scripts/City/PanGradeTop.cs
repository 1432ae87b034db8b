/*
 * Fills a header with the player's avatar and name plus the current grade's name, description and
 * icon. The icon sprite is replaced only when the grade names one; otherwise the scene's sprite
 * stays.
 */
using UnityEngine;

public class PanGradeTop : MonoBehaviour 
{
    public UISprite playerIcon;
    public UILabel playerName;
    public UILabel gradeName;
    public UILabel describe;
    public UISprite gradeIcon;

    public void Init()
    {
        int grade = PlayerInfoData.PlayerLevel;
        playerIcon.spriteName = "Avatar_" + GameSettings.AvatarIndex.ToString();
        playerName.text = GameSettings.HeroName;
        gradeName.text = GradeInfoManager.GetGradeInfoById(grade).mGradeName;
        describe.text = GradeInfoManager.GetGradeInfoById(grade).mDescribe;
        if (GradeInfoManager.GetGradeInfoById(grade).mGradeIconName != string.Empty)
        {
            gradeIcon.spriteName = GradeInfoManager.GetGradeInfoById(grade).mGradeIconName;
        }
    }
}
