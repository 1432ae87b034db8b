/*
 * Runs the car shop screen. It shows the current car from CarInfoManager, with its performance
 * upgrades, its paint list and its lock state, and it wires each button to delegates that an
 * outside controller supplies. Awake reads the entry mode from the static entry field, Start sets
 * up the title bar and price labels for that mode and for the selected level or award-rank event,
 * and then calls UpdateCar. Every car switch (prev/next, class buttons, the limit-car button, the
 * video-car shortcuts) ends in UpdateCar, which rebuilds the shared paint widgets and reroutes the
 * main button through ShowCarLocked. Ad callbacks advance video unlock counts, purchase discounts
 * and the free upgrade.
 */
using UnityEngine;

/// <summary>
/// 車屋介面
/// </summary>
public class CarView : AbstractView
{

    /// <summary>
    /// Entry modes, compared as ints against entryCurrent, so their order sets their values: normal
    /// is 0, garage 1, test 2, resultFailUpgrade 3, resultFailBetterCar 4.
    /// </summary>
    public enum EntryEnum { normal, garage, test, resultFailUpgrade,resultFailBetterCar };

    /// <summary>
    /// Start passes the negation of this to switchPaintAndUpgrade.Init, and nothing here changes it
    /// after that.
    /// </summary>
    private bool isUpgradeMode = true;
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="CarView"/> is paint view.
    /// </summary>
    /// <value><c>true</c> if is paint view; otherwise, <c>false</c>.</value>
    public bool IsPaintView
    {
        get
        {
            return isPaintView;
        }
        set
        {
            isPaintView = value;
        }
    }
    #region 入口与列表解耦
    /// <summary>
    /// 炫炮部分的进入口，车屋本身的进入口和车库的进入口是相互独立的（如果是车屋本身进入口，那么点击炫炮之后应该
    /// 先显示完车屋出场动画然后再通过Show4Paint等动画弹出炫炮列表；如果是车库的进入口，那么应该在车屋加载完成之后
    /// 直接播放Show4Paint等系列动画显示炫炮列表而不产生车屋本身的动画）
    /// </summary>
    private bool isPaintView = false;

    /// <summary>
    /// Backing field for ObjCarUpgrade; this class only stores it and hands it back.
    /// </summary>
    private UnityEngine.GameObject objCarUpgrade;


    private UnityEngine.GameObject objCarEquip;

    public UnityEngine.GameObject ObjCarUpgrade
    {
        get
        {
            return this.objCarUpgrade;
        }
        set
        {
            this.objCarUpgrade = value;
        }
    }

    public UnityEngine.GameObject ObjCarEquip
    {
        get
        {
            return this.objCarEquip;
        }
        set
        {
            this.objCarEquip = value;
        }
    }
    #endregion
    /// <summary>
    /// True only when Awake captured the garage entry mode; Start then shows the class switch
    /// buttons and resets the selected level to 0.
    /// </summary>
    public bool IsGarageEntry
    {
        get
        {
            return entryCurrent == (int)EntryEnum.garage;
        }
    }

    /// <summary>
    /// Checks only the resultFailBetterCar mode; resultFailUpgrade does not count here.
    /// </summary>
    public bool IsResultFailEntry
    {
        get
        {
            return entryCurrent == (int)EntryEnum.resultFailBetterCar;
        }
    }

    enum StateEnum { LockRMB, LockCoinRMB, Upgrade };

    /// <summary>
    /// 车屋本身的进入口
    /// </summary>
    private bool isEquipView = false;

    private bool isUpgradeView = false;

    /// <summary>
    /// Renders the current car; UpdateCar hands it the CarInfo and UpdateCarPaint hands it the
    /// chosen paint.
    /// </summary>
    public CarShowWidget carShowWidget;
    public NewTitleBarInfoWidget titleBar;

    public UnityEngine.GameObject backCollider;

    public UnityEngine.GameObject panSymbol;
    public UISprite imgClass;
    public UILabel labelCarName;

    public UnityEngine.GameObject panSwitch;
    public ImageButtonWidget btnPrev;
    public ImageButtonWidget btnNext;

    public UnityEngine.GameObject imgLock;
    public LabelButtonWidget btnUnlockCarCoin;
    public LabelButtonWidget btnUnlockCarRMB;
    public LabelButtonWidget btnUnlockCarVideo;
    public UnityEngine.GameObject watchVideoPanel;
    public UILabel carNameVideo;
    public UILabel carRemindVideo;
    private CommonController commonController;
    private AbstractController controller;
    public UnityEngine.GameObject panMain;
    public DrawerAnimationWidget panPerformance;
    public UILabel labelMaxspeed;
    /// <summary>
    /// Five upgrade slots, indexed 0 to 4, read by UpdateCarPerformance alongside progressAccele.
    /// </summary>
    public LabelButtonWidget[] progressMaxspeed;
    public UILabel labelRealMaxSpeed;
    public UILabel labelRealMaxMaxSpeed;

    public UILabel labelAccele;
    public LabelButtonWidget[] progressAccele;
    public UILabel labelRealAccele;
    public UILabel labelRealMaxAccele;

    public LabelButtonWidget btnFunction;
    public SwitcherAnimationWidget switchPaintAndUpgrade;

    public DrawerAnimationWidget panChangePaint;
    public DrawerAnimationWidget panChangePaintController;
    public UnityEngine.GameObject containerItemPaint;

    public LabelButtonWidget btnUnlockAllPaint;
    public UILabel labelUnlock;

    public UnityEngine.GameObject imgBuyCar;

    public LabelButtonWidget btnMain;

    public LabelButtonWidget btnUpgrade;
    public UnityEngine.GameObject BtnVideoUpgrade;
    public UnityEngine.GameObject upgradeHighLight;
    public UnityEngine.GameObject textMax;

    public LabelButtonWidget btnSuperGift;

    public AudioClip soundUpgrade;
    public AudioClip soundContinue;
    public AudioClip soundSwitch;


    public UnityEngine.GameObject circleInside;
    public UnityEngine.GameObject circleMiddle;

    /// <summary>
    /// Static, so every CarView instance shares these seven slots; UpdateCarPaintPaenl destroys and
    /// refills them on each car change, and a car with more paints than slots would not fit.
    /// </summary>
    static public ItemPaintWidget[] itemPaintWidgets = new ItemPaintWidget[7];

    public UISprite spritePaint;
    public UISprite spritePaintDisable;
    public UISprite spriteUpgrade;
    public UISprite spriteUpgradeDisable;

    private const int PROGRESS_WIDTH = 138;
    private const int PROGRESS_DURABILITY = 130;

    private const string STR_ICON_RANK = "Icon";

    public TweenPosition car;

    private CarInfo limitCarInfo;
    private CarInfo giftCarInfo;

    /// <summary>
    /// Entry mode for this instance, copied from the static entry in Awake so later writes to entry
    /// don't affect an open screen.
    /// </summary>
    private int entryCurrent = 0;
    /// <summary>
    /// Set by whoever opens the screen before it wakes; Awake consumes it and resets it to 0, so
    /// the next opening defaults to normal.
    /// </summary>
    public static int entry = 0;
    /// <summary>
    /// Car to preselect when entering with resultFailBetterCar; -1 means no car is recommended and
    /// only a log line is written.
    /// </summary>
    public static int rmdCarId;

    //===============================
    // 五个点击响应delegate 为了由CarView控制车辆的切换逻辑
    public UIEventListener.VoidDelegate delSelectPrev = null;
    /// <summary>
    /// Injected by the controller; SelectPrev and SelectNext call these without a null check, so
    /// they must be set before the player can press those buttons.
    /// </summary>
    public UIEventListener.VoidDelegate delSelectNext = null;
    /// <summary>
    /// Shared by the coin and RMB unlock buttons in ShowCarLocked; the receiver has to tell the two
    /// apart.
    /// </summary>
    public UIEventListener.VoidDelegate delBuyCar = null;//RMB
    public UIEventListener.VoidDelegate delVideoCar = null;
    public UIEventListener.VoidDelegate delCarLock = null;
    //================================

