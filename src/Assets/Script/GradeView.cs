/*
 * Grade entry screen living on the exam object. init shows the top panel once PlayerLevel reaches
 * the last grade, otherwise the normal grade panel, and points the back button at the exam
 * controller. The rule panel reroutes back to BackToGrade, which runs init again. Starting an exam
 * goes through a ticket purchase or a rewarded video; both end in ShowDetail, which selects the
 * exam level and enters the car view.
 */
using UnityEngine;

public class GradeView : MonoBehaviour {


    private ExamView examView;
    private ExamController examController;
    private LevelInfo levelInfo;
    private int grade;


    public PanGrade panGrade;
    public PanGradeRule panGradeRule;
    public PanGradeTop panGradeTop;

    public static int buttonId = 0;

    void Awake()
    {
        examController = GetComponent<ExamController>();
        examView = GetComponent<ExamView>();
    }

    void OnEnable()
    {
        // The static buttonId is reset on every enable; only the video path sets it to 2.
        buttonId = 0;
    }

    public void init()
    {
        examView.titleBar.btnBack.SetDelegate(examController.Back);

        panGradeRule.gameObject.SetActive(false);
        panGrade.gameObject.SetActive(false);
        panGradeTop.gameObject.SetActive(false);
        grade = PlayerInfoData.PlayerLevel;

        // For example, with 10 grades, level 9 or above shows the top panel.
        if (grade >= GradeInfoData.datas.Length - 1)
        {
            panGradeTop.gameObject.SetActive(true);
            panGradeTop.Init();

        }
        else { 
            panGrade.gameObject.SetActive(true);
            panGrade.Init();
        }
    }

    public void BackToGrade(GameObject obj)
    {
        init();
    }

    public void Btn_OnClickRule()
    {
        examView.titleBar.btnBack.SetDelegate(BackToGrade);
        panGrade.gameObject.SetActive(false);
        panGradeTop.gameObject.SetActive(false);
        panGradeRule.gameObject.SetActive(true);
        panGradeRule.Init();
    }

    public void Btn_EntryCarView ()
    {

        if (!ControllerTool.Instance.isAndroidDebug &&
            !ControllerTool.Instance.isIOSDebug)
        {
            MeldaLio.buttonClick("ExamStart", 3);
        }

        // The exam level is indexed by PlayerLevel and stored in a field for the ShowDetail
        // callback.
        levelInfo = LevelInfoManager.GetExamChapter().LevelInfos[PlayerInfoData.PlayerLevel];
        BuyInfoModel.Buy(
            levelInfo.TicketInfo.BuyInfo,
            3,
            9999,
            null,
            ShowDetail,
            null,
            false);
    }

    public void Btn_ChallengeAds()
    {
        levelInfo = LevelInfoManager.GetExamChapter().LevelInfos[PlayerInfoData.PlayerLevel];
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd20, 9999, delegate
        {
            PlayerPrefs.SetInt("iswatchVideo", 1);
            buttonId = 2;
            ShowDetail("IsFreeTime");
            
        },null);
    }

    private void ShowDetail(string msg)
    {

        // "IsFreeTime" marks the video path; any other message, such as the purchase callback's,
        // records the exam purchase.
        if (msg != "IsFreeTime")
        {
            LevelInfoManager.BuyExam(levelInfo.Id);
        }

        AudioManager.instance.PlayExamStart();
        LevelInfoManager.SetSelectedLevelInfo(levelInfo.Id);
        examController.EnterCarView();
    }
}
