/*
 * Shows timed-match rankings: the title of the current match from AwardRankManager, a table, the
 * player's pinned row, and buttons whose visibility depends on the match state and the player's
 * position. The left and right handlers move AwardRankManager to another match, copy it into
 * CurrentEntity, refresh the arrows and request the first page. After each response,
 * AfterRequestCallback rebuilds the player's record, enables row buttons per NeedClick, then
 * branches on state 0 to 3 and on myPosition -1 or -2. Clicking a row button reads the row index
 * from the button parent's name, downloads that row's replay file and, on success, starts a ghost
 * race.
 */
using System;
using UnityEngine;

/// <summary>定时竞赛界面</summary>
public class TabMatch : TabContent
{
    public GameObject btnNew;// 未上榜
    public GameObject btnStart;// 已上榜
    public GameObject btnAward;// 领取赛车
    public UILabel btnMatchTitle;// 竞赛名称
    public UILabel labelNewGame;// 刷新
    public UILabel labelBetterGame;// 更好成绩
    public UILabel labAwardGame;// 领取赛车按钮
    public UILabel labelTip;// 提示
    public GameObject btnLeft;// 左切竞赛列表
    public GameObject btnRight;// 右切竞赛列表

    private TableRow rowSelf;                  // 自己表现行
    /// <summary>
    /// A single instance whose fields are overwritten on every GetSelfInfo call.
    /// </summary>
    private EntityAwardRankItem recordSelf;     // 自己成绩
    /// <summary>
    /// Index into the response's rankList. It is set by OnClick and read again by GetReplayFile on
    /// each retry.
    /// </summary>
    private int selectRowForFile = 0;           // 保存选中的回放档案

    public MatchDataProvider provider
    {
        get
        {
            return (MatchDataProvider)dataProvider;
        }
    }
    protected override void OnStart()
    {
        // 设置文本
        labelNewGame.text = i18n.GetString(323);
        labelBetterGame.text = i18n.GetString(322);
        labAwardGame.text = i18n.GetString(208);

        self.gameObject.SetActive(true);

        rowSelf = tableWidget.CreateRow(self);
        rowSelf.gameObject.GetComponent<AbstractWidget>().needScale = false;

        // 初始化排行榜按钮
        InitLevelButtons();

        // Routes clicks on table row buttons to OnClick through the provider's delClick.
        provider.SetClick(OnClick);
    }

    // 自己的记录
    public EntityAwardRankItem GetSelfInfo()
    {
        // Unlike the cached records in the other tabs, every field is re-read for the current
        // match on each call, so CurrentEntity.matchId must be set.
        if (recordSelf == null)
        {
            recordSelf = new EntityAwardRankItem();
        }
        recordSelf.carId = EntityAwardRank.GetUserCarGid(AwardRankManager.CurrentEntity.matchId.Value);
        recordSelf.crashCount = EntityAwardRank.GetUserCrashCount(AwardRankManager.CurrentEntity.matchId.Value);
        // The stored time is rounded to two decimals and scaled to an integer; for example,
        // 12.3456 becomes 12.35 and then 1235.
        recordSelf.matchTime = (int)Math.Round(Math.Round((double)EntityAwardRank.GetUserRecode(AwardRankManager.CurrentEntity.matchId.Value), 2) * 100);
        recordSelf.n2oCount = EntityAwardRank.GetUserN2oCount(AwardRankManager.CurrentEntity.matchId.Value);
        // The player's own row carries no replay, so its size is 0.
        recordSelf.replayFile = null;//回放
        recordSelf.replaySize = 0;
        recordSelf.skillPoint = ArchiveInfoManager.SkillPoint;
        recordSelf.userIcon = GameSettings.AvatarIndex;
        recordSelf.userId = OnlineSettings.GetIntProperty("OL_USERID");
        recordSelf.userName = GameSettings.HeroName;

        return recordSelf;
    }

    public override void InvalidateData()
    {
        if (recordSelf != null)
        {
            recordSelf.userIcon = GameSettings.AvatarIndex;
            recordSelf.userName = GameSettings.HeroName;
        }
        base.InvalidateData();
    }

    /// <summary>
    /// Each row is enabled or disabled as a whole: every column of row i gets the same NeedClick(i)
    /// result.
    /// </summary>
    private void ReferTabelButon()
    {
        for (int i = 0; i < provider.pageSize; i++)
        {
            for (int j = 0; j < provider.columns; j++)
            {

                if (provider.NeedClick(i))
                {
                    tableWidget.RefershTableButton(i, j, true);
                }
                else
                {
                    tableWidget.RefershTableButton(i, j, false);
                }
            }
        }
    }

    /// <summary>
    /// A null offset means the first page from the top, which is how every match switch starts.
    /// </summary>
    public override void RequestDatas(int? pageOffset, int? firstRow = null)
    {
        if (pageOffset == null)
        {
            pageOffset = 0;
            firstRow = 0;
        }

        base.RequestDatas(pageOffset, firstRow);
    }


