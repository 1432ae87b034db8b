/*
 * Drives the award-match screen: Awake wires the view's buttons, and Update turns horizontal touch
 * or mouse swipes into page changes through AwardRankManager while the view is movable. Choosing a
 * state-1 match either buys coins first (paid match) or asks the server for start info directly.
 * The reply stores the AI info, deducts the fee and replaces the scene for car selection. Choosing
 * a state-3 match opens a dialog; confirming it marks the award info as written. Create keeps one
 * instance, building it from a prefab on first use.
 */
using UnityEngine;

public class AwardRankController : AbstractController {
    public AwardRankView rankView;
    public ViewAwardRankOnline awardRankView;
    
    private string sceneNameCurrent;
    private int chapterIdNew=-1;
    private float posClickXBegin;
    private float posClickXEnd;
    /// <summary>
    /// Touches and clicks above 5/6 of the screen height are ignored for swiping; for example, a
    /// 1200-pixel-high screen gives a limit of 1000.
    /// </summary>
    private float posMaxY;
    private bool isBegin =false;
    private CommonController commonController = null;
    private static AwardRankController instance;
    /// <summary>
    /// Awake runs inside Instantiate, before Create calls Init, so commonController is still null
    /// when assigned here; Start passes it again through SetNeededController.
    /// </summary>
    void Awake() {
        rankView = GetComponent<AwardRankView>();
        rankView.delSelectPrev = SelectPrev;
        rankView.delSelectNext = SelectNext;
        rankView.delStart = ShowDetail;
        rankView.delBack = Back;
        rankView.delShowRank = ShowAwardRank;
        rankView.commonController = commonController;
        posMaxY = 5f / 6f * Screen.height;
    }
    public void DoGetMatchStartInfo(GameObject go)
    {
        // Clears the previously loaded level info before requesting new start info.
        RaceGhostManager.currentLevelInfo = null;

        rankView.SetWatting(true, i18n.GetString(191) + "...");
        
        OnlineController.Instance.GetMatchStartInfo(OnRequestCallback);
    }
    protected void OnRequestCallback(object request, object response, int error)
    {
        ResponseAIInfo resp = response as ResponseAIInfo;
        rankView.SetWatting(false, string.Empty);
        if(awardRankView != null)
            awardRankView.ShowWaiting(false, i18n.GetString(27) + "...");
        switch (error)
        {
            case 0:
                if (resp.status.Value == 0)
                {
                    AwardRankManager.CurrentAIInfo = resp;
                    // The coins are deducted only after the server accepts the start, and before
                    // the scene is replaced.
                    DeductFeeForMatch();
                    ShowCarSelect(null);
                    string key = "JoinR";
                    // The event value is the last two digits of matchId, zero-padded, plus 0 for
                    // free or 1 for paid; for example, a paid matchId of 1207 gives 1207 - 1200 =
                    // 7, so "07_1".
                    string value = string.Format("{0:D2}_{1}", AwardRankManager.CurrentEntity.matchId.Value - (AwardRankManager.CurrentEntity.matchId.Value / 100 * 100), AwardRankManager.CurrentEntity.isMatchFree()?0:1 );
                    UMengConstant.OnEvent(key, value);
                }
                else
                {
                    // A rejected start shows the server's message with no retry.
                    OnlineController.Instance.ShowErrorMessage(resp.status.Value, gameObject);
                }
                break;

            default:
                // Transport errors offer a retry that sends the same request again.
                OnlineController.Instance.ShowErrorMessage(error, gameObject, new UIEventListener.VoidDelegate(DoGetMatchStartInfo));
                break;
        }
    }

    private void DeductFeeForMatch()
    {
        if (!AwardRankManager.CurrentEntity.isMatchFree())
        {
			GameSettings.SubCountCoin(AwardRankManager.CurrentEntity.costValue.Value);
        }
    }

    /// <summary>
    /// When need is set, the view's init coroutine is rerun; paging and start buttons are restored
    /// either way.
    /// </summary>
    private void BackFromRankView(GameObject go, bool need)
    {
        if (need)
            StartCoroutine(rankView.Init());
        rankView.IsMoveable = true;
        rankView.RefershAllStartButtonState();
    }

