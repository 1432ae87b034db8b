/*
 * Shows the result of a passed grade: Init fills in the name, the icon and the static msg text,
 * and leaves both reward labels blank. Each time the panel is enabled, it plays a sound and counts
 * the rewards up in AdController.instance.addCount steps, spaced spaceTime seconds apart, then
 * writes the exact totals. UpdateCoin stops the count and shows doubled amounts.
 */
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
        // Each reward is split into equal steps: 100 coins over 10 steps gives 10 per step, so the
        // label shows 10, 20, ... 100.
        float coinStep = info.mRewardCoins / AdController.instance.addCount;
        float n20Step = info.mRewardN20 / AdController.instance.addCount;
        StartCoroutine(DelayAddCoins(coinStep,n20Step));
    }

    IEnumerator DelayAddCoins(float coinStep, float n20Step)
    {
        int id = 0;
        float coins = 0;
        float n20 = 0;
        while (id < AdController.instance.addCount)
        { 
            coins += coinStep;
            rewardCoin.text = ((int)coins).ToString();
            n20 += n20Step;
            rewardN20.text = ((int)n20).ToString();
            id++;
            yield return new WaitForSeconds(AdController.instance.spaceTime);
        }
        // The final write replaces the truncated running totals with the exact reward values.
        GradeInfo info = GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel);
        rewardCoin.text = info.mRewardCoins.ToString();
        rewardN20.text = info.mRewardN20.ToString();
        StopCoroutine(DelayAddCoins(0f, 0f));
    }

    public void UpdateCoin()
    {
        // Stopping the count-up first keeps it from overwriting the doubled values.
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
