/*
 * Shows one page of the trophy ranking carousel: a competition's title, dates, track, entry cost,
 * entry condition, start button and a short leaderboard. Create places the page along the scroll
 * strip and calls Init. Init loads the competition entity for that index from AwardRankManager and
 * fills the page through ShowInfo. ShowInfo sets the button and state icon from the entity's
 * state, then has RefreshAwardRankList fill the rank rows. While the strip scrolls, Update,
 * OnFinished and OnDragFinished keep the owning view's page indicator in step and snap the grid
 * back to a page.
 */
using UnityEngine;

public class ItemAwardRankWidget : AbstractWidget
{
    /// <summary>
    /// This is the page spacing in design units. Create multiplies it by Constant.ratioWidth and
    /// the index, so index 2 at ratio 1 sits at x = 3840.
    /// </summary>
    public const int WIDTH = 1920;

    /// <summary>
    /// 系统预设的滑动组件
    /// </summary>
    private GameObject viewScroll;
    /// <summary>
    /// 奖杯排行主界面视图
    /// </summary>
    private AwardRankView view;
    /// <summary>
    /// Position of this page in the carousel. It is also the key used to fetch the entity and the
    /// value that OnFinished stores as the manager's current item.
    /// </summary>
    private int index;
    /// <summary>
    /// 本接口是获取奖杯排行接口
    /// </summary>
    private EntityAwardRank entityAwardRank;
    /// <summary>
    /// Counts indicator refreshes since the page last entered the 500-unit window in Update.
    /// Leaving the window resets it to 0.
    /// </summary>
    private int count;
    private AbstractController controller;
    private CommonController commonController;

    /// <summary>
    /// 标题
    /// </summary>
    public UILabel labelTitle;
    /// <summary>
    /// 有效区间
    /// </summary>
    public UILabel labelValidityTime;
    /// <summary>
    /// 赛道和秒速
    /// </summary>
    public UILabel labelRoadName;
    /// <summary>
    /// 报名费用
    /// </summary>
    public UILabel labelCost;
    /// <summary>
    /// 完成条件
    /// </summary>
    public UILabel labelCondition;
    /// <summary>
    /// 开始比赛按钮
    /// </summary>
    public UILabel labelBtnText;
    /// <summary>
    /// 系统地图
    /// </summary>
    public UISprite imgLevel;
    /// <summary>
    /// 已完成
    /// </summary>
    public GameObject panelObtained;
    /// <summary>
    /// 背景图片
    /// </summary>
    public UISprite[] spriteButton;
    /// <summary>
    /// 开始比赛按钮
    /// </summary>
    public LabelButtonWidget btnStart;
    /// <summary>
    /// 排行榜行数,最后一行为自己
    /// </summary>
    public GameObject[] rankItems;
    /// <summary>
    /// Container of the start button. RefershStartButton(string, bool) changes nothing when this is
    /// null.
    /// </summary>
    public GameObject objStart;
    /// <summary>
    /// ShowMatchState uses slot 0 for state 3, slot 1 for state 2 and slot 2 for state 0.
    /// </summary>
    public UISprite[] spriteState;
    public UITexture texLine;
    /// <summary>
    /// 在奖牌界面点击开始后的回调
    /// </summary>
    private UIEventListener.VoidDelegate delStart;

    /// <summary>
    /// 在排行榜中的奖牌信息
    /// </summary>
    public EntityAwardRank AwardRankInfo
    {
        // Returns the entity loaded in Init, which is null until Init has run.
        get
        {
            return entityAwardRank;
        }
    }

    public override void Start()
    {
        base.Start();
    }

    /// <summary>
    /// 根据text和enable相应改变startButton的样式
    /// </summary>
    /// <param name="text"></param>
    /// <param name="enable"></param>
    private void RefershStartButton(string text,bool enable)
    {
        // Needs at least three sprites in spriteButton. Enabling swaps sprite 0's name, shows
        // sprites 1 and 2, whitens the text and turns the collider on so clicks reach the button.
        // Disabling reverses each of these and grays the label.
        if(objStart != null)
        {
            objStart.gameObject.SetActive(true);
            labelBtnText.text = text;

            if (enable)
            {
                spriteButton[0].spriteName = "BtnLightblueMiddleRight";
                spriteButton[1].enabled = true;
                labelBtnText.color = Color.white;
                spriteButton[2].enabled = true;
                btnStart.collider.enabled = true;
            }
            else
            {
                spriteButton[0].spriteName = "BtnBlackMiddleCenter";
                spriteButton[1].enabled = false;
                labelBtnText.color = Color.gray;
                spriteButton[2].enabled = false;
                btnStart.collider.enabled = false;
            }
        }
        
    }

