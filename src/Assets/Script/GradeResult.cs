/*
 * Drives the grade-up part of the result screen on a NewResultView object. Init raises
 * PlayerLevel, grants the new level's coin and N20 and shows the success panel. Btn_GradeSuccess
 * then switches to the result panel. Btn_DoubleReward grants the same reward again after a
 * rewarded video, and Btn_Continue returns to the common scene.
 */
using UnityEngine;

public class GradeResult : MonoBehaviour {

    private NewResultView resultView;
    public GameObject container;
    public PanGradeSuccess panGradeSuccess;
    public PanGradeShowResult gradeResult;

    public GameObject btnDouble;

    void Awake()
    {
        resultView = GetComponent<NewResultView>();
    }

    public void ShowContainer()
    {
        container.SetActive(true);
        panGradeSuccess.gameObject.SetActive(false);
        gradeResult.gameObject.SetActive(false);
    }

    public void Init()
    {
        container.SetActive(false);
        panGradeSuccess.gameObject.SetActive(true);
        gradeResult.gameObject.SetActive(false);


        // The increment comes first, so every lookup below reads the new level. For example, going
        // from 2 to 3 grants GradeInfoData.datas[3], and an out-of-range level falls back to entry
        // 0.
        PlayerInfoData.PlayerLevel++;

        GameSettings.AddCountCoin(GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel).mRewardCoins);
        GameSettings.AddCountN2O(GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel).mRewardN20);

        // Debug builds skip the reports; the source code 6 and the selected level are sent.
        if (!ControllerTool.Instance.isAndroidDebug &&
               !ControllerTool.Instance.isIOSDebug)
        {
            MeldaLio.getGoods("Coin", GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel).mRewardCoins
                    , 6, LevelInfoManager.GetSelectedLevelInfo().Id);
            MeldaLio.getGoods("N20", GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel).mRewardN20
                    , 6, LevelInfoManager.GetSelectedLevelInfo().Id);
        }

        panGradeSuccess.Init();
    }

    public void Btn_GradeSuccess()
    {
        gradeResult.Init();
        panGradeSuccess.gameObject.SetActive(false);
        gradeResult.gameObject.SetActive(true);
    }

    public void Btn_Continue()
    {
        // canShowAd is set to 1 before the scene changes.
        CommonController.canShowAd = 1;

		SceneConstant.ShowCommonScene(1);
    }

    public void Btn_DoubleReward()
    {
        AdTool.ShowAdAndVideo(
            AdTool.AdShowType.VideoAd05,
            LevelInfoManager.GetSelectedLevelInfo().Id,
            delegate
            {
                GameSettings.AddCountCoin(GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel).mRewardCoins);
                GameSettings.AddCountN2O(GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel).mRewardN20);

                // Hides the button once the second grant is made.
                btnDouble.SetActive(false);
                gradeResult.UpdateCoin();
                if (!ControllerTool.Instance.isAndroidDebug &&
                       !ControllerTool.Instance.isIOSDebug)
                {
                    MeldaLio.getGoods("Coin", GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel).mRewardCoins
                            , 6, LevelInfoManager.GetSelectedLevelInfo().Id);
                    MeldaLio.getGoods("N20", GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel).mRewardN20
                            , 6, LevelInfoManager.GetSelectedLevelInfo().Id);
                }
                // The toasts show the single-grant amounts on the result view's panel.
                RewardToastManager.RewardToast(0, GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel).mRewardCoins, resultView.parentPan);
                RewardToastManager.RewardToast(1, GradeInfoManager.GetGradeInfoById(PlayerInfoData.PlayerLevel).mRewardN20, resultView.parentPan);
            },
            null);
    }
}