    public UIEventListener.VoidDelegate delTestDirve = null;
    public UIEventListener.VoidDelegate delChangePaint = null;
    public UIEventListener.VoidDelegate delUnlockAllPaint = null;
    public UIEventListener.VoidDelegate delSwitchPaint = null;
    /// <summary>
    /// Start passes the current value of this and the other delegates into the buttons, so a
    /// delegate reassigned after Start does not rewire a button already set.
    /// </summary>
    public UIEventListener.VoidDelegate delUpgrade = null;
    public UIEventListener.VoidDelegate delContinue = null;
    public UIEventListener.VoidDelegate delStartGame = null;
    public UIEventListener.VoidDelegate delGotoLevelView = null;
    public UIEventListener.VoidDelegate delBack = null;

    /// <summary>
    /// Makes the award-rank entry fee toast show once; Start clears it when entering an award-rank
    /// event and Update sets it after the first check.
    /// </summary>
    private bool hasDeductFee = false;

    /// 打开车屋时的车辆炫彩特效
    public UnityEngine.GameObject PaintBg;
    public UnityEngine.GameObject btnPaint;
    public UnityEngine.GameObject[] BtnDiscount;
    public LabelButtonWidget btnVideo;
    public NewMainView mainView;

    public UILabel disCountTimes;
    ///10连胜中升级的界面
    public UnityEngine.GameObject freeUpgradePanel;

    public LabelButtonWidget[] btnToVideoCar;
    /// <summary>
    /// Car ids matched to btnToVideoCar by index, so both arrays need the same order and at least
    /// the same length.
    /// </summary>
    public int[] videoCarId;

    /// <summary>
    /// Must run before Start, because Start's branches read entryCurrent.
    /// </summary>
    void Awake()
    {
        mainView = this.GetComponent<NewMainView>();
        // Takes the requested entry mode and clears the static value so it applies to this opening
        // only.
        entryCurrent = entry;
        entry = 0;

        // Sprite names for the paint and upgrade tab images come from the localized string table,
        // which lets each language supply its own artwork.
        spritePaint.spriteName = i18n.GetString(633);
        spritePaintDisable.spriteName = i18n.GetString(632);
        spriteUpgrade.spriteName = i18n.GetString(635);
        spriteUpgradeDisable.spriteName = i18n.GetString(634);
        btnVideo.SetDelegate(Btn_Video);
        btnFunction.gameObject.SetActive(false);
        // Hooks the shortcut buttons to the car ids; visibility is decided separately in OnEnable.
        SetBtnToVideoCar();

    }

    /// <summary>
    /// Assigns a fixed handler per index because each handler is a named method reading its own
    /// videoCarId slot; buttons beyond index 4 get no handler.
    /// </summary>
    public void SetBtnToVideoCar()
    {
        for (int i = 0; i < btnToVideoCar.Length; i++)
        {
            switch (i)
            {
                case 0: btnToVideoCar[0].SetDelegate(Btn_ToVideoCar_0); break;
                case 1: btnToVideoCar[1].SetDelegate(Btn_ToVideoCar_1); break;
                case 2: btnToVideoCar[2].SetDelegate(Btn_ToVideoCar_2); break;
                case 3: btnToVideoCar[3].SetDelegate(Btn_ToVideoCar_3); break;
                case 4: btnToVideoCar[4].SetDelegate(Btn_ToVideoCar_4); break;
            }
        }
    }
    /// <summary>
    /// Restores the paint panel to the fold state in the static ItemPaintWidget.unfold, which
    /// outlives this screen: 0 means folded, so the background is scaled to zero width and the
    /// button fade played backward.
    /// </summary>
    void OnEnable()
    {
        if (ItemPaintWidget.unfold == 0)
        {
            PaintBg.transform.localScale = new Vector3(0.0f, 1f, 1f);
            btnPaint.GetComponent<TweenAlpha>().enabled = true;
            btnPaint.GetComponent<TweenAlpha>().PlayReverse();
        }
        else
        {
            PaintBg.transform.localScale = new Vector3(1f, 1f, 1f);
            btnPaint.GetComponent<TweenAlpha>().enabled = true;
            btnPaint.GetComponent<TweenAlpha>().PlayForward();
        }
        SetBtnToVideoCarButton();

    }