    private void ShowAwardRank(GameObject btn)
    {
        // CurrentEntity is set before the online view opens so it matches the index passed to it.
        AwardRankManager.CurrentEntity = AwardRankManager.Instance.GetCurrentEntity();
        rankView.IsMoveable = false;
        ViewAwardRankOnline.Show(this, rankView.panMain, AwardRankManager.Instance.CurrentItem,BackFromRankView);
    }

    void BuySuccess(string x)
    {
        EntityAwardRank result = AwardRankManager.Instance.GetCurrentEntity();

        // Credits the purchased coins, then starts the match if the balance now covers the cost;
        // OnRequestCallback deducts that cost again once the server accepts.
        GameSettings.AddCountCoin(result.costValue.Value);

		if (GameSettings.CountCoin >= result.costValue.Value)
        {
            DoGetMatchStartInfo(null);
        }
    }
    void BuyError(GameObject go)
    {
        OnlineController.Instance.ShowErrorMessage(3, this.gameObject, null);
    }
    public void BuyMatchCoin()
    {
        EntityAwardRank result = AwardRankManager.Instance.GetCurrentEntity();

        string desc = string.Format(i18n.GetString(234), result.costValue.Value);
        BuyInfo buynow = new BuyInfo(0, AwardRankManager.CurrentEntity.matchId.Value, desc,
                                 1, result.costValue.Value, 6,
                                 null, null, null); 
        BuyInfoModel.Buy(buynow, 0, 0, this, BuySuccess, BuyError, false);
    }

    private void ShowDetail(GameObject btn)
    {
        EntityAwardRank item = AwardRankManager.Instance.GetCurrentEntity();
        if (item != null)
        {
            // CurrentEntity is updated before either branch, so the purchase, start and award
            // dialog all act on the selected match.
            AwardRankManager.CurrentEntity = item;
            switch (item.state)
            {
                case 1:
                    AwardRankView.FromAwardRank = false;

                    if (!item.isMatchFree())
                    {
                        BuyMatchCoin();
                    }
                    else
                    {
                        DoGetMatchStartInfo(null);
                    }
                    
                    break;
                case 3:
                    ShowInputDialog();
                    break;
            }
        }
    }
    void Start() {
        PushView(this);
        rankView.SetNeededController(this, commonController);
    }
	public override void Update()
    {
        base.Update();
        // While the view is locked, a drag already in progress is discarded so it cannot finish
        // after the lock is lifted.
        if (rankView.IsMoveable)
            CheckUpdatePageIndex();
        else
            isBegin = false;
    }