    private void ShowMatchState(int state)
    {
        // Every icon is hidden first, so at most one is visible. Any state other than 3, 2 or 0
        // leaves all icons hidden.
        for (int i = 0; i < spriteState.Length; i++ )
        {
            spriteState[i].gameObject.SetActive(false);
        }

        switch (state)
        {
            case 3:
                spriteState[0].gameObject.SetActive(true);
                break;
            case 2:
                spriteState[1].gameObject.SetActive(true);
                break;
            case 0:
                spriteState[2].gameObject.SetActive(true);
                break;
        }
    }


    /// <summary>
    /// 设置开始按钮状态
    /// </summary>
    public void RefershStartButton()
    {
        // Maps the entity state to label text and clickability. State 1 is enabled. States 0 and 2
        // are disabled, each with its own text. State 3 is enabled only when the user has an award
        // and the writeAwardInfo flag is false; otherwise it is disabled with one of two texts.
        // Any other value, null included, hides the container.
        switch (entityAwardRank.state)
        {
            case 1:
                RefershStartButton(i18n.GetString(323), true);
                break;
            case 0:
                RefershStartButton(i18n.GetString(222), false);
                break;
            case 2:
                RefershStartButton(i18n.GetString(223), false);
                break;
            case 3:
                if (entityAwardRank.isUserHasAward())
                {
                    if (entityAwardRank.GetPrefabValue(EntityAwardRank.InterfaceEnum.writeAwardInfo))
                    {
                        RefershStartButton(i18n.GetString(207), false);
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
                break;
            default:
                objStart.gameObject.SetActive(false);
                break;
        }

    }

    /// <summary>
    /// 刷新排名
    /// </summary>
    public void RefreshAwardRankList()
    {
        // With n results, a row is considered only if i < n - 1 or it is the last row. The last
        // row takes result i if that result exists, otherwise result n - 1. For example, 6 rows
        // and n = 4 fill rows 0 to 2 with results 0 to 2 and row 5 with result 3, and hide rows 3
        // and 4. When n = 0, every row is hidden.
        for (int i = 0; i < rankItems.Length; i++)
		{
            if (i < entityAwardRank.GetEntityAwardRankResultNum() - 1 || i == rankItems.Length - 1)
            {
                if (entityAwardRank.GetEntityAwardRankResultNum() != 0)
                {
                    rankItems[i].gameObject.SetActive(true);

                    //最后一行是自己的排名数据
                    EntityAwardRankResult childEntityAwardRank = null;

                    if (i < entityAwardRank.GetEntityAwardRankResultNum())
                    {
                        childEntityAwardRank = entityAwardRank.GetEntityAwardRankResult(i);
                    }
                    else
                    {
                        childEntityAwardRank = entityAwardRank.GetEntityAwardRankResult(entityAwardRank.GetEntityAwardRankResultNum() - 1);
                    }

                    // An entry flagged as the user is always written into the last row, whatever i
                    // is. That row shows its background, the hero name from GameSettings and hides
                    // label 1. By the prefab's child order, labels 0, 2, 3 and 4 hold rank, name,
                    // time and award.
                    if (childEntityAwardRank.isUser != null)
                    {
                        if (childEntityAwardRank.isUser.Value)
                        {
                            UILabel[] labelItems = rankItems[rankItems.Length - 1].GetComponentsInChildren<UILabel>();

                            UITexture bg = rankItems[rankItems.Length - 1].GetComponentInChildren<UITexture>();
                            if (bg != null)
                            {
                                bg.gameObject.SetActive(true);
                            }

                            labelItems[2].text = GameSettings.HeroName;

                            labelItems[1].gameObject.SetActive(false);
                            // A nonzero rank means the user has a result. It shows the rank and
                            // formatted time, and either the award or a text chosen by state:
                            // state 2, then 3 or 0 sharing one text, then any other state. Without
                            // a rank, placeholders fill rank and time, and the award text depends
                            // on whether the state is 2 or 3.
                            if (childEntityAwardRank.matchNo != null && childEntityAwardRank.matchNo != 0)
                            {
                                labelItems[0].text = "" + childEntityAwardRank.matchNo;
                                labelItems[3].text = RaceUIBase.FormatSeconds(0, childEntityAwardRank.matchTime.Value);
                                if (childEntityAwardRank.award != null)
                                {
                                    labelItems[4].text = childEntityAwardRank.award;
                                }
                                else
                                {
                                    if (entityAwardRank.state == 2)
                                    {
                                        labelItems[4].text = i18n.GetString(227);
                                    }
                                    else if (entityAwardRank.state == 3)
                                    {
                                        labelItems[4].text = i18n.GetString(233);
                                    }
                                    else if (entityAwardRank.state == 0)
                                    {
                                        labelItems[4].text = i18n.GetString(233);
                                    }
                                    else
                                    {
                                        labelItems[4].text = i18n.GetString(232);
                                    }
                                }

                                continue;
                            }
                            else
                            {
                                labelItems[0].text = i18n.GetString(233);
                                labelItems[3].text = i18n.GetString(221);
                                if (entityAwardRank.state != 3 && entityAwardRank.state != 2)
                                {
                                    labelItems[4].text = i18n.GetString(224);
                                }
                                else
                                {
                                    labelItems[4].text = i18n.GetString(225);
                                }
                                continue;
                            }
                        }
                    }

                    // Other players use their own row with the background hidden. A missing name
                    // shows one of two placeholders, depending on whether a time was recorded. A
                    // null or zero time shows a placeholder instead of formatted seconds.
                    UILabel[] playerLabelItems = rankItems[i].GetComponentsInChildren<UILabel>();

                    UITexture playerBg = rankItems[i].GetComponentInChildren<UITexture>();
                    if (playerBg != null)
                    {
                        playerBg.gameObject.SetActive(false);
                    }

                    playerLabelItems[0].text = "" + childEntityAwardRank.matchNo;
                    if (childEntityAwardRank.userName == null || childEntityAwardRank.userName == string.Empty)
                    {
                        if (childEntityAwardRank.matchTime == null || childEntityAwardRank.matchTime == 0)
                        {
                            playerLabelItems[2].text = i18n.GetString(218);
                        }
                        else
                        {
                            playerLabelItems[2].text = i18n.GetString(226);
                        }
                    }
                    else
                    {
                        playerLabelItems[2].text = childEntityAwardRank.userName;
                    }

                    if (childEntityAwardRank.matchTime == null || childEntityAwardRank.matchTime == 0)
                    {
                        playerLabelItems[3].text = i18n.GetString(221);
                    }
                    else
                    {
                        playerLabelItems[3].text = RaceUIBase.FormatSeconds(0,childEntityAwardRank.matchTime.Value);
                    }

                    if (childEntityAwardRank.award != null)
                    {
                        playerLabelItems[4].text = childEntityAwardRank.award;
                    }
                    else
                    {
                        playerLabelItems[4].text = i18n.GetString(233);
                    }
                }
                else
                {
                    rankItems[i].gameObject.SetActive(false);
                }
            }
            else
            {
                rankItems[i].gameObject.SetActive(false);
            }
		}
    }

    public void ShowInfo()
    {
        if (entityAwardRank.name != null)
        {
            labelTitle.text = entityAwardRank.name;
        }
        else
        {
            labelTitle.text = string.Empty;
        }
       
        // Only the month and day of the begin and end dates reach the localized format.
        labelValidityTime.text = string.Format(i18n.GetString(228), entityAwardRank.GetMatchBegin().Month, entityAwardRank.GetMatchBegin().Day, entityAwardRank.GetMatchEnd().Month, entityAwardRank.GetMatchEnd().Day);

        // trackDir.Value requires a non-null direction. A value of 1 picks one direction text, and
        // any other value picks the other.
        labelRoadName.text = string.Format(i18n.GetString(230), entityAwardRank.GetRoadName(), entityAwardRank.trackLap, entityAwardRank.trackDir.Value == 1 ? i18n.GetString(91) : i18n.GetString(92));
        imgLevel.spriteName = entityAwardRank.GetRoadImageName();

        if (entityAwardRank.costType == 0)
        {
            labelCost.text = i18n.GetString(235);
        }
        else
        {
            labelCost.text = string.Format(i18n.GetString(234), entityAwardRank.costValue);
        }

        // skillPoint is compared with achievement ids. The condition is hidden when skillPoint is
        // null or 10 or more, or when the cost type is 0. With skillPoint 3 and a current
        // achievement id of 5, the condition names the current achievement and texLine is shown.
        // With a current id of 2, it names achievement 3 and texLine stays hidden.
        if ((entityAwardRank.skillPoint == null || entityAwardRank.skillPoint.Value >= 10) || entityAwardRank.costType == 0)
        {
            panelObtained.gameObject.SetActive(false);
            texLine.gameObject.SetActive(false);
        }
        else if (entityAwardRank.skillPoint != null && ArchiveInfoManager.GetCurrentArchivement().Id >= entityAwardRank.skillPoint.Value)
        {
            labelCondition.text = string.Format(i18n.GetString(229), ArchiveInfoManager.GetArchivementById(ArchiveInfoManager.GetCurrentArchivement().Id).ArchiveName);
            panelObtained.gameObject.SetActive(true);
            texLine.gameObject.SetActive(true);
        }
        else
        {
            labelCondition.text = string.Format(i18n.GetString(229), ArchiveInfoManager.GetArchivementById(entityAwardRank.skillPoint.Value).ArchiveName);
            panelObtained.gameObject.SetActive(true);
            texLine.gameObject.SetActive(false);
        }

        RefershStartButton();

        // state.Value throws if the state is null, whereas the button mapping above treats null as
        // its default case.
        ShowMatchState(entityAwardRank.state.Value);

        btnStart.SetDelegate(ShowDetail);

        RefreshAwardRankList();
    }

    /// <summary>
    /// Forwards the start click to the delStart callback given to Init, passing null.
    /// </summary>
    private void ShowDetail(GameObject button)
    {
        delStart(null);
    }

    /// <summary>
    /// Each frame, the page counts as near when the negated scroll x lies within 500 units of the
    /// page's x. Entering that window refreshes the indicator once. While within 5 units of the
    /// centre, it refreshes again until count passes 5, so a visit gives at most six refreshes. For
    /// example, page x 1920 and scroll x -1700 give localX 1700, which is inside 1420 to 2420.
    /// </summary>
    private void Update()
    {
        Vector3 localPosition = transform.localPosition;
        float x = localPosition.x;
        float left = x - 500;
        float right = x + 500;

        Vector3 viewPosition = viewScroll.transform.localPosition;
        float localX = -viewPosition.x;

        if (localX >= left && localX <= right)
        {
            if (count == 0)
            {
                view.UpdateIndexTip();
                count++;
            }
            if (localX >= x - 5 && localX <= x + 5 && count <= 5)
            {
                view.UpdateIndexTip();
                count++;
            }
        }
        else
        {
            base.CancelInvoke("UpdatePageInfo");
            count = 0;
        }
    }

    /// <summary>
    /// Shares count with Update, so each call uses the same refresh budget. CancelInvoke in Update
    /// clears pending calls by this method's name.
    /// </summary>
    protected void UpdatePageInfo()
    {
        view.UpdateIndexTip();
        count++;
    }

    /// <summary>
    /// 在滑动发生时，更新其下方的指向小的lable
    /// </summary>
    public void OnFinished() 
    {
        // Records this page as AwardRankManager's current item, then refreshes the indicator.
        AwardRankManager.Instance.CurrentItem = index;
        view.UpdateIndexTip();
    }

    /// <summary>
    /// 处理滑动事件之后组件自动对齐问题
    /// </summary>
    public void OnDragFinished()
    {
        // Asks the UICenterOnChild on the view's item grid to recenter, so a drag that ends
        // between pages settles on one.
        view.itemGrid.GetComponent<UICenterOnChild>().Recenter();
    }

    public override void Show()
    {
        // Activates only if inactive, so calling it on a shown page does nothing.
        if (!this.gameObject.activeSelf)
        {
            this.gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// 创建ItemAwardRankWidget类，用于奖牌排行榜中
    /// </summary>
    /// <param name="viewScroll">滑动组件</param>
    /// <param name="view">排行的界面视图</param>
    /// <param name="index">id</param>
    /// <param name="controller"></param>
    /// <param name="commonController"></param>
    /// <param name="delStart">在奖牌界面点击开始后的回调</param>
    public void Init(GameObject viewScroll, AwardRankView view, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delStart)
    {
        // viewScroll is the object whose local x Update reads every frame. ShowInfo dereferences
        // the fetched entity right away.
        this.viewScroll = viewScroll;
        this.view = view;
        this.index = index;
        this.controller = controller;
        this.commonController = commonController;
        this.entityAwardRank = AwardRankManager.Instance.GetEntityAwardRank(index);
        this.delStart = delStart;

        ShowInfo();
    }
    /// <summary>
    /// 创建ItemAwardRankWidget类，用于奖牌排行榜中
    /// </summary>
    /// <param name="view">排行的界面视图</param>
    /// <param name="parent"></param>
    /// <param name="index">id</param>
    /// <param name="controller"></param>
    /// <param name="commonController"></param>
    /// <param name="delStart">在奖牌界面点击开始后的回调</param>
    /// <returns></returns>
    public static ItemAwardRankWidget Create(AwardRankView view, GameObject parent, int index, AbstractController controller, CommonController commonController, UIEventListener.VoidDelegate delStart)
    {
        GameObject item = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("Prefab/Component/ItemAwardRank"));
        item.transform.parent = parent.transform;
        item.transform.localPosition = new Vector3(WIDTH * index * Constant.ratioWidth, -20, 0);
        item.transform.localScale = parent.transform.localScale;
        item.transform.localEulerAngles = parent.transform.localEulerAngles;


        // The parent's parent is passed as the scroll object, so the parent must itself have a
        // parent.
        item.GetComponent<ItemAwardRankWidget>().Init(parent.transform.parent.gameObject, view, index, controller, commonController, delStart);

        return item.GetComponent<ItemAwardRankWidget>();
    }
}
