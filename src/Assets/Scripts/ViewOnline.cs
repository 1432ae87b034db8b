/*
 * Opens the online leaderboard panel under a given parent. Show records the tab to select in a
 * static field, instantiates the prefab, resets its local transform and passes the level and exam
 * ids to the level and exam tabs. The back button hides the view.
 */
using UnityEngine;

/// <summary>联网排行榜界面：关卡排行、考试排行、技能排行、财富排行</summary>
public class ViewOnline : AbstractView
{
    private const string PREFAB_VIEW = "Prefab/View/ViewOnline";

    // 标签顺序与 TabWidget.pages 一致
    public enum TabEnum
    {
        Level = 0,
        Exam,
        Skill,
        Wealth
    }

    public static int FistTab = (int)TabEnum.Level;// 打开时选中的标签
    public static int CurrentLevel = 0;// 最近的普通关卡
    public static int CurrentExam = LevelInfoData.LV_EXAM_1;// 最近的考试关卡

    public TabWidget tabWidget;
    public ImageButtonWidget btnBack;

    /// <summary>打开排行榜，levelId/examId 为关卡排行与考试排行显示的关卡</summary>
    public static ViewOnline Show(AbstractController controller, GameObject parent, TabEnum tab, int levelId, int examId)
    {
        // Stored before the prefab is created, so it is already in place when the new view's
        // components run.
        FistTab = (int)tab;

        GameObject go = (GameObject)Object.Instantiate(Resources.Load(PREFAB_VIEW));
        // Local position, scale and rotation are reset after reparenting so the panel sits exactly
        // on the parent.
        go.transform.parent = parent.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.transform.localEulerAngles = Vector3.zero;

        ViewOnline view = go.GetComponent<ViewOnline>();
        view.Init(levelId, examId);
        return view;
    }

    private void Init(int levelId, int examId)
    {
        // 关卡ID需在标签页 Start 请求数据之前设置
        ((TabRecord)tabWidget.pages[(int)TabEnum.Level].tabContent).localLevelID = levelId;
        ((TabRecord)tabWidget.pages[(int)TabEnum.Exam].tabContent).localLevelID = examId;
        // The back button is optional; without it the view is closed some other way.
        if (btnBack != null)
        {
            btnBack.SetDelegate(OnBack);
        }
    }

    private void OnBack(GameObject go)
    {
        Hide(true);
    }
}
