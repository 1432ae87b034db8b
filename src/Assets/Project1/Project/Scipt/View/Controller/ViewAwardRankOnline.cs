/*
 * Shows the leaderboard of one timed match as a view. Show selects the match in AwardRankManager,
 * instantiates the prefab under the parent of a given panel, copies that panel's position, scale
 * and rotation, and then Init links the view to an AwardRankController. The tab's buttons send
 * entering and award claims to that controller, and the waiting panel covers the screen while a
 * match start is requested. Hide clears the controller's back-reference and then reports through
 * the back delegate whether the current match changed while the view was open.
 */
using UnityEngine;

/// <summary>定时竞赛排行榜界面（含回放、参赛、领奖）</summary>
public class ViewAwardRankOnline : AbstractView
{
    private const string PREFAB_VIEW = "Prefab/View/ViewAwardRankOnline";

    public TabMatch tabMatch;
    public ImageButtonWidget btnBack;
    public GameObject panWaiting;
    public UILabel labelWaiting;

    private AwardRankController controller;
    private UIEventListener.BoolDelegate delBack;
    private int matchIndex;

    /// <summary>打开第 matchIndex 个赛事的排行榜，关闭时回调 back(go, 赛事是否切换)</summary>
    public static ViewAwardRankOnline Show(AbstractController controller, GameObject panel, int matchIndex, UIEventListener.BoolDelegate back)
    {
        // The match selection is set before the view exists; OnStartMatch and Hide read it later.
        AwardRankManager.Instance.CurrentItem = matchIndex;
        AwardRankManager.CurrentEntity = AwardRankManager.Instance.GetCurrentEntity();

        GameObject go = (GameObject)Object.Instantiate(Resources.Load(PREFAB_VIEW));
        go.transform.parent = panel.transform.parent;
        go.transform.localPosition = panel.transform.localPosition;
        go.transform.localScale = panel.transform.localScale;
        go.transform.localEulerAngles = panel.transform.localEulerAngles;

        ViewAwardRankOnline view = go.GetComponent<ViewAwardRankOnline>();
        // If the controller is not an AwardRankController, the cast gives null, and the start and
        // award clicks then do nothing.
        view.Init(controller as AwardRankController, matchIndex, back);
        return view;
    }

    private void Init(AwardRankController controller, int matchIndex, UIEventListener.BoolDelegate back)
    {
        this.controller = controller;
        this.matchIndex = matchIndex;
        this.delBack = back;
        if (controller != null)
        {
            // This back-reference lets the controller reach the open view, for example to call
            // ShowWaiting. Hide clears it again.
            controller.awardRankView = this;
        }
        if (btnBack != null)
        {
            btnBack.SetDelegate(OnBack);
        }
        UIEventListener.Get(tabMatch.btnNew).onClick = OnStartMatch;
        UIEventListener.Get(tabMatch.btnStart).onClick = OnStartMatch;
        UIEventListener.Get(tabMatch.btnAward).onClick = OnGetAward;
        // The waiting panel always starts hidden, with an empty text.
        ShowWaiting(false, string.Empty);
    }

    public void ShowWaiting(bool show, string text)
    {
        if (panWaiting != null)
        {
            panWaiting.SetActive(show);
        }
        if (labelWaiting != null)
        {
            labelWaiting.text = text;
        }
    }

    // 参加或重新参加当前赛事：收费赛事先购买
    private void OnStartMatch(GameObject go)
    {
        if (controller == null)
        {
            return;
        }
        // A paid match goes through the coin purchase first. A free match shows string 191
        // followed by "..." and asks for the start info at once.
        if (!AwardRankManager.CurrentEntity.isMatchFree())
        {
            controller.BuyMatchCoin();
        }
        else
        {
            ShowWaiting(true, i18n.GetString(191) + "...");
            controller.DoGetMatchStartInfo(go);
        }
    }

    // 领取奖励：填写领奖信息，确认后刷新排行榜的领奖按钮
    private void OnGetAward(GameObject go)
    {
        if (controller != null)
        {
            controller.ShowInputDialog(OnGetAwardBack);
        }
    }

    private void OnGetAwardBack(GameObject go)
    {
        tabMatch.InvalidateData();
    }

    private void OnBack(GameObject go)
    {
        Hide(true);
    }

    public override void Hide(bool destroy)
    {
        // The reference is cleared only if it still points at this view, so a newer view that
        // registered itself afterwards keeps its link.
        if (controller != null && controller.awardRankView == this)
        {
            controller.awardRankView = null;
        }
        base.Hide(destroy);
        if (delBack != null)
        {
            // The flag is true when the selected match differs from the one this view opened with.
            // For example, a view opened with 2 while CurrentItem is now 3 reports true. The
            // delegate runs after base.Hide.
            delBack(gameObject, AwardRankManager.Instance.CurrentItem != matchIndex);
        }
    }
}
