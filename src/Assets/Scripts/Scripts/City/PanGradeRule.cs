/*
 * Lists the grades with their coin and N20 rewards, names and icons. The player's current grade is
 * marked with a highlight and the avatar, and a button per grade moves the highlight and the
 * description.
 */
using UnityEngine;

public class PanGradeRule : MonoBehaviour 
{
    private int curGrade;
    public UILabel[] rewardCoin;
    public UILabel[] rewardN20;
    public UILabel[] gradeName;
    public UILabel describe;
    public UISprite[] playerIcon;
    public UILabel[] playerName;
    public GameObject[] select;
    public UISprite[] gradeIcon;

    public void Init()
    {
        curGrade = PlayerInfoData.PlayerLevel;
        // The loop index doubles as the grade id and indexes every array, so each array must be at
        // least as long as select.
        for (int i = 0; i < select.Length; i++) 
        {
            GradeInfo info = GradeInfoManager.GetGradeInfoById(i);
            rewardCoin[i].text = info.mRewardCoins.ToString();
            rewardN20[i].text = info.mRewardN20.ToString();
            gradeName[i].text = info.mGradeName;
            if (info.mGradeIconName != string.Empty)
            {
                gradeIcon[i].spriteName = info.mGradeIconName;
            }
            if (curGrade == i)
            {
                select[i].SetActive(true);
                // On the player's own row the avatar object is activated while its sprite
                // component is disabled, and the name label is hidden.
                playerIcon[i].enabled = false;
                playerIcon[i].gameObject.SetActive(true);
                playerIcon[i].spriteName = "Avatar_" + GameSettings.AvatarIndex.ToString();
                playerName[i].text = GameSettings.HeroName;
                playerName[i].gameObject.SetActive(false);
                describe.text = info.mDescribe;
            }
            else
            {
                select[i].SetActive(false);
                playerIcon[i].gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Parameterless wrappers for button events covering ids 0 to 11, so select needs at least 12
    /// entries for all of them to work.
    /// </summary>
    public void Btn_Selected_0() { Select(0); }
    public void Btn_Selected_1() { Select(1); }
    public void Btn_Selected_2() { Select(2); }
    public void Btn_Selected_3() { Select(3); }
    public void Btn_Selected_4() { Select(4); }
    public void Btn_Selected_5() { Select(5); }
    public void Btn_Selected_6() { Select(6); }
    public void Btn_Selected_7() { Select(7); }
    public void Btn_Selected_8() { Select(8); }
    public void Btn_Selected_9() { Select(9); }
    public void Btn_Selected_10() { Select(10); }
    public void Btn_Selected_11() { Select(11); }

    /// <summary>
    /// Clears every highlight before setting one, so only the chosen row stays marked. The avatar
    /// row set in Init is not moved.
    /// </summary>
    public void Select(int id)
    {
        for (int i = 0; i < select.Length; i++) 
        {
            select[i].SetActive(false);
        }
        select[id].SetActive(true);
        describe.text = GradeInfoManager.GetGradeInfoById(id).mDescribe;
    }
}
