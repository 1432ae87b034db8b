using UnityEngine;
using System.Collections;

public class PanGradeShowResult : MonoBehaviour 
{
    public UISprite gradeIcon;
    public UILabel gradeName; 
    public UILabel time;
    public UILabel rewardCoin;
    public UILabel rewardN20;
    public GameObject double_1;
    public GameObject double_2;
    public static string msg;

    public void Init()
    {
        GradeInfo info = GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel);
        gradeName.text = info.mGradeName;
        rewardCoin.text = string.Empty;
        rewardN20.text = string.Empty;
        time.text = msg;
        if (info.mGradeIconName != string.Empty)
        {
            gradeIcon.spriteName = info.mGradeIconName;
        }
    }

    public void Delay()
    {
        AddCoinsDelay();
        AudioManager.instance.PlayAddCoin();
    }

    public void AddCoinsDelay()
    {
        GradeInfo info = GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel);
        float coin_1 = info.mRewardCoins / AdController.instance.addCount;
        float coin_2 = info.mRewardN20 / AdController.instance.addCount;
        StartCoroutine(DelayAddCoins(coin_1,coin_2));
    }

    IEnumerator DelayAddCoins(float sp1, float sp2)
    {
        int id = 0;
        float coin_1 = 0;
        float coin_2 = 0;
        while (id < AdController.instance.addCount)
        { 
            coin_1 += sp1;
            rewardCoin.text = ((int)coin_1).ToString();
            coin_2 += sp2;
            rewardN20.text = ((int)coin_2).ToString();
            id++;
            yield return new WaitForSeconds(AdController.instance.spaceTime);
        }
        GradeInfo info = GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel);
        rewardCoin.text = info.mRewardCoins.ToString();
        rewardN20.text = info.mRewardN20.ToString();
        StopCoroutine(DelayAddCoins(0f, 0f));
    }

    public void UpdateCoin()
    {
        StopAllCoroutines();
        GradeInfo info = GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel);
        double_1.SetActive(false);
        double_2.SetActive(false);
        rewardCoin.text = (2*info.mRewardCoins).ToString();
        rewardN20.text = (2*info.mRewardN20).ToString();
    }

    private void OnEnable()
    {
        AudioManager.instance.PlayExamWin();
        Delay();
    }
}
