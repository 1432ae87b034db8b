// The driving exam's prefabs: the grade screen (ViewExam, MainScene's screen 2) with its rules and
// top-grade panels, the exam carousel's item, and the grade-up panel that the result view holds.
using UnityEngine;

public static partial class Prefabs
{
    static partial void RegisterExam()
    {
        GameObject root = Prefab("Prefab/View/ViewExam", "ViewExam");
        ExamView view = root.AddComponent<ExamView>();
        GradeView grade = root.AddComponent<GradeView>();
        root.AddComponent<ExamController>();
        view.titleBar = TitleBar(Child(root, "titleBar"));
        // Resources.Load returns null if no clip exists at Sound/continue.
        view.soundContinue = Resources.Load<AudioClip>("Sound/continue");
        // Fill runs after the title bar and the sound are set.
        Fill(view);

        // PanGrade and the two panels after it are held by the GradeView, not the ExamView. Their
        // buttons are wired to handlers on root.
        PanGrade panGrade = grade.panGrade = Add<PanGrade>(root, "PanGrade");
        panGrade.challengeButton = Child(panGrade.gameObject, "challengeButton");
        panGrade.challengeFreeAdsButton = Child(panGrade.gameObject, "challengeFreeAdsButton");
        panGrade.challengeFreeAdsButton.AddComponent<UIButton>();
        panGrade.countTime = Child(panGrade.gameObject, "countTime");
        panGrade.time = Add<UILabel>(panGrade.countTime, "time");
        // Fill(panGrade) runs after the four fields set by hand. Wiring follows.
        Fill(panGrade);
        Wire(panGrade.challengeButton, root, "Btn_EntryCarView");
        Wire(panGrade.challengeFreeAdsButton, root, "Btn_ChallengeAds");
        // The rule buttons of both PanGrade and PanGradeTop go to the same Btn_OnClickRule.
        Wire(Child(panGrade.gameObject, "btnRule"), root, "Btn_OnClickRule");

        PanGradeTop panTop = grade.panGradeTop = Add<PanGradeTop>(root, "PanGradeTop");
        Fill(panTop);
        Wire(Child(panTop.gameObject, "btnRule"), root, "Btn_OnClickRule");

        PanGradeRule rule = grade.panGradeRule = Add<PanGradeRule>(root, "PanGradeRule");
        // There is one rule row per GradeInfoData entry, and all seven arrays are parallel. With 3
        // entries the rows are grade0..grade2, wired to Btn_Selected_0..Btn_Selected_2.
        int count = GradeInfoData.datas.Length;
        rule.rewardCoin = new UILabel[count];
        rule.rewardN20 = new UILabel[count];
        rule.gradeName = new UILabel[count];
        rule.playerIcon = new UISprite[count];
        rule.playerName = new UILabel[count];
        rule.select = new GameObject[count];
        rule.gradeIcon = new UISprite[count];
        for (int i = 0; i < count; i++)
        {
            GameObject row = Child(rule.gameObject, "grade" + i);
            rule.rewardCoin[i] = Add<UILabel>(row, "rewardCoin");
            rule.rewardN20[i] = Add<UILabel>(row, "rewardN20");
            rule.gradeName[i] = Add<UILabel>(row, "gradeName");
            rule.playerIcon[i] = Add<UISprite>(row, "playerIcon");
            rule.playerName[i] = Add<UILabel>(row, "playerName");
            rule.select[i] = Child(row, "select");
            rule.gradeIcon[i] = Add<UISprite>(row, "gradeIcon");
            // Each row is wired to the rule panel itself, not to root.
            Wire(row, rule.gameObject, "Btn_Selected_" + i);
        }
        Fill(rule);

        // The carousel item is a plain prefab that holds only its filled widget.
        Fill(Prefab("Prefab/Component/ItemExam", "ItemExam").AddComponent<ItemExamWidget>());
    }

    // The grade-up part of the result view: the container of the result's own panels (its child
    // "container" if it has one), the "grade reached" toast (PanGradeSuccess) and the rewards'
    // count-up (PanGradeShowResult).
    static partial void BuildGradeResult(GameObject resultRoot)
    {
        GradeResult gradeResult = resultRoot.AddComponent<GradeResult>();
        // Transform.Find with a plain name searches direct children only. An existing "container"
        // is reused; otherwise a new one is made.
        Transform container = resultRoot.transform.Find("container");
        gradeResult.container = container != null ? container.gameObject : Child(resultRoot, "container");

        PanGradeSuccess success = gradeResult.panGradeSuccess = Add<PanGradeSuccess>(resultRoot, "PanGradeSuccess");
        Fill(success);
        // The success panel's OK button and both buttons of the result panel are wired to handlers
        // on the result root.
        Wire(Child(success.gameObject, "btnOk"), resultRoot, "Btn_GradeSuccess");

        PanGradeShowResult show = gradeResult.gradeResult = Add<PanGradeShowResult>(resultRoot, "PanGradeShowResult");
        Fill(show);
        gradeResult.btnDouble = Child(show.gameObject, "btnDouble");
        Wire(gradeResult.btnDouble, resultRoot, "Btn_DoubleReward");
        Wire(Child(show.gameObject, "btnContinue"), resultRoot, "Btn_Continue");
        // Both panels are hidden only after they have been filled and wired.
        success.gameObject.SetActive(false);
        show.gameObject.SetActive(false);
    }
}