    private void CheckUpdatePageIndex()
    {
        if (Input.touchCount == 1)

        {
            Vector2 pos = Input.GetTouch(0).position;
            // Touches in the top strip neither begin nor end a swipe.
            if (pos.y < posMaxY)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Began)
                {
                    posClickXBegin = Input.GetTouch(0).position.x;
                    isBegin = true;
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended && isBegin == true)
                {
                    posClickXEnd = Input.GetTouch(0).position.x;
                    isBegin = false;
                }
            }
        }
        // A mouse swipe begins only on the press frame inside the swipe area; a release anywhere
        // completes it if it began.
        if (Input.GetMouseButton(0) && Input.mousePosition.y < posMaxY)
        {
            if (Input.GetMouseButtonDown(0))
            {
                posClickXBegin = Input.mousePosition.x;
                isBegin = true;
            }
        }
        else if (Input.GetMouseButtonUp(0) && isBegin == true)
        {
            posClickXEnd = Input.mousePosition.x;
            isBegin = false;
        }
        // Zero means that end is unset, so a swipe is evaluated only once both ends are recorded.
        // The distance threshold scales with ratioWidth: with a ratio of 1, a drag from 300 to 450
        // is 150 > 100, and since it moves right, it goes to the previous page.
        if (posClickXBegin != 0 && posClickXEnd != 0)
        {
            float dis = Mathf.Abs(posClickXEnd - posClickXBegin);
            if (dis > 100 * Constant.ratioWidth)
            {
                if (posClickXEnd > posClickXBegin)
                {
                    SelectPrevPage((int)dis);
                }
                else
                {
                    SelectNextPage((int)dis);
                }
            }
            // Both ends are cleared even below the threshold, so short taps are dropped.
            posClickXBegin = 0;
            posClickXEnd = 0;
        }
    }
    private void SelectPrev(GameObject button)
    {
        // The buttons wait until the list is loaded; swipes call SelectPrevPage directly without
        // this check.
        if (AwardRankManager.IsLoaded == false)
            return;
        SelectPrevPage(null);
    }
    private void SelectNext(GameObject button)
    {
        if (AwardRankManager.IsLoaded == false)
            return;
        SelectNextPage(null);
    }
    private void SelectPrevPage(int? distance)
    {
        AwardRankManager.Instance.PrewPage();
        // The view animates in direction 1 for the previous page and -1 for the next, with the
        // swipe distance or null for a button press.
        rankView.StartUpdatePageIndex(1, distance);
    }
    private void SelectNextPage(int? distance)
    {
        AwardRankManager.Instance.NextPage();
        rankView.StartUpdatePageIndex(-1, distance);
    }
	private void ShowCarSelect(GameObject button) {
        ShowCarSelectInvoke();
    }

    #region input dialog
    UIEventListener.VoidDelegate delGetAwardBack;
    void InputDialogConfirm(GameObject go, int type, bool confirm)
    {
        // Only a confirmed award-info dialog marks the match, which stops GetFitFirstIndex from
        // preferring it; paging is re-enabled even on cancel.
        if (type == ComponentConstant.UPDATE_INFO_TYPE_GET_AWARD && confirm)
        {
            AwardRankManager.CurrentEntity.SetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo, 1);
            if (delGetAwardBack != null)
            {
                delGetAwardBack(go);
            }
            else
            {
                rankView.RefershAllStartButtonState();
             }
        }
        rankView.IsMoveable = true;
    }

    public void ShowInputDialog(UIEventListener.VoidDelegate back = null)
    {
        // When back is null, confirming refreshes the start buttons instead of calling back.
        delGetAwardBack = back;
        InputCommonController input = null;
        input = ComponentConstant.CreateInputDialog(null, gameObject,
           null, i18n.GetString(192), i18n.GetString(193), GameSettings.HeroName, GameSettings.RealName,GameSettings.PhoneNumber, false, true, true, true,
            ComponentConstant.UPDATE_INFO_TYPE_GET_AWARD, InputDialogConfirm);
        input.SetDepth(3);
        // Paging is locked while the dialog is open and unlocked in InputDialogConfirm.
        rankView.IsMoveable = false;
    }
    #endregion

	protected void ShowCarSelectInvoke() {
        // Clearing awardRankView lets Back work again, since Back does nothing while it is set.
        awardRankView = null;
		CarInfoManager.ChangeCarById((int)CarInfoManager.AwardRankFitCarIndex);
		CarController.entry = 4;
		CarView.entry = 0;
		AudioUtil.PlaySoundEffect(rankView.soundContinue);
        SceneConstant.ReplaceScene(this, 3, 1);
	}

    public void Init(CommonController controller)
    {
        commonController = controller;
        if (commonController)
            commonController.HideCarView();
        if (rankView)
            rankView.Init();
    }
    /// <summary>
    /// Does nothing while the online rank view is open. If the N2O or coin shop panel sits at its
    /// shown offset, Back closes the panels; otherwise it slides the view out and loads MainScene
    /// 0.1 s later.
    /// </summary>
    public override void Back(GameObject button)
    {
        if (awardRankView != null)
            return;
        // Reset so the next visit's buttons wait for a fresh list.
        AwardRankManager.IsLoaded = false;
        if (rankView.titleBar.panelN2OShop.positionOffSetIn == rankView.titleBar.panelN2OShop.gameObject.GetComponent<UIAnchor>().pixelOffset
            || rankView.titleBar.panelCoinShop.positionOffSetIn == rankView.titleBar.panelCoinShop.gameObject.GetComponent<UIAnchor>().pixelOffset)
        {
            rankView.titleBar.HideAllPanels();
        }
        else
        {
            rankView.MoveOut();
            Invoke("BackInvoke", 0.1f);
        }
    }
    protected void BackInvoke()
    {
        Application.LoadLevel("MainScene");
    }
    /// <summary>
    /// The first call instantiates the prefab; later calls reuse the instance, re-run Init, resume
    /// the view and reactivate it.
    /// </summary>
    public static void Create(CommonController commonController)
    {
        if (instance==null)
        {
            GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewAwardRank"));
            instance = go.GetComponent<AwardRankController>();
            instance.Init(commonController);
        }
        else
        {
            instance.Init(commonController);
            instance.rankView.Resume();
            instance.gameObject.SetActive(true);
        }
    }
}