    /// <summary>
    /// Turns on the shortcut for the first video car that is still locked and stops, so at most one
    /// shortcut is switched on per pass; shortcuts already active are left as they are.
    /// UpdateVideoTimes moves the shortcut on to the next car after an unlock.
    /// </summary>
    public void SetBtnToVideoCarButton()
    {
        for (int i = 0; i < btnToVideoCar.Length; i++)
        {
            if (CarInfoManager.GetCarInfoById(videoCarId[i]).IsLocked)
            {
                btnToVideoCar[i].gameObject.SetActive(true);
                break;
            }
        }
    }
    public void Btn_ToVideoCar_0(GameObject go)
    {
        ToVideoCar(videoCarId[0]);
    }
    public void Btn_ToVideoCar_1(GameObject go)
    {
        ToVideoCar(videoCarId[1]);
    }
    public void Btn_ToVideoCar_2(GameObject go)
    {
        ToVideoCar(videoCarId[2]);
    }
    public void Btn_ToVideoCar_3(GameObject go)
    {
        ToVideoCar(videoCarId[3]);
    }
    public void Btn_ToVideoCar_4(GameObject go)
    {
        ToVideoCar(videoCarId[4]);
    }
    /// <summary>
    /// Switches the current car globally in CarInfoManager and then refreshes the whole screen for
    /// it.
    /// </summary>
    public void ToVideoCar(int id)
    {
        AudioManager.instance.PlayButtonOnClick();
        CarInfoManager.ChangeCarById(id);
        UpdateCar();
    }
    /// <summary>
    /// Rewarded ad for coins: the callback adds 1000 coins, reports them unless either debug flag
    /// is set, then refreshes the title bar and shows a reward toast with the same amount.
    /// </summary>
    public void Btn_Video(GameObject obj)
    {
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd19, 9999, () =>
        {
            GameSettings.AddCountCoin(1000);
            if (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug)
            {
                MeldaLio.getGoods("Coin", 1000, 2, 9999);
            }
            titleBar.UpdateData(PaintBg);
            RewardToastManager.RewardToast(0, 1000);
        }, null);

    }
    /// <summary>
    /// Spins the two decorative rings in opposite directions at 40 and 36 degrees per second,
    /// scaled by frame time so the speed doesn't depend on frame rate.
    /// </summary>
    private void Update()
    {
        circleInside.transform.localEulerAngles += new Vector3(0, 0, 40.0f * Time.deltaTime);

        circleMiddle.transform.localEulerAngles -= new Vector3(0, 0, 36.0f * Time.deltaTime);

        // In award-rank mode, once per entry, warns the player of the entry cost unless the
        // current event is free.
        if (SceneConstant.isAwardRank && !hasDeductFee)
        {
            hasDeductFee = true;
            if (!AwardRankManager.CurrentEntity.isMatchFree())
            {
                ToastWidget.Toast(string.Format(i18n.GetString(195), AwardRankManager.CurrentEntity.costValue.Value));
            }
        }

    }

    /// <summary>
    /// /从设置界面回来时继续刷新数据
    /// </summary>
    public void Resume()
    {
        // Passes null, unlike the coin reward path, which passes PaintBg.
        titleBar.UpdateData(null);
    }

    /// <summary>
    /// 选择上一辆车 ,且对buybtn中的高亮，与购买车辆按钮状态进行恢复
    /// </summary>
    /// <param name="btn"></param>
    private void SelectPrev(GameObject btn)
    {
        // Clears the upgrade highlight and the buy-car marker before the controller switches cars,
        // so they don't carry over to the next car.
        upgradeHighLight.SetActive(false);
        imgBuyCar.SetActive(false);
        this.delSelectPrev(null);
    }

    /// <summary>
    /// /选择下一辆车,且对buybtn中的高亮，与购买车辆按钮状态进行恢复
    /// </summary>
    /// <param name="btn"></param>
    private void SelectNext(GameObject btn)
    {
        upgradeHighLight.SetActive(false);
        imgBuyCar.SetActive(false);
        this.delSelectNext(null);
    }
    /// <summary>
    /// Runs once after Awake and after the controller has injected its delegates; it wires the
    /// buttons, builds titles and price labels, applies the entry mode and finally draws the car.
    /// </summary>
    void Start()
    {
        ParticleConstant.ShowEffectItemLight(textMax.gameObject, textMax.GetComponent<UIWidget>());
        // 挂载事件内容
        UIEventListener.Get(backCollider).onClick = delSwitchPaint;

        btnPrev.SetDelegate(new UIEventListener.VoidDelegate(SelectPrev));
        btnNext.SetDelegate(new UIEventListener.VoidDelegate(SelectNext));

        // 适配不同分辨率
        TweenPosition posPrev = btnPrev.GetComponentInChildren<TweenPosition>();
        // Scales the slide tweens of the prev/next arrows by the screen ratio, so the arrows
        // travel the same share of the screen at any resolution.
        posPrev.from = Vector3.Scale(posPrev.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
        posPrev.to = Vector3.Scale(posPrev.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
        TweenPosition posNext = btnNext.GetComponentInChildren<TweenPosition>();
        posNext.from = Vector3.Scale(posNext.from, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));
        posNext.to = Vector3.Scale(posNext.to, new Vector3(Constant.ratioWidth, Constant.ratioHeight, 1));

        btnUpgrade.SetDelegate(delUpgrade);
        btnFunction.SetDelegate(SwitchFunction);

        switchPaintAndUpgrade.Init(!isUpgradeMode);

        btnUnlockAllPaint.SetDelegate(delUnlockAllPaint);
        titleBar.btnBack.SetDelegate(delBack);

        // Shop entry 52 prices unlocking every paint. TypeCurrency 1 is coin and shows the plain
        // amount; otherwise the label uses the store's product price when one is found, or else
        // the stored amount divided by 100, so a Currency of 600 reads as 6.
        if (ShopInfoData.datas[52].BuyInfo.TypeCurrency == 1)// 金币
        {
            btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484), ShopInfoData.datas[52].BuyInfo.Currency.ToString(), i18n.GetString(9)));
        }
        else
        {
            ProductInfo product = null;

            int payPoint = PaymentSettings.GetPayPointFromBuyID(52);

            // A product lookup is tried only when the item has a pay point and the current pay way
            // is IN; a pay code equal to the literal below is skipped and leaves product null.
            if ((payPoint != -1) && Payment.CurrentPayWay == (int)Payment.PayWayEnum.IN)
            {
                PayAnd_Valvirel valvirel = (PayAnd_Valvirel)(Payment.PayPlugin);
                string strAibeiCode = valvirel.GetPayCode(payPoint);

                if (!strAibeiCode.Equals("0000"))
                {
                    product = ProductInfoManager.GetInstance().GetProduct(strAibeiCode);
                }
            }

            if (product == null)
            {
                // Both payment-way cases produce the same label from Currency divided by 100.
                switch (Payment.CurrentPayWay)
                {
                    case (int)Payment.PayWayEnum.IN:
                        btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484)
                            , string.Format(i18n.GetString(496), (ShopInfoData.datas[52].BuyInfo.Currency / 100.0f).ToString())
                            , string.Empty));
                        break;
                    default:
                        btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484)
                           , string.Format(i18n.GetString(496), (ShopInfoData.datas[52].BuyInfo.Currency / 100.0f).ToString())
                           , string.Empty));
                        break;
                }
            }
            else
            {
                btnUnlockAllPaint.SetLabel(string.Format(i18n.GetString(484), string.Format(i18n.GetString(496), product.PriceWord), string.Empty));
            }
        }
        // Hides the unlock-all button when nothing is left to unlock.
        if (PaintInfoManager.IsAllPaintUnlocked())
        {
            btnUnlockAllPaint.gameObject.SetActive(false);
        }

        btnUnlockAllPaint.SetDelegate(UnlockAllPaint);
        labelUnlock.text = i18n.GetString(7);

        btnMain.SetDelegate(delStartGame);

        // Garage entry gets the four class buttons (C, B, A, S passing 0 to 3) and selects level 0
        // in place of a level title.
        if (entryCurrent == (int)EntryEnum.garage)
        {
            titleBar.SetChangeClass(
                    new UIEventListener.VoidDelegate(ChangeCarClassTypeC),
                    new UIEventListener.VoidDelegate(ChangeCarClassTypeB),
                    new UIEventListener.VoidDelegate(ChangeCarClassTypeA),
                    new UIEventListener.VoidDelegate(ChangeCarClassTypeS)
            );
            LevelInfoManager.SetSelectedLevelInfo(0);
        }
        else
        {
            string title = string.Empty;
            string hint = string.Empty;

            // Award-rank mode builds the title from the current event and its hint from the
            // event's limit type; LIMIT_CAR_ONLY also hides the prev/next arrows, so the player
            // can't leave the required car.
            if (SceneConstant.isAwardRank)
            {
                hasDeductFee = false;
                title = AwardRankManager.CurrentEntity.name;
                switch (AwardRankManager.CurrentEntity.GetLimitTypeId())
                {
                    case LimitInfoData.LIMIT_NONE: hint = i18n.GetString(381); break;
                    case LimitInfoData.LIMIT_CAR_SHOW: hint = string.Format(i18n.GetString(101), CarInfoManager.GetCarInfoById(CarInfoManager.AwardRankFitCarIndex).CarName); break;
                    case LimitInfoData.LIMIT_CAR_FORCE: hint = string.Format(i18n.GetString(103), CarInfoManager.GetCarInfoById(CarInfoManager.AwardRankFitCarIndex).CarName); break;
                    case LimitInfoData.LIMIT_CLASS_SHOW: hint = string.Format(i18n.GetString(100), ClassInfoData.datas[AwardRankManager.CurrentEntity.GetLimitClassId()].ClassTypeName); break;
                    case LimitInfoData.LIMIT_CLASS_FORCE: hint = string.Format(i18n.GetString(102), ClassInfoData.datas[AwardRankManager.CurrentEntity.GetLimitClassId()].ClassTypeName); break;
                    case LimitInfoData.LIMIT_CAR_ONLY: hint = string.Format(i18n.GetString(106), CarInfoManager.GetCarInfoById(CarInfoManager.AwardRankFitCarIndex).CarName);
                        btnNext.gameObject.SetActive(false);
                        btnPrev.gameObject.SetActive(false);
                        break;
                    case LimitInfoData.LIMIT_CLASS_ONLY: hint = string.Format(i18n.GetString(105), ClassInfoData.datas[AwardRankManager.CurrentEntity.GetLimitClassId()].ClassTypeName); break;
                    default: break;
                }
                titleBar.SetStateDoubleLine(title, hint, null);
                titleBar.btnDoubleLine.SetDelegate(ChangeToLimitCar);
            }
            else
            {
                // Title shows the chapter (ChapterId + 1) and the level within it (Id % 6 + 1), so
                // Id 8 in chapter 1 reads as chapter 2, level 3; exam levels are numbered from the
                // first exam level, e.g. Ids 40 and 42 give L-3.
                title = string.Format(i18n.GetString(79), LevelInfoManager.GetSelectedLevelInfo().ChapterId + 1, LevelInfoManager.GetSelectedLevelInfo().Id % 6 + 1, LevelInfoManager.GetSelectedLevelInfo().TrackInfo.TrackName + " " + LevelInfoManager.GetSelectedLevelInfo().RaceType.ModeName);
                if (LevelInfoManager.GetSelectedLevelInfo().ChapterId == ChapterInfoData.CPT_EXAM)
                {
                    title = "L-" + (LevelInfoManager.GetSelectedLevelInfo().Id - LevelInfoManager.GetExamChapter().LevelInfos[0].Id + 1) + " " + i18n.GetString(383);
                }

                hint = LevelInfoManager.GetSelectedLevelInfo().LimitType.Hint;
                switch (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id)
                {
                    case LimitInfoData.LIMIT_CAR_SHOW:
                        hint = string.Format(i18n.GetString(101), CarInfoManager.GetCarInfoById(LevelInfoManager.GetSelectedLevelInfo().LimitId).CarName);
                        break;

                    case LimitInfoData.LIMIT_CAR_FORCE:
                        hint = string.Format(i18n.GetString(103), CarInfoManager.GetCarInfoById(LevelInfoManager.GetSelectedLevelInfo().LimitId).CarName);
                        // Car-force limits switch straight to the required car on entry.
                        CarInfoManager.ChangeCarById(LevelInfoManager.GetSelectedLevelInfo().LimitId);
                        break;

                    case LimitInfoData.LIMIT_CLASS_SHOW:
                        hint = string.Format(i18n.GetString(100), ClassInfoData.datas[LevelInfoManager.GetSelectedLevelInfo().LimitId].ClassTypeName);
                        break;

                    case LimitInfoData.LIMIT_CLASS_FORCE:
                        hint = string.Format(i18n.GetString(102), ClassInfoData.datas[LevelInfoManager.GetSelectedLevelInfo().LimitId].ClassTypeName);
                        // Class-force limits switch class only when the current car's class id is
                        // below the limit; the argument is 3 minus the limit id, so a LimitId of 1
                        // passes 2.
                        if (CarInfoManager.GetCurrentCarInfo().ClassType.Id < LevelInfoManager.GetSelectedLevelInfo().LimitId)
                        {
                            CarInfoManager.ChangeCarByClassId(3 - LevelInfoManager.GetSelectedLevelInfo().LimitId);
                        }
                        break;
                }

                titleBar.SetStateDoubleLine(title, hint, null);
                titleBar.btnDoubleLine.SetDelegate(ChangeToLimitCar);
            }
        }

        LevelInfo levelInfo = LevelInfoManager.GetSelectedLevelInfo();
        // Normal entry records the first visit; resultFailBetterCar preselects the recommended car
        // and shows the buy marker unless rmdCarId is -1.
        if (entryCurrent == (int)EntryEnum.normal)
        {
            UMengConstant.CheckFirstIntoCar();
        }
        else if (entryCurrent == (int)EntryEnum.resultFailBetterCar)
        {
            if (rmdCarId == -1)
            {
                UnityEngine.Debug.Log("resultFailUpgrade");
            }
            else
            {
                imgBuyCar.SetActive(true);
                CarInfoManager.ChangeCarById(rmdCarId);
            }
        }

        // Draws the car last, after any forced car change above, so the screen shows the car the
        // limits picked.
        UpdateCar();
    }

    /// <summary>
    /// 关卡强制购买车辆限制检查
    /// </summary>
    /// <returns><c>true</c> if this instance check limit; otherwise, <c>false</c>.</returns>
    public bool CheckLimit()
    {
        bool isForce = false;
        switch (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id)
        {
            case LimitInfoData.LIMIT_CAR_FORCE:
                if (CarInfoManager.GetCurrentCarInfo().Id != LevelInfoManager.GetSelectedLevelInfo().LimitId)
                    isForce = true;
                break;
            case LimitInfoData.LIMIT_CLASS_FORCE:
                if (CarInfoManager.GetCurrentCarInfo().ClassType.Id < LevelInfoManager.GetSelectedLevelInfo().LimitId)
                    isForce = true;
                break;
        }
        return isForce;
    }

    /// <summary>
    /// Handler for the title bar's double-line button. In award-rank mode it always jumps to the
    /// event's fitting car; otherwise it follows the level limit, using the same 3 minus LimitId
    /// conversion for class limits as Start, and does nothing for LIMIT_NONE.
    /// </summary>
    public void ChangeToLimitCar(GameObject obj)
    {
        if (SceneConstant.isAwardRank)
        {
            CarInfoManager.ChangeCarById(CarInfoManager.AwardRankFitCarIndex);
            UpdateCar();
            return;
        }
        switch (LevelInfoManager.GetSelectedLevelInfo().LimitType.Id)
        {
            case LimitInfoData.LIMIT_NONE:
                break;
            case LimitInfoData.LIMIT_CAR_SHOW:
            case LimitInfoData.LIMIT_CAR_FORCE:
                CarInfoManager.ChangeCarById(LevelInfoManager.GetSelectedLevelInfo().LimitId);
                UpdateCar();
                break;
            case LimitInfoData.LIMIT_CLASS_SHOW:
            case LimitInfoData.LIMIT_CLASS_FORCE:
                ChangeCarClassType(3 - LevelInfoManager.GetSelectedLevelInfo().LimitId);
                UpdateCar();
                break;
        }
    }

    private void ChangeCarClassTypeC(GameObject btn)
    {
        ChangeCarClassType(0);
    }

    private void ChangeCarClassTypeB(GameObject btn)
    {
        ChangeCarClassType(1);
    }

    private void ChangeCarClassTypeA(GameObject btn)
    {
        ChangeCarClassType(2);
    }

    private void ChangeCarClassTypeS(GameObject btn)
    {
        ChangeCarClassType(3);
    }

    /// <summary>
    /// 切换车辆分类按钮回调
    /// </summary>
    /// <param name="type"></param>
    private void ChangeCarClassType(int type)
    {
        CarInfoManager.ChangeCarByClassId(type);
        UpdateCar();
    }
    private void SwitchFunction(GameObject btn)
    {
    }

    /// <summary>
    /// 弹出炫彩选择列表
    /// </summary>
    private void ShowPaintPanel()
    {
        // Slides the performance panel out and both paint drawers in; HidePaintPanel does the
        // reverse.
        panPerformance.Out();

        panChangePaint.In();
        panChangePaintController.In();
    }

    /// <summary>
    /// 收回炫彩选择列表
    /// </summary>
    private void HidePaintPanel()
    {
        panPerformance.In();

        panChangePaint.Out();
        panChangePaintController.Out();

        // A locked paint can be previewed but not kept, so closing the list falls back to paint 0
        // and redraws the buy buttons.
        if (CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked)
        {
            CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
            UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().PaintArray[0]);
            ResetBuyBtn(null);
        }
    }
    /// <summary>
    /// 重置titleBar中的类型按钮，使其颜色拥有一致性
    /// </summary>
    private void ResetState()
    {
        titleBar.btnS.imgFG.gameObject.SetActive(false);
        titleBar.btnA.imgFG.gameObject.SetActive(false);
        titleBar.btnB.imgFG.gameObject.SetActive(false);
        titleBar.btnC.imgFG.gameObject.SetActive(false);
        switch (CarInfoManager.GetCurrentCarInfo().ClassType.Id)
        {
            case ClassInfoData.CLASS_C:
                titleBar.btnC.imgFG.gameObject.SetActive(true);
                break;
            case ClassInfoData.CLASS_B:
                titleBar.btnB.imgFG.gameObject.SetActive(true);
                break;
            case ClassInfoData.CLASS_A:
                titleBar.btnA.imgFG.gameObject.SetActive(true);
                break;
            case ClassInfoData.CLASS_S:
                titleBar.btnS.imgFG.gameObject.SetActive(true);
                break;
        }
    }
    void OnApplicationPause(bool isPause)
    {
        if (!isPause)
        {
            return;
        }
    }
    /// <summary>
    /// Must be called before the controller-dependent parts run: titleBar, UnlockAllPaint, the
    /// paint widgets and Show4Paint/Hide4Paint all use these references.
    /// </summary>
    public void SetNeededController(AbstractController controller, CommonController commonController)
    {
        this.commonController = commonController;
        this.controller = controller;
        titleBar.SetNeededController(controller, commonController);
        commonController.ResetFieldOfView4OperateView();
    }

    // 涉及车辆信息切换时的全部信息更新
    public void UpdateCar()
    {
        // Class highlight first, then labels, stats, paint list and lock state, then the 3D model.
        ResetState();
        CarInfo info = CarInfoManager.GetCurrentCarInfo();
        UpdateCarInfo();
        carShowWidget.ShowCar(info);
    }

    /// <summary>
    /// 根据当前车辆id刷新车辆信息
    /// </summary>
    public void UpdateCarInfo()
    {
        CarInfo info = CarInfoManager.GetCurrentCarInfo();
        labelCarName.text = info.CarName;
        imgClass.spriteName = STR_ICON_RANK + info.ClassType.ClassTypeName;

        UpdateCarPerformance(info);
        UpdateCarPaintPaenl(info);

        ShowCarLocked(info);
    }
    #region 优化车屋
    /// <summary>
    /// 刷新车辆属性数据
    /// </summary>
    /// <param name="info"></param>
    private void UpdateCarPerformance(CarInfo info)
    {
        // A positive upgrade cost shows the priced upgrade button; zero or less means fully
        // upgraded, which shows the max text and hides the button's image and label while its
        // object stays active.
        if (info.UpgradeCarCurrency>0)
        {
            BtnVideoUpgrade.SetActive(false);
            btnUpgrade.gameObject.SetActive(true);
            btnUpgrade.imgBG.gameObject.SetActive(true);
            btnUpgrade.imgFG.gameObject.SetActive(true);
            btnUpgrade.label.gameObject.SetActive(true);
            btnUpgrade.SetLabel(info.UpgradeCarCurrency.ToString());
            textMax.SetActive(false);
        }
        else
        {
            BtnVideoUpgrade.SetActive(false);
            textMax.SetActive(true);
            upgradeHighLight.SetActive(false);
            btnUpgrade.imgBG.gameObject.SetActive(false);
            btnUpgrade.imgFG.gameObject.SetActive(false);
            btnUpgrade.label.gameObject.SetActive(false);
        }
        
        //升级状态
        for (int i = 0; i < 5; i++)
        {
            if (i == info.CurrentMaxSpeedLevel)
            {
                progressMaxspeed[i].imgFG.gameObject.SetActive(false);
                progressAccele[i].imgFG.gameObject.SetActive(false);
                progressMaxspeed[i].label.gameObject.SetActive(true);
                progressAccele[i].label.gameObject.SetActive(true);
                //点亮速度升级的槽
                progressMaxspeed[i].label.text = "+" + (info.UpgradeInfos[i + 1].MaxSpeed - info.CurrentMaxSpeed);
                progressAccele[i].label.text = "+" + (info.UpgradeInfos[i + 1].Accele - info.CurrentAccele);
            }
            if (i < info.CurrentMaxSpeedLevel)
            {
                progressMaxspeed[i].imgFG.gameObject.SetActive(true);
                progressAccele[i].imgFG.gameObject.SetActive(true);
                progressMaxspeed[i].label.gameObject.SetActive(false);
                progressAccele[i].label.gameObject.SetActive(false);
            }
            if (i > info.CurrentMaxSpeedLevel)
            {
                progressMaxspeed[i].imgFG.gameObject.SetActive(false);
                progressAccele[i].imgFG.gameObject.SetActive(false);
                progressMaxspeed[i].label.gameObject.SetActive(false);
                progressAccele[i].label.gameObject.SetActive(false);
            }
        }
        //显示文字
        labelMaxspeed.text = i18n.GetString(97);
        labelAccele.text = i18n.GetString(96);
        labelRealMaxSpeed.text = info.CurrentMaxSpeed.ToString();
        labelRealAccele.text = info.CurrentAccele.ToString();
        // The right-hand maximums come from the last entry in UpgradeInfos, the fully upgraded
        // values.
        labelRealMaxMaxSpeed.text = info.UpgradeInfos[info.UpgradeInfos.Length - 1].MaxSpeed.ToString();
        labelRealMaxAccele.text = info.UpgradeInfos[info.UpgradeInfos.Length - 1].Accele.ToString();
    }
    #endregion
    /// <summary>
    /// Callback once PaintInfoManager has unlocked all paints; it hides the button and refreshes
    /// each paint widget's lock display.
    /// </summary>
    public void UnlockAllPaintSuccess(GameObject obj)
    {
        btnUnlockAllPaint.gameObject.SetActive(false);
        ItemPaintWidget[] widgets = containerItemPaint.GetComponentsInChildren<ItemPaintWidget>();
        for (int i = 0; i < widgets.Length; i++)
        {
            widgets[i].UpdateInfo();
        }
    }
    public void UpdateInfo()
    {
        // 挂在炫彩列表的点击回调,目测只起到桥梁作用
        ItemPaintWidget[] widgets = containerItemPaint.GetComponentsInChildren<ItemPaintWidget>();
        for (int i = 0; i < widgets.Length; i++)
        {
            widgets[i].UpdateInfo();
        }
    }
    private void UnlockAllPaint(GameObject obj)
    {
        // The purchase runs through PaintInfoManager with this view's controller, and
        // UnlockAllPaintSuccess is the callback handed over for success.
        PaintInfoManager.UnlockAll(controller, new UIEventListener.VoidDelegate(UnlockAllPaintSuccess));
    }

    /// <summary>
    /// Rebuilds the paint list for a car: destroys the old widgets, clears the shared slots,
    /// creates one widget per paint, and falls back to paint 0 when the selected paint is locked.
    /// </summary>
    private void UpdateCarPaintPaenl(CarInfo info)
    {
        // 清除旧数据
        for (int i = 0; i < itemPaintWidgets.Length; i++)
        {
            if (itemPaintWidgets[i] != null)
            {
                // DestroyImmediate removes the objects at once, so the GetComponentsInChildren
                // calls in ResetBuyBtn and UpdateInfo below no longer find them; Destroy would
                // wait until the end of the frame.
                DestroyImmediate(itemPaintWidgets[i].gameObject);
            }
        }
        for (int i = 0; i < itemPaintWidgets.Length; i++)
        {
            itemPaintWidgets[i] = null;
        }
        // 注意炫彩列表的生成delegate
        for (int i = 0; i < info.PaintArray.Length; i++)
        {
            // Each widget gets its index and the paint count, plus ChangePaint for selection and
            // ResetBuyBtn to move the buy button to itself.
            itemPaintWidgets[i] = ItemPaintWidget.Create(containerItemPaint, controller, i, info.PaintArray.Length, ChangePaint,ResetBuyBtn);
        }
            
        if (CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint().IsLocked)
        {
            CarInfoManager.GetCurrentCarInfo().ChangePaint(0);
        }
        ResetBuyBtn(null);
        UpdateInfo();
    }

    /// <summary>
    /// Shows the buy button on a single paint widget: the one passed in when it matches a child,
    /// otherwise the car's selected paint. All buy buttons stay hidden while the list is folded.
    /// Matching by child position assumes the children are in paint index order.
    /// </summary>
    private void ResetBuyBtn(GameObject btn)
    {
        ItemPaintWidget[] widgets = containerItemPaint.GetComponentsInChildren<ItemPaintWidget>();
        int buyIndex = CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaintIndex();
        for (int i = 0; i < widgets.Length; i++)
        {
            widgets[i].HideBuyBtn();
            if ((btn != null) && (widgets[i].gameObject == btn))
            {
                buyIndex = i;
            }
        }

        if (ItemPaintWidget.unfold == 0)
            return;

        for (int i = 0; i < widgets.Length; i++)
        {
            if (i == buyIndex)
            {
                widgets[i].ShowBuyBtn();
            }
        }
    }
    private void ChangePaint(GameObject btn)
    {
        UpdateCarPaint(CarInfoManager.GetCurrentCarInfo().GetCurrentSelectedPaint());
    }
    /// <summary>
    /// 根据炫彩信息(颜色和id)对车辆进行着色
    /// </summary>
    /// <param name="info">炫彩附带信息</param>
    public void UpdateCarPaint(PaintInfo info)
    {
        Debug.Log("Current Paint Id is : " + info.Id);
        carShowWidget.UpdateCarPaint(info);
    }

    /// <summary>
    /// Plays the car's exit tween and then starts the game through the injected delegate.
    /// </summary>
    private void StartGame(GameObject btn)
    {
        StartSuccess(null);
    }

    // 开始游戏
    private void StartSuccess(string msg)
    {
        car.PlayForward();

        // RealStart is found by name 0.3 s later, after the exit tween has had time to play, so
        // renaming the method without this string breaks the start silently.
        Invoke("RealStart", 0.3f);
    }

    /// <summary>
    /// 开始游戏的实际跳转, 由主界面按键跳转车屋界面时注入,由车屋调用, 闯关模式下调用RaceReadyView
    /// </summary>
    protected void RealStart()
    {
        this.delStartGame(null);
    }

    #region 视频开启
    /// <summary>
    ///  刷新视频解锁数据
    /// </summary>
    public void UpdateVideoTimes()
    {
        if (CarInfoManager.GetCurrentCarInfo().IsLocked && CarInfoManager.GetCurrentCarInfo().IsVideo == 1)
        {
            if (CarInfoManager.GetCurrentCarInfo().VideoTimes < CarInfoManager.GetCurrentCarInfo().NeedVideoTimes)
            {
                string times = CarInfoManager.GetCurrentCarInfo().VideoTimes.ToString() + "/" + CarInfoManager.GetCurrentCarInfo().NeedVideoTimes;
                btnUnlockCarVideo.SetLabel(times);
                UpdateVideoInfo();
            }
            else
            {
                CarInfoManager.GetCurrentCarInfo().IsLocked = false;
                string name = "Car" + CarInfoManager.GetCurrentCarInfo().Id;
                if (!ControllerTool.Instance.isAndroidDebug && !ControllerTool.Instance.isIOSDebug)
                {
                    MeldaLio.getGoods(name, 1, 2, 9999);
                }
                ShowCarLocked(CarInfoManager.GetCurrentCarInfo());
                Btn_NoWatchVideo();

                for (int i = 0; i < videoCarId.Length; i++)
                {
                    if (CarInfoManager.GetCurrentCarInfo().Id == videoCarId[i])
                    {
                        btnToVideoCar[i].gameObject.SetActive(false);
                        // The last video car has no next shortcut to turn on.
                        if (i != videoCarId.Length - 1)
                        {
                            btnToVideoCar[i + 1].gameObject.SetActive(true);
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// 更新视频车辆信息
    /// </summary>
    public void UpdateVideoInfo()
    {
        carNameVideo.text = CarInfoManager.GetCurrentCarInfo().CarName;
        // Remaining views needed, e.g. NeedVideoTimes 3 and VideoTimes 2 give 1.
        carRemindVideo.text = "" + (CarInfoManager.GetCurrentCarInfo().NeedVideoTimes - CarInfoManager.GetCurrentCarInfo().VideoTimes);
    }
    /// <summary>
    /// 打开视频解锁界面
    /// </summary>
    /// <param name="open"></param>
    public void Btn_VideoPanel(bool open)
    {
        watchVideoPanel.SetActive(open);
        if (open)
        {
            UpdateVideoTimes();
        }
    }
    /// <summary>
    /// 不观看视频观看关闭视频解锁界面
    /// </summary>
    public void Btn_NoWatchVideo()
    {
        Btn_VideoPanel(false);
    }
    /// <summary>
    /// 观看视频
    /// </summary>
    public void Btn_YesWatchVideo()
    {
        // Each finished rewarded ad adds one view and rechecks, which may unlock the car right
        // away.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd08, 9999, () =>
        {
            CarInfoManager.GetCurrentCarInfo().VideoTimes++;
            UpdateVideoTimes();
        }, null);
    }
    #endregion

    /// <summary>
    /// 1. 注意里面包含的三个付费解锁按钮回调都是通过delegate注入的。
    /// 2. 注意内部的车辆状态的检查。
    /// </summary>
    /// <param name="info"></param>
    private void ShowCarLocked(CarInfo info)
    {

        if (info.IsLocked)
        {
            btnMain.SetFGImg(i18n.GetString(643));
            btnMain.SetDelegate(delCarLock);
            mainView.btnExam.SetDelegate(delCarLock);

            btnUnlockCarCoin.SetDelegate(delBuyCar);
            btnUnlockCarRMB.SetDelegate(delBuyCar);
            btnUnlockCarVideo.SetDelegate(delVideoCar);

            if (info.BuyShopInfo.PharseType.Id == 0)//RMB购买
            {
                if (info.IsVideo == 1)
                {
                    btnUnlockCarRMB.gameObject.SetActive(false);
                    btnUnlockCarCoin.gameObject.SetActive(false);
                    btnUnlockCarVideo.gameObject.SetActive(true);
                    btnMain.SetDelegate(delCarLock);
                    mainView.btnExam.SetDelegate(delCarLock);
                    UpdateVideoTimes();
                    // When the car also needs a level that has no record time yet, a hint shows
                    // the level: UnlockCarLevel 13 gives chapter 13 / 6 + 1 = 3 and level 13 % 6 +
                    // 1 = 2, written as "3 - 2" in place of "999" in the toast text.
                    if (CarInfoManager.GetCurrentCarInfo().UnlockCarLevel >= 0 && LevelInfoManager.GetLevelInfoByLevelId(CarInfoManager.GetCurrentCarInfo().UnlockCarLevel).RecordTime <= 0)
                    {
                        unlockCarByLevel.SetActive(true);
                        string str = AdController.instance.videoUnlockCarToast;
                        int chapter = CarInfoManager.GetCurrentCarInfo().UnlockCarLevel / 6 + 1;
                        int level = CarInfoManager.GetCurrentCarInfo().UnlockCarLevel % 6 + 1;
                        string ch = chapter + "" + " - " + level + "";
                        str = str.Replace("999", ch);
                        unlockCarByLevel.transform.FindChild("describe").GetComponent<UILabel>().text = str;
                    }
                    else
                    {
                        unlockCarByLevel.SetActive(false);
                    }
                }
                else
                {
                    btnUnlockCarRMB.gameObject.SetActive(true);
                    btnUnlockCarCoin.gameObject.SetActive(false);
                    btnUnlockCarVideo.gameObject.SetActive(false);
                    ProductInfo product = null;
                    int payPoint = PaymentSettings.GetPayPointFromBuyID(info.BuyShopInfo.Id);

                    // Same product lookup as the unlock-all-paint label in Start: a store price
                    // word when the pay plugin knows the product, else the stored amount divided
                    // by 100.
                    if ((payPoint != -1) && Payment.CurrentPayWay == (int)Payment.PayWayEnum.IN)
                    {
                        PayAnd_Valvirel valvirel = (PayAnd_Valvirel)(Payment.PayPlugin);
                        string strAibeiCode = valvirel.GetPayCode(payPoint);

                        if (!strAibeiCode.Equals("0000"))
                        {
                            product = ProductInfoManager.GetInstance().GetProduct(strAibeiCode);
                        }
                    }

                    if (product == null)
                    {
                        if (Payment.CurrentPayWay != (int)Payment.PayWayEnum.IN)
                        {
                            // Font size 55 is set only outside the IN pay way; the IN fallback
                            // keeps the current size.
                            btnUnlockCarRMB.SetLabel("$ " + info.BuyShopInfo.PharseCurrency / 100.0f);
                            btnUnlockCarRMB.label.fontSize = 55;
                        }
                        else
                        {
                            btnUnlockCarRMB.SetLabel("$ " + info.BuyShopInfo.PharseCurrency / 100.0f);
                        }
                    }
                    else
                    {
                        btnUnlockCarRMB.SetLabel(string.Format(i18n.GetString(496), product.PriceWord)+string.Format(i18n.GetString(458),""));
                        btnUnlockCarRMB.label.fontSize = 35;
                    }
                }
            }
            else
            {
                if (info.IsVideo == 1)
                {
                    btnUnlockCarRMB.gameObject.SetActive(false);
                    btnUnlockCarCoin.gameObject.SetActive(false);
                    btnUnlockCarVideo.gameObject.SetActive(true);
                    btnMain.SetDelegate(delCarLock);
                    mainView.btnExam.SetDelegate(delCarLock);
                    UpdateVideoTimes();

                    if (CarInfoManager.GetCurrentCarInfo().UnlockCarLevel >= 0 && LevelInfoManager.GetLevelInfoByLevelId(CarInfoManager.GetCurrentCarInfo().UnlockCarLevel).RecordTime <= 0)
                    {
                        unlockCarByLevel.SetActive(true);
                        string str = AdController.instance.videoUnlockCarToast;
                        int chapter = CarInfoManager.GetCurrentCarInfo().UnlockCarLevel / 6 + 1;
                        int level = CarInfoManager.GetCurrentCarInfo().UnlockCarLevel % 6 + 1;
                        string ch = chapter + "" + " - " + level + "";
                        str = str.Replace("999", ch);
                        unlockCarByLevel.transform.FindChild("describe").GetComponent<UILabel>().text = str;
                    }
                    else
                    {
                        unlockCarByLevel.SetActive(false);
                    }
                }
                else
                {
                    btnUnlockCarRMB.gameObject.SetActive(false);

                    btnUnlockCarCoin.gameObject.SetActive(true);
                    btnUnlockCarVideo.gameObject.SetActive(false);
                    // Coin purchases start with the discount panel closed, which also saves the
                    // price for the car's current discount level.
                    UpdateVideoDiscount(info, false);
                }
            }

            imgLock.SetActive(true);
        }
        else
        {
            mainView.btnExam.SetDelegate(mainView.ShowExamMode);
            if (entryCurrent == (int)EntryEnum.garage)
            {
                btnMain.SetFGImg(i18n.GetString(644));
                btnMain.SetDelegate(delGotoLevelView);
            }
            else
            {
                btnMain.SetFGImg(i18n.GetString(644));
                btnMain.SetDelegate(SceneConstant.isAwardRank ? delStartGame : delGotoLevelView);
            }

            imgLock.SetActive(false);
        }

    }
    /// <summary>
    /// Toggles the discount panel, using the visibility of BtnDiscount[1] as its current state.
    /// </summary>
    public void Btn_ShowDiscount()
    {
        AudioManager.instance.PlayButtonOnClick();
        if (BtnDiscount[1].activeInHierarchy)
        {
            UpdateVideoDiscount(CarInfoManager.GetCurrentCarInfo(), false);
        }
        else
        {
            UpdateVideoDiscount(CarInfoManager.GetCurrentCarInfo(), true);
        }

    }
    /// <summary>
    ///  观看视频获得折扣
    /// </summary>
    public void Btn_VideoDiscount()
    {
        // Each rewarded ad raises the car's discount level by one and reopens the panel at the new
        // level.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd16, 9999, () =>
        {
            CarInfo info = CarInfoManager.GetCurrentCarInfo();
            info.Discount += 1;

            UpdateVideoDiscount(info, true);
        }, null);
    }
    /// <summary>
    /// 更新视频折扣信息
    /// </summary>
    /// <param name="info"></param>
    /// <param name="open"></param>
    public void UpdateVideoDiscount(CarInfo info, bool open)
    {
        if (info.Discount == 2)
        {
            open = false;
        }
        if (!open)
        {
            BtnDiscount[1].SetActive(false);
            BtnDiscount[2].SetActive(false);
            SetdiscountCoinLabel(info, info.Discount, true);
        }
        else
        {
            BtnDiscount[1].SetActive(true);
            BtnDiscount[2].SetActive(true);
            if (info.Discount == 0)
            {
                BtnDiscount[1].transform.FindChild("Light").gameObject.SetActive(true);
                BtnDiscount[2].transform.FindChild("Light").gameObject.SetActive(false);
                BtnDiscount[1].GetComponent<UIButton>().enabled = true;
                BtnDiscount[2].GetComponent<UIButton>().enabled = false;
                SetdiscountCoinLabel(info, 1, false);
            }
            else if (info.Discount == 1)
            {
                BtnDiscount[1].transform.FindChild("Light").gameObject.SetActive(false);
                BtnDiscount[2].transform.FindChild("Light").gameObject.SetActive(true);
                BtnDiscount[1].GetComponent<UIButton>().enabled = false;
                BtnDiscount[2].GetComponent<UIButton>().enabled = true;
                SetdiscountCoinLabel(info, 2, false);
                SaveInfo(info, 1);
            }
        }
        BtnDiscount[0].transform.FindChild("Foreground").gameObject.SetActive(false);
        BtnDiscount[0].transform.FindChild("First").gameObject.SetActive(false);
        BtnDiscount[0].transform.FindChild("Over").gameObject.SetActive(false);
        if (info.Discount == 2)
        {
            BtnDiscount[0].transform.FindChild("Over").gameObject.SetActive(true);
            BtnDiscount[0].GetComponent<UIButton>().enabled = false;
        }
        else
        {
            BtnDiscount[0].transform.FindChild("Foreground").gameObject.SetActive(true);
            if (info.Discount == 1)
            {
                disCountTimes.text = "1";
            }
            else
            {
                disCountTimes.text = "2";
            }
            BtnDiscount[0].GetComponent<UIButton>().enabled = true;
        }
    }
    /// <summary>
    /// Writes the first-discount price into both price fields of the car's shop info when saveID is
    /// 1; any other saveID writes the undiscounted price.
    /// </summary>
    public void SaveInfo(CarInfo carinfo, int saveID)
    {
        float discount = 0;
        if (saveID == 1)
        {
            discount = AdController.instance.FirstDiscount;
        }
        // Price is the base price minus that share, truncated by the int cast: a base of 5000 with
        // a discount of 0.2 gives 4000.
        float price = ShopInfo.prices[carinfo.Id] - ShopInfo.prices[carinfo.Id] * discount;
        int value = (int)price;
        carinfo.BuyShopInfo.PharseCurrency = value;
        carinfo.BuyShopInfo.BuyInfo.Currency = value;
    }
    /// <summary>
    /// 设置折扣显示数据
    /// </summary>
    public void SetdiscountCoinLabel(CarInfo info, int discount, bool issave)
    {
        float cut = 0;
        if (discount == 1)
        {
            cut = AdController.instance.FirstDiscount;
        }
        else if (discount == 2)
        {
            cut = AdController.instance.SecondDiscount;
        }
        float price = ShopInfo.prices[info.Id] - ShopInfo.prices[info.Id] * cut;
        int value = (int)price;
        if (issave)
        {
            info.BuyShopInfo.PharseCurrency = value;
            info.BuyShopInfo.BuyInfo.Currency = value;
        }
        btnUnlockCarCoin.SetLabel(value.ToString());
    }
    /// <summary>
    /// 炫彩车道操作部分隐藏车辆部分并缓慢显示
    /// </summary>
    public void Show4Paint()
    {
        commonController.carShowWidget.carShow.ShowMaxView();

        panMain.GetComponent<SwitchWidget>().Pos = new UnityEngine.Vector3(-1000, 0, 0);
        panSwitch.GetComponent<SwitchWidget>().Pos = new UnityEngine.Vector3(1000, 0, 0);

        titleBar.GetComponent<DrawerAnimationWidget>().Out();

        titleBar.btnBack.GetComponent<SwitchWidget>().Pos = new UnityEngine.Vector3(titleBar.btnBack.transform.localPosition.x, titleBar.btnBack.transform.localPosition.y - titleBar.GetComponent<SwitchWidget>().PosOffset.y, titleBar.btnBack.transform.localPosition.z);

        isPaintView = true;
    }
    /// <summary>
    /// 正常数据显示部分恢复，重置视角
    /// </summary>
    public void Hide4Paint()
    {
        commonController.carShowWidget.carShow.ShowMiddleView();

        panMain.GetComponent<SwitchWidget>().Pos = new UnityEngine.Vector3(0, 0, 0);
        panSwitch.GetComponent<SwitchWidget>().Pos = new UnityEngine.Vector3(0, 0, 0);

        titleBar.GetComponent<DrawerAnimationWidget>().In();

        titleBar.btnBack.GetComponent<SwitchWidget>().Pos = titleBar.btnBack.GetComponent<SwitchWidget>().PosIn;
        isPaintView = false;
    }

    /// <summary>
    /// 控制操作控制器失效，由引擎车屋车场共用
    /// </summary>
    public void DisableView()
    {
        commonController.DisableView();
    }

    public void EnableView()
    {
        commonController.EnableView();
    }

    public void MoveIn()
    {

    }
    public void MoveOut()
    {

    }
    /// <summary>
    /// 炫彩状态改变
    /// </summary>
    /// <param name="isUnfold"></param>
    public void SetPaintFold(bool isUnfold)
    {
        ItemPaintWidget[] lst = new ItemPaintWidget[7];

        for (int i = 0; i < containerItemPaint.transform.childCount; i++)
        {
            lst[i] = containerItemPaint.transform.GetChild(i).GetComponent<ItemPaintWidget>();
        }

        if (isUnfold)
        {
            PaintBg.GetComponent<TweenScale>().enabled = true;
            PaintBg.GetComponent<TweenScale>().PlayForward();
            for (int i = 0; i < lst.Length; i++)
            {
                if (lst[i] == null)
                {
                    continue;
                }
                lst[i].gameObject.SetActive(true);
                lst[i].gameObject.GetComponent<TweenPosition>().Reset();
                lst[i].gameObject.GetComponent<TweenPosition>().PlayForward();
            }

            btnPaint.GetComponent<TweenAlpha>().enabled = true;
            btnPaint.GetComponent<TweenAlpha>().PlayForward();
        }
        else
        {
            PaintBg.GetComponent<TweenScale>().enabled = true;
            PaintBg.GetComponent<TweenScale>().PlayReverse();
            for (int i = 0; i < lst.Length; i++)
            {
                if (lst[i] == null)
                {
                    continue;
                }
                lst[i].gameObject.GetComponent<TweenPosition>().Reset();
                lst[i].gameObject.GetComponent<TweenPosition>().PlayForward();
            }

            btnPaint.GetComponent<TweenAlpha>().enabled = true;
            btnPaint.GetComponent<TweenAlpha>().PlayReverse();
        }
        ResetBuyBtn(null);
        UpdateInfo();
    }
    /// <summary>
    /// 炫彩状态按钮
    /// </summary>
    public void Btn_Paint()
    {
        AudioManager.instance.PlayButtonOnClick();
        if (ItemPaintWidget.unfold == 1)
        {
            ItemPaintWidget.unfold = 0;
            SetPaintFold(false);
        }
        else
        {
            ItemPaintWidget.unfold = 1;
            SetPaintFold(true);
        }
    }
    /// <summary>
    /// 点击观看视频免费升级
    /// </summary>
    public void Btn_VideoUpgrade()
    {
        if (CarInfoManager.GetCurrentCarInfo().IsLocked)//车辆没有解锁
        {
            ToastWidget.Toast(GameObject.FindGameObjectWithTag("PanelRoot"), i18n.GetString(104));
        }
    }

    /// <summary>
    /// Static, so a pending free-upgrade offer set through SetUpgrade survives until a CarView
    /// instance consumes it.
    /// </summary>
    private static BuyInfo mbuyInfo = null;

    private static Constant.VoidStringDelegate mdelAfterSuccess = null;

    private static UIEventListener.VoidDelegate mdelAfterFail = null;
    /// <summary>
    /// Stores the item and callbacks for the free-upgrade panel; OnclickyesBtn and OnclickCloseBtn
    /// use them later.
    /// </summary>
    public static void SetUpgrade(BuyInfo info, Constant.VoidStringDelegate delAfterSuccessNew, UIEventListener.VoidDelegate delAfterFail)
    {
        mbuyInfo = info;
        mdelAfterSuccess = delAfterSuccessNew;
        mdelAfterFail = delAfterFail;
    }
    /// <summary>
    /// Closing the panel without success runs the fail callback once and clears it, so a second
    /// close doesn't run it again.
    /// </summary>
    public void OnclickCloseBtn()
    {
        freeUpgradePanel.SetActive(false);

        if (mdelAfterFail != null)
        {
            mdelAfterFail(null);
            mdelAfterFail = null;
        }
    }
    public void OnclickyesBtn()
    {
        // On a finished ad it passes the bought item to the success callback, records the free
        // upgrade on the current car, and clears the fail callback before closing so the close
        // path does not also report failure.
        AdTool.ShowAdAndVideo(AdTool.AdShowType.VideoAd09, 9999, () =>
        {
            if (mdelAfterSuccess != null)
            {
                mdelAfterSuccess(BuyInfoModel.GetItem(mbuyInfo));
            }
            //record
            CarInfoManager.GetCurrentCarInfo().FreeUpgrade = 1;
            mdelAfterFail = null;
            OnclickCloseBtn();
        }, null);
    }

    public void ButtonOnClick(string name)
    {
        switch (name)
        {
            case "BtnVideoUpgrade":
                break;
            case "BtnPaint":
                break;
        }
    }

    public GameObject unlockCarByLevel;
    public GameObject upgradeParticle;
    public GameObject unlockParticle;

    /// <summary>
    /// Shows or hides the upgrade particle effect, driven from outside this class.
    /// </summary>
    public void SetUpgradeParticle(bool show)
    {
        upgradeParticle.SetActive(show);

    }

    public void SetUnlockParticle(bool show)
    {
        unlockParticle.SetActive(show);
    }
}