    /// <summary>
    /// Always makes the award button visible. A disabled button is greyed and its collider switched
    /// off, so it cannot be clicked.
    /// </summary>
    public void RefershStartButton(string text, bool enable)
    {
        btnAward.SetActive(true);
        var label = btnAward.GetComponentInChildren<UILabel>();
        label.text = text;
        var collider = btnAward.GetComponentInChildren<BoxCollider>();
        if (enable)
        {
            label.color = Color.white;
            collider.enabled = true;
        }
        else
        {
            label.color = Color.gray;
            collider.enabled = false;
        }
    }
    protected override void AfterRequestCallback(int error)
    {
        if (error == 0)
        {
            // Read before the state branch for every successful response, even in branches where
            // the own row is cleared.
            var entity = GetSelfInfo();
            ReferTabelButon();
            // State 0 shows only tip 204, with no buttons and no own row.
            if (AwardRankManager.CurrentEntity.state == 0)
            {
                btnStart.SetActive(false);
                btnNew.SetActive(false);
                btnAward.SetActive(false);
                rowSelf.Clear();
                labelTip.gameObject.SetActive(true);
                labelTip.text = i18n.GetString(204);
            }
            else if (AwardRankManager.CurrentEntity.state == 1)
            {
                // In state 1, myPosition -1 or -2 offers btnNew with tip 211 or 205. Any other
                // position shows btnStart and the highlighted own row.
                if (provider.GetResponse().myPosition.Value == -1)
                {
                    //最近是赛季结束时间
                    btnStart.SetActive(false);
                    btnNew.SetActive(true);
                    btnAward.SetActive(false);
                    rowSelf.Clear();
                    labelTip.gameObject.SetActive(true);
                    labelTip.text = i18n.GetString(211);
                }
                else if (provider.GetResponse().myPosition.Value == -2)
                {
                    //没有参加
                    btnStart.SetActive(false);
                    btnNew.SetActive(true);
                    btnAward.SetActive(false);
                    rowSelf.Clear();
                    labelTip.gameObject.SetActive(true);
                    labelTip.text = i18n.GetString(205);
                }
                else
                {
                    btnStart.SetActive(true);
                    btnNew.SetActive(false);
                    btnAward.SetActive(false);
                    labelTip.gameObject.SetActive(false);

                    provider.HiliColor = "[FFFF00]";
                    rowSelf.Show();
                    rowSelf.SetRowData(provider.SetRowData(provider.GetResponse().myPosition.Value, entity));
                    provider.HiliColor = null;
                }
            }
            else if (AwardRankManager.CurrentEntity.state == 2)
            {
                // State 2 uses the same position checks as state 1 but offers no buttons: tip 206
                // or 205, or the own row without a tip.
                if (provider.GetResponse().myPosition.Value == -1)
                {
                    //最近是赛季结束时间
                    btnStart.SetActive(false);
                    btnNew.SetActive(false);
                    btnAward.SetActive(false);
                    rowSelf.Clear();
                    labelTip.gameObject.SetActive(true);
                    labelTip.text = i18n.GetString(206);
                }
                else if (provider.GetResponse().myPosition.Value == -2)
                {
                    //没有参加
                    btnStart.SetActive(false);
                    btnNew.SetActive(false);
                    btnAward.SetActive(false);
                    rowSelf.Clear();
                    labelTip.gameObject.SetActive(true);
                    labelTip.text = i18n.GetString(205);
                }
                else
                {
                    btnStart.SetActive(false);
                    btnNew.SetActive(false);
                    btnAward.SetActive(false);
                    labelTip.gameObject.SetActive(false);

                    rowSelf.Show();
                    provider.HiliColor = "[FFFF00]";
                    rowSelf.SetRowData(provider.SetRowData(provider.GetResponse().myPosition.Value, entity));
                    provider.HiliColor = null;
                }
            }
            else if (AwardRankManager.CurrentEntity.state == 3)
            {
                // State 3 shows tip 211 or 205 for positions -1 and -2. Otherwise it shows the own
                // row and sets the award button from the award flags.
                if (provider.GetResponse().myPosition.Value == -1)
                {
                    //最近是赛季结束时间
                    btnStart.SetActive(false);
                    btnNew.SetActive(false);
                    btnAward.SetActive(false);
                    rowSelf.Clear();
                    labelTip.gameObject.SetActive(true);
                    labelTip.text = i18n.GetString(211);
                }
                else if (provider.GetResponse().myPosition.Value == -2)
                {
                    //没有参加
                    btnStart.SetActive(false);
                    btnNew.SetActive(false);
                    btnAward.SetActive(false);
                    rowSelf.Clear();
                    labelTip.gameObject.SetActive(true);
                    labelTip.text = i18n.GetString(205);
                }
                else
                {
                    btnStart.SetActive(false);
                    btnNew.SetActive(false);
                    btnAward.SetActive(false);
                    labelTip.gameObject.SetActive(false);
                    provider.HiliColor = "[FFFF00]";
                    rowSelf.Show();
                    rowSelf.SetRowData(provider.SetRowData(provider.GetResponse().myPosition.Value, entity));
                    provider.HiliColor = null;

                    // The award button label depends on two flags. With an award and
                    // writeAwardInfo set, it shows label 207, disabled. With an award and
                    // writeAwardInfo not set, it shows label 208, enabled. Without an award, it
                    // shows label 209, disabled.
                    if (AwardRankManager.CurrentEntity.isUserHasAward())
                    {
                        if (AwardRankManager.CurrentEntity.GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo))
                        {
                            RefershStartButton(i18n.GetString(207),false);
                        }
                        else
                        {
                            RefershStartButton(i18n.GetString(208), true);
                        }
                    }
                    else
                    {
                        RefershStartButton(i18n.GetString(209), false);
                    }
                }
            }
            else
            {
                // Any other state hides every button, the own row and the tip.
                btnStart.SetActive(false);
                btnNew.SetActive(false);
                btnAward.SetActive(false);
                rowSelf.Clear();
                labelTip.gameObject.SetActive(false);
            }
        }
        else
        {
            // A failed request hides everything, including the tip.
            btnStart.SetActive(false);
            btnNew.SetActive(false);
            btnAward.SetActive(false);
            rowSelf.Clear();
            labelTip.gameObject.SetActive(false);
        }
    }

    public override void OnBottomBarClicked()
    {
        base.OnBottomBarClicked();
    }


    /// <summary>初始化排行榜按钮</summary>
    void InitLevelButtons()
    {

        this.btnMatchTitle.text = AwardRankManager.CurrentEntity.name;

        // With more than three matches, both arrows always show. Otherwise an arrow shows only
        // when a neighbour exists; for example, item 0 of 2 hides the left arrow and shows the
        // right one.
        if (AwardRankManager.Instance.GetEntityAwardRankNum() > 3)
        {
            btnLeft.gameObject.SetActive(true);
            btnRight.gameObject.SetActive(true);
        }
        else
        {
            if (AwardRankManager.Instance.CurrentItem > 0)
                btnLeft.gameObject.SetActive(true);
            else
                btnLeft.gameObject.SetActive(false);

            if (AwardRankManager.Instance.CurrentItem < AwardRankManager.Instance.GetEntityAwardRankNum() - 1)
                btnRight.gameObject.SetActive(true);
            else
                btnRight.gameObject.SetActive(false);
        }
    }

    public void OnMatchLeft()
    {
        // CurrentEntity must be reassigned before InitLevelButtons, which reads its name, and
        // before RequestDatas.
        AwardRankManager.Instance.PrewPage();
        AwardRankManager.CurrentEntity = AwardRankManager.Instance.GetCurrentEntity();
        this.InitLevelButtons();
        RequestDatas(null, null);
    }

    public void OnMatchRight()
    {
        AwardRankManager.Instance.NextPage();
        AwardRankManager.CurrentEntity = AwardRankManager.Instance.GetCurrentEntity();
        this.InitLevelButtons();
        RequestDatas(null, null);
    }

    #region 回放播放

    /// <summary>
    /// The go parameter is unused; the signature lets this method also serve as the retry handler
    /// for the error dialog.
    /// </summary>
    private void GetReplayFile(GameObject go)
    {
        this.provider.ShowWaiting(true);
        // Name and size come from the row selected in OnClick, within the currently loaded
        // response.
        int fileSize = (int)provider.GetResponse().rankList[selectRowForFile].replaySize;
        string fileName = provider.GetResponse().rankList[selectRowForFile].replayFile;

        OnlineController.Instance.GetReplayFile(fileName, fileSize, OnRequestCallback);
    }

    protected void OnClick(GameObject go)
    {
        // Row objects must be named by their row index, because the parent's name is parsed as an
        // int.
        selectRowForFile = int.Parse(go.transform.parent.name);

        this.GetReplayFile(go);
    }

    protected void OnRequestCallback(object request, object response, int error)
    {
        // On error the waiting box is hidden and a dialog offers a retry that fetches the same
        // selected row again, with no cancel button.
        if (error != 0)
        {
            this.provider.ShowWaiting(false);
            OnlineController.Instance.ShowErrorMessage(error,
                this.gameObject, // 按钮组件，子类知道
                this.GetReplayFile, // 重试按钮事件，子类知道
                null // 取消按钮事件，如果为null，则取消按钮不会出现
                );
            return;
        }
        // 接收数据没有错误，开始游戏
        RaceGhostManager.StartGhostsGame();
    }

    #endregion
}
